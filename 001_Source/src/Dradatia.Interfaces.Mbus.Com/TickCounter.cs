using System.Diagnostics;

namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// Monotonic time in milliseconds.
    /// </summary>
    public static class TickCounter
    {
        public static long GetTicks()
        {
            return Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency;
        }
    }
}
