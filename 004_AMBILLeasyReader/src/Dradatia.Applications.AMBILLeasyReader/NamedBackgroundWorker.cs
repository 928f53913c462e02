using System.ComponentModel;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// A BackgroundWorker with a name (ReceiverDetector's scanner names itself after its thread).
    /// </summary>
    public class NamedBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Null until the scanner's DoWork sets it on its first run.
        /// </summary>
        public string Name { get; set; }
    }
}
