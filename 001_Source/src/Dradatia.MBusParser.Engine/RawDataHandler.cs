/*
 * Turns a telegram given as a string into parsed nodes and reports each stage through events.
 * DataReceived carries the raw bytes. DataParsed follows for each dissected node whose Length
 * exceeds 2 and which passes the optional filter. The tokenizer and dissector come either from the
 * caller or from EvaluateTokenizerAndDissector, which inspects the leading bytes. ParseTokens then
 * splits the bytes into tokens and dissects each valid one.
 */
using Dradatia.Logging;
using Dradatia.MBusParser.Engine.Extensions.Array;

namespace Dradatia.MBusParser.Engine
{
    public class RawDataHandler : ITelegramProvider
    {
        private ILog Log { get; } = new DummyLog();

        public Parser Parser { get; }

        private TelegramFilter _Filter;


        /// <summary>
        /// Builds its own Parser from the given tables; a null LoRa table becomes an empty one.
        /// </summary>
        public RawDataHandler(ILog myLog, TelegramKeyTable myAesAesKeyTable, TelegramKeyTable myPriosKeyTable,
            FormatFrameTable formatFrameTable, LoraDeviceTable loraDeviceTable = null)
        {
            Log = myLog;
            loraDeviceTable = loraDeviceTable ?? new LoraDeviceTable();
            Parser = new Parser(new ParserParameters(Log, myAesAesKeyTable, myPriosKeyTable, formatFrameTable, loraDeviceTable));
        }

        /// <summary>
        /// Reuses an existing parser and takes its log from that parser's parameters.
        /// </summary>
        public RawDataHandler(Parser parser)
        {       
                Log = parser.Parameters.Log;
                Parser = parser;    
        } 


        public event System.EventHandler<Interfaces.Mbus.Com.DataEventArgs> DataSent;
        public event System.EventHandler<Interfaces.Mbus.Com.DataEventArgs> DataReceived;
        public event System.EventHandler<ParsedDataEventArgs> DataParsed;


        protected void OnDataSent(object sender, Interfaces.Mbus.Com.DataEventArgs e)
        {
            DataSent?.DynamicInvoke(sender, e);
        }

        protected void OnDataReceived(object sender, Interfaces.Mbus.Com.DataEventArgs e)
        {
            DataReceived?.DynamicInvoke(sender, e);
        }

        private void OnDataParsed(object sender, ParsedDataEventArgs e)
        {
            // Filtering happens here, before any subscriber sees the node; with no filter set,
            // every node passes.
            if (_Filter == null || _Filter.Validate(e.ParsedData))
                DataParsed?.DynamicInvoke(sender, e);
        }


        public void ParseTelegram(string myTelegram)
        {
            var bytData = Extensions.String.ExtensionsString.ToByteArray(myTelegram);
            OnDataReceived(this, new Interfaces.Mbus.Com.DataEventArgs(bytData));

            try
            {

                EvaluateTokenizerAndDissector(bytData, out var myDissector, out var myTokenizer);
                // ParseTokens is an iterator, so dissection runs as this loop pulls each node. An
                // exception there leaves the loop and is logged below, and the remaining tokens
                // are not parsed.
                foreach (var telegram in ParseTokens(myDissector, myTokenizer, bytData))
                {
                    // A failing DataParsed handler is ignored, so the remaining nodes still get
                    // reported.
                    try
                    {
                        if(telegram.Length > 2)
                            OnDataParsed(this, new ParsedDataEventArgs(telegram));
                    }
                    catch
                    {
                        
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Could not parse string!", ex);
            }
        }

        /// <summary>
        /// Same flow as the overload above, but the caller chooses the tokenizer and dissector.
        /// </summary>
        public void ParseTelegram(string myTelegram, Tokenizer tokenizer, Dissector dissector)
        {
            var bytData = Extensions.String.ExtensionsString.ToByteArray(myTelegram);
            OnDataReceived(this, new Interfaces.Mbus.Com.DataEventArgs(bytData));

            try
            {
                foreach (var telegram in ParseTokens(dissector, tokenizer, bytData))
                {
                    try
                    {
                        if (telegram.Length > 2)
                            OnDataParsed(this, new ParsedDataEventArgs(telegram));
                    }
                    catch
                    {
                    }
                }
            }

            catch (System.Exception ex)
            {
                Log.Error("Could not parse string!", ex);
            }
        }

        public void EvaluateTokenizerAndDissector(byte[] bytData, out Dissector myDissector, out Tokenizer myTokenizer)
        {
            // The first byte selects the format: 0x01, 0x11 and 0xFF each pick a dedicated pair,
            // and every value not listed falls to the wireless M-Bus pair. An empty array makes
            // this index throw; in ParseTelegram that exception is caught and logged.
            switch (bytData[0])
            {
                case 0x01:
                    myDissector = Parser.RacDissector;
                    myTokenizer = Tokenizers.Rac;
                    break;
                case 0x11:
                    myDissector = Parser.HydrometerDissector;
                    myTokenizer = Tokenizers.Diehl;
                    break;
                case 0x68:
                    // An M-Bus long frame repeats the 0x68 start byte at offset 3, so 68 0A 0A 68
                    // goes to the M-Bus pair. A 0x68 frame without that repeat, or one shorter
                    // than four bytes, goes to the other pair instead.
                    if (bytData.Length >= 4 && bytData[3] == 0x68)
                    {
                        myDissector = Parser.MbusDissector;
                        myTokenizer = Tokenizers.Mbus;
                    }

                    else
                    {
                        myDissector = Parser.EngelmannDissector;
                        myTokenizer = Tokenizers.Engelmann;
                    }

                    break;
                case 0xFF:
                    myDissector = Parser.AmberDissector;
                    myTokenizer = Tokenizers.Amber;
                    break;
                default:
                    myDissector = Parser.WmbusDissector;
                    myTokenizer = Tokenizers.Wmbus;
                    break;
            }

            // 0x40 reaches this point through the default case, so the wireless M-Bus tokenizer is
            // tried at offset 0. Only when it finds no token there is the data handled as a LoRa
            // data message with Tokenizers.None.
            if (bytData[0] == 0x40 && myTokenizer.GetToken(bytData, 0, out _) == false)
            {
                myDissector = Parser.LoRaDataMessageDissector;
                myTokenizer = Tokenizers.None;
            }
        }

        public System.Collections.Generic.IEnumerable<Node> ParseTokens(Dissector myDissector, Tokenizer myTokenizer, byte[] myData)
        {
            // With a null tokenizer, the whole buffer is dissected as one unit.
            if (myTokenizer == null)
            {
                Log.Warn("Warning: no Tokenizer set for {0} - dissecting data directly.",
                    myData.ToStringHex(" "));
                yield return myDissector.Dissect(myData);
            }

            else
            {
                foreach (var myToken in myTokenizer.GetTokens(myData))
                {
                    if (myToken.isValid)
                    {
                        yield return myDissector.Dissect(myToken.Data);
                    }
                    else
                    {
                        // Invalid tokens are dropped with only a debug entry, so they never reach
                        // DataParsed.
                        Log.Debug("Dropped invalid Token: {0}", myToken.Data.ToStringHex("-"));
                    }
                }
            }
        }

        public void SetFilter(TelegramFilter filter)
        {
            // Passing null turns filtering off.
            _Filter = filter;
        }
    }
}
