namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Kind of a telegram key
    /// </summary>
    public enum TelegramKeyType
    {
        Aes128,
        Prios
    }
}
