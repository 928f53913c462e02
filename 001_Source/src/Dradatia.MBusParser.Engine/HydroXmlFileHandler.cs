/*
 * Reads hex telegram strings out of an XML file, converts each to bytes and passes it to the
 * parser's hydrometer XML dissector, raising DataReceived before and DataParsed after each
 * dissection. Events are delivered synchronously through the SynchronizationContext captured at
 * construction, so both constructors must run on a thread that has one. A TelegramFilter set
 * through SetFilter decides whether DataParsed fires for a parsed tree, while DataReceived fires
 * for every telegram.
 */
namespace Dradatia.MBusParser.Engine
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Xml;
    using Dradatia.Interfaces.Mbus.Com;
    using Dradatia.Logging;
    using Dradatia.MBusParser.Engine.Extensions.String;

    public class HydroXmlFileHandler: ITelegramProvider
    {
        private ILog _Log;
        private TelegramFilter _Filter;
        private Parser _myParser = new Parser();

        public event System.EventHandler<DataEventArgs> DataSent;

        public event System.EventHandler<DataEventArgs> DataReceived;

        public event System.EventHandler<ParsedDataEventArgs> DataParsed;

        private System.Threading.SynchronizationContext SynchronizationContext { get; set; }

        public void getXmlTelegrams(string myFileName)
        {
        }

        public HydroXmlFileHandler(ILog log, TelegramKeyTable myAesKeyTable, TelegramKeyTable myPriosKeyTable, FormatFrameTable formatFrameTable)
        {
            _Log = log;
            // Captured once here, so later events reach handlers on the constructing thread's
            // context even when parseXml runs elsewhere.
            this.SynchronizationContext = SynchronizationContext.Current;
            if (this.SynchronizationContext == null)
            {
                throw new System.ArgumentNullException("SynchronizationContext");
            }
            _myParser = new Parser(new ParserParameters(log, myAesKeyTable, myPriosKeyTable, formatFrameTable, null)); ;
        }
       

        /// <summary>
        /// Reuses an existing parser and takes the log from that parser's parameters.
        /// </summary>
        public HydroXmlFileHandler(Parser myParser)
        {
            _myParser = myParser;
            _Log = myParser.Parameters.Log;
            this.SynchronizationContext = SynchronizationContext.Current;
            if (this.SynchronizationContext == null)
            {
                throw new System.ArgumentNullException("SynchronizationContext");
            }
        }


        public void parseXml (string strFilePath)
        {
            // extractXmlTelegrams is lazy: the XML reader stays open for the whole loop, and each
            // telegram is dissected and reported before the next element is read.
            foreach (string strTelegramHex in this.extractXmlTelegrams(strFilePath))
            {
                byte[] telegram = strTelegramHex.ToByteArray();

                    this.OnDataReceived(this, new DataEventArgs(telegram));

                    Node rootNode = _myParser.HydrometerXmlDissector.Dissect(telegram);

                    this.OnDataParsed(this, new ParsedDataEventArgs(rootNode));

            }
        }

        private void OnDataSent(object sender, DataEventArgs dataEventArgs)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null dereference.
            System.EventHandler<DataEventArgs> myEvent = this.DataSent;
            if (myEvent != null)
            {
                // Send blocks until every handler has returned on the captured context.
                this.SynchronizationContext.Send(new System.Threading.SendOrPostCallback((object o) => myEvent.Invoke(sender, dataEventArgs)), null);
            }
        }

        private void OnDataParsed(object sender, ParsedDataEventArgs parsedDataEventArgs)
        {
            System.EventHandler<ParsedDataEventArgs> myEvent = this.DataParsed;
            // A null filter lets every parsed tree through; otherwise the filter's Validate must
            // accept it.
            if (myEvent != null && (_Filter == null || _Filter.Validate(parsedDataEventArgs.ParsedData)))
            {
                this.SynchronizationContext.Send(new System.Threading.SendOrPostCallback((object o) => myEvent.Invoke(sender, parsedDataEventArgs)), null);
            }
        }

        private void OnDataReceived(object sender, DataEventArgs dataEventArgs)
        {
            System.EventHandler<DataEventArgs> myEvent = this.DataReceived;
            if (myEvent != null)
            {
                this.SynchronizationContext.Send(new System.Threading.SendOrPostCallback((object o) => myEvent.Invoke(sender, dataEventArgs)), null);
            }
        }


        /// <summary>
        /// Once an RTEL element has been seen, the text content of every later element, whatever
        /// its name, is yielded as one telegram string.
        /// </summary>
        private IEnumerable<string> extractXmlTelegrams(string myFileName)
        {

            using (XmlReader reader = XmlReader.Create(myFileName))
            {
                bool isTelegramContentReached = false;
                bool isNextNodeReached = false;
                // ReadElementContentAsString already moves the reader to the node after the
                // element, so isNextNodeReached skips Read to avoid stepping over that node.
                while (isNextNodeReached || reader.Read())
                {
                    isNextNodeReached = false;
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (isTelegramContentReached)
                        {
                            yield return reader.ReadElementContentAsString();
                            isNextNodeReached = true;
                            continue;
                        }

                     

                        switch (reader.Name)
                        {
                            case "RTEL":
                                isTelegramContentReached = true; break;
                            case "TIME":
                                string myTimeStamp = reader.ReadElementContentAsString();
                                // The text is parsed as hex and integer-divided by 512, for
                                // example "400" gives 1024 and then 2; non-hex text throws a
                                // FormatException out of the enumeration.
                                int Timestamp = int.Parse(myTimeStamp, System.Globalization.NumberStyles.AllowHexSpecifier) / 512;
                                isNextNodeReached = true;
                                break;
                            default: break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces any earlier filter; passing null turns filtering off.
        /// </summary>
        public void SetFilter(TelegramFilter filter)
        {
            _Filter = filter;
        }
    }
}
