namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// Parity of a serial comm channel (values as System.IO.Ports.Parity).
    /// </summary>
    public enum enuParity
    {
        none = 0,
        even = 2
    }
}
