namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// A message a comm channel can send.
    /// </summary>
    public interface iMessage
    {
        bool isValid { get; }

        byte[] ToBytes();

        iMessage Copy();
    }
}
