namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// The kind of device behind a comm channel: a serial port named by the channel, or "host:port" over TCP.
    /// </summary>
    public enum enuCommDeviceType
    {
        SimpleSerialCommDev,
        SerialEventDriven,
        SerialEventDrivenRac,
        SerialOverTcpIp,
        Serial
    }
}
