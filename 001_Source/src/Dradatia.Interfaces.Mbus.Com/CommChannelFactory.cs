namespace Dradatia.Interfaces.Mbus.Com
{
    public static class CommChannelFactory
    {
        /// <summary>
        /// An unopened channel: TCP to "host:port" for SerialOverTcpIp, else the serial port named by the channel.
        /// </summary>
        public static ICommChannel GetCommChannelInstance(CommChannelParameters myParameters)
        {
            if (myParameters.CommDevice == enuCommDeviceType.SerialOverTcpIp)
                return new TcpCommChannel(myParameters);
            return new SerialCommChannel(myParameters);
        }
    }
}
