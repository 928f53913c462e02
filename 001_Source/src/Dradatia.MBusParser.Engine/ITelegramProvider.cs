/*
 * Accepts a TelegramFilter and raises one event for parsed data and one each for data received and
 * data sent.
 */
using System;
using Dradatia.Interfaces.Mbus.Com;

namespace Dradatia.MBusParser.Engine
{
    public interface ITelegramProvider
    {
        void SetFilter(TelegramFilter filter);

        event EventHandler<ParsedDataEventArgs> DataParsed;
        event EventHandler<DataEventArgs> DataReceived;
        event EventHandler<DataEventArgs> DataSent;
    }
}
