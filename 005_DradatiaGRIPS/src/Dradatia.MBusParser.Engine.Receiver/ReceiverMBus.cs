/*
 * Polls one device at the primary address from its parameters over a serial comm channel and turns
 * its replies into parsed telegrams. A background thread started in the constructor runs
 * DoStateHandling, moving ReceiverState through Disconnected, Connecting, ConnectedRequesting,
 * ConnectedWaiting and Disconnecting as Enabled changes. Each request sets ConnectedWaiting and
 * writes a frame built by MsgReqUd2. CommChannel_DataReceived buffers the reply and tokenizes it,
 * dissecting valid tokens only while the state is ConnectedWaiting, then returns to
 * ConnectedRequesting once the buffer is empty. Dispose disables the receiver and lets the loop
 * finish its teardown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using System.Windows.Forms;


using Dradatia.Interfaces.Mbus.Com;
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.Logging;

namespace Dradatia.MBusParser.Engine.Receiver {
    public class  ReceiverMBus : ReceiverBase, IReceiver, ITelegramProvider, IDisposable
    {
        /// <summary>
        /// Started in the constructor; Dispose joins it for up to 2000 ms.
        /// </summary>
        private readonly Thread StateHandlingThread = null;

        #region Member
            /// <summary>
            /// Cleared only by Dispose; the loop then runs on until ReceiverState is Disconnected.
            /// </summary>
            private bool StateHandlingEnabled = true;
            private MbusReceiverParameters MbusParameters { get; }
        #endregion

        #region Events

        #endregion

        #region Properties
        #endregion

        #region Con/Destructor

        public ReceiverMBus(Parser myParser, CommChannelReceiverParameters myParameters) : base(myParser, myParameters, Tokenizers.Mbus)
        {
            // The parameter object must be an MbusReceiverParameters; any other type makes the
            // cast throw, and the receiver is not built.
            MbusParameters = (MbusReceiverParameters) myParameters.ReceiverParameters; 
            StateHandlingThread = new Thread(DoStateHandling) {IsBackground = true};
            StateHandlingThread.Start();
        }

        #endregion

        #region Other methods
        public void Dispose()
        {
            if (Enabled) DisableReceiver();
            StateHandlingEnabled = false;
            StateHandlingThread.Join(2000);
        }
        #endregion

        #region IReceiver members
        /// <summary>
        /// Taken from the parameters rather than fixed, and used in the receive handler's error
        /// log.
        /// </summary>
        protected override Receiver.ReceiverType ReceiverType => Parameters.ReceiverParameters.ReceiverType;

        #region Properties

        public CommChannelReceiverParameters Parameters
        {
            get => _Parameters;
            set => _Parameters = value;
        }

        #endregion

        #region Other methodes

        private void DoStateHandling()
        {
            Thread.CurrentThread.Name = $"Serial MBus Receiver ({Thread.CurrentThread.ManagedThreadId})";
            Parameters.Log.Debug("Thread {0}: started", Thread.CurrentThread.Name);

            while (StateHandlingEnabled || ReceiverState != ReceiverState.Disconnected)
            {
                switch (ReceiverState)
                {
                    // When disabled, this state only waits the loop's 10 ms before checking again.
                    case ReceiverState.Disconnected:
                        if (Enabled)
                        {
                            ReceiverState = ReceiverState.Connecting;
                        }

                        break;
                    case ReceiverState.Connecting:
                        if (Enabled)
                        {
                            // With no channel yet, ConnectToReceiver returns false and the reset
                            // creates one; the following pass opens it.
                            if (ConnectToReceiver() == false)
                            {
                                try
                                {
                                    ResetCommChannel(Parameters.CommChannelParameters);
                                }
                                catch
                                {
                                    // ignore (Handling done on transition Disconnected->State)
                                }
                            }
                            else
                            {
                                ReceiverState = ReceiverState.ConnectedRequesting;
                            }
                        }
                        else
                        {
                            ReceiverState = ReceiverState.Disconnecting;
                        }

                        break;
                    case ReceiverState.ConnectedRequesting:
                        if (Enabled)
                        {
                            if (CommChannel.IsOpen)
                            {
                                try
                                {
                                    // ConnectedWaiting is set before the write because the receive
                                    // handler dissects tokens only in that state; a reply arriving
                                    // before the change would be discarded.
                                    ReceiverState = ReceiverState.ConnectedWaiting;
                                    // The address comes from MbusParameters and goes into a new
                                    // frame on each cycle.
                                    CommChannel.Write(new MsgReqUd2(MbusParameters.PrimaryAddress));
                                    RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();
                                }
                                catch (Exception)
                                {
                                    // After a failed write the channel is destroyed, the loop
                                    // pauses 500 ms and restarts from Disconnected, which leads to
                                    // a fresh channel in Connecting.
                                    DestroyCommChannel();
                                    Thread.Sleep(500);
                                    ReceiverState = ReceiverState.Disconnected;
                                    _Parameters.Log.Warn("CommChannel.Open failed.");
                                }
                            }
                            else
                            {
                                ReceiverState = ReceiverState.Connecting;
                            }
                        }
                        else
                        {
                            ReceiverState = ReceiverState.Disconnecting;
                        }

                        break;


                    case ReceiverState.ConnectedWaiting:
                        if (Enabled == false)
                        {
                            ReceiverState = ReceiverState.Disconnecting;
                        }

                        Application.DoEvents();
                        // A reply may go silent for up to 1000 ticks before the partial buffer is
                        // dropped and the request repeated. With the last byte at tick 5000, for
                        // example, a new request goes out from tick 6001.
                        if (TickCounter.GetTicks() - RxBuffer.TimeWhenLastCharacterReceived > 1000)
                        {
                            ReceiverState = ReceiverState.ConnectedRequesting;
                            Parameters.Log.Debug("Timeout, dropping {0} bytes: '{1}'", RxBuffer.Data.Count,
                                RxBuffer.Data.ToStringHex("-"));
                            RxBuffer.Data.Clear();
                        }

                        break;
                    case ReceiverState.Disconnecting:
                        if (Enabled)
                        {
                            ReceiverState = ReceiverState.Connecting;
                        }
                        else
                        {
                            // A disabled receiver loses its channel here; enabling it again
                            // rebuilds the channel through Connecting.
                            DestroyCommChannel();
                            ReceiverState = ReceiverState.Disconnected;
                        }

                        break;
                }
                
                Thread.Sleep(10);
            }


            Parameters.Log.Debug("Thread {0}: Exits", Thread.CurrentThread.Name);
        }

        public void ClearBuffer()
        {
        }

        public void TurnOff()
        {
        }

        public void SaveCommLog(string strPath)
        {
            // Does nothing while no channel exists.
            CommChannel?.SaveCommLog(strPath);
        }

        /// <summary>
        /// Polls every 10 ms and counts nominal sleep time, so a maxTime of 200 means up to 20
        /// checks.
        /// </summary>
        private bool WaitForState(int maxTime, ReceiverState state)
        {
            var waitBetweenRetries = 10;
            var time = 0;

            var receiverState = ReceiverState;
            while (receiverState != state && time < maxTime)
            {
                time += waitBetweenRetries;
                Thread.Sleep(waitBetweenRetries);
                receiverState = ReceiverState;
            }
            return receiverState == state;
        }

        /// <summary>
        /// Passes when the loop sends a request and then returns to ConnectedRequesting, each
        /// within maxTime/2; the default of 400 allows 200 per step. A receiver that was off before
        /// the call is switched off again.
        /// </summary>
        public bool TestReceiver(int maxTime = 400)
        {
            var wasEnabled = Enabled;
            EnableReceiver();
            var result = WaitForState(maxTime / 2, ReceiverState.ConnectedWaiting);
            result &= WaitForState(maxTime / 2, ReceiverState.ConnectedRequesting);
            if (!wasEnabled)
                DisableReceiver();
            return result;
        }

        private bool ConnectToReceiver()
        {
            try
            {
                if (CommChannel == null)
                {
                    return false;
                }
                // Closing before opening resets a channel that reports itself not open; exceptions
                // return false, so the caller rebuilds the channel.
                if (!CommChannel.IsOpen)
                {
                    CommChannel.Close();
                    CommChannel.Open();
                }

                return CommChannel.IsOpen;
            }
            catch
            {
                return false;
            }
        }


        #endregion

        #region Reset CommChannel

        /// <summary>
        /// Null before the first Connecting pass and after DestroyCommChannel.
        /// </summary>
        private ICommChannel CommChannel { get; set; }

        private void ResetCommChannel()
        {
            if (CommChannel != null)
            {
                ResetCommChannel(Parameters.CommChannelParameters);
            }
        }

        private void ResetCommChannel(CommChannelParameters parameters)
        {
            DestroyCommChannel();
            CreateCommChannel(parameters);
        }

        private void DestroyCommChannel()
        {
            if (CommChannel != null)
            {
                if (CommChannel.IsOpen)
                {
                    CommChannel.Close();
                }

                // Detached before Dispose, so the discarded channel no longer calls these
                // handlers.
                CommChannel.DataReceived -= CommChannel_DataReceived;
                CommChannel.DataSent -= CommChannel_DataSent;
                CommChannel.Dispose();
                CommChannel = null;
            }
        }

        private void CreateCommChannel(CommChannelParameters parameters)
        {
            CommChannel = CommChannelFactory.GetCommChannelInstance(parameters);
            // Serial settings are fixed here at 2400 baud and even parity, overriding whatever the
            // factory set from the parameters, and logging is always on.
            CommChannel.BaudRate = 2400;
            CommChannel.Parity = enuParity.even;
            CommChannel.DataReceived += CommChannel_DataReceived;
            CommChannel.DataSent += CommChannel_DataSent;
            CommChannel.LoggingEnabled = true;
            CommChannel.AutoResetSendTimers = true;
            CommChannel.MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent = 50;
            // The channel waits up to 50 for the next character and up to 1200 overall before
            // raising DataReceived; the reply timeout in ConnectedWaiting is a separate 1000.
            CommChannel.MaxTimeToWaitBeforeSendingDataReceivedEvent = 1200; // registerData: < 35 byte/s --> empfangene Zeichen < 430ms
        }

        #endregion



        #region Events

        private void CommChannel_DataReceived(object sender, DataEventArgs e)
        {
            try
            {
                RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();

                OnDataReceived(this, e);

                // New bytes join any remainder left from earlier events before tokenizing.
                RxBuffer.Data.AddRange(CommChannel.ReadExistingAsBytes());

                // in einen Array verpacken
                var data = RxBuffer.Data.ToArray();

                // Puffer auslesen Evtl. mehrere Telegramme pro Pufferinhalt
                foreach (Token myToken in Tokenizer.GetTokens(data, 0))
                {
                    // Each token's length is cut from the front whether the token is valid, parsed
                    // or not; bytes past the last token stay buffered.
                    RxBuffer.Data.RemoveRange(0, myToken.Data.Length);
                    if (myToken.isValid)
                    {
                        try
                        {
                            // Token Parsen
                            if (ReceiverState == ReceiverState.ConnectedWaiting)
                            {
                                // Tokens are dissected only while waiting for a reply; in any
                                // other state a token has already been removed and is discarded
                                // without a log entry.
                                Node telegram = _myParser.MbusDissector.Dissect(myToken.Data);
                                OnDataParsed(this, new ParsedDataEventArgs(telegram));
                            }
                        }
                        catch (Exception ex)
                        {
                            Parameters.Log.Error("Error during Parsing.", ex);
                            Parameters.Log.Error("The following bytes caused the error:");
                            Parameters.Log.Error(myToken.Data.ToStringHex(" "));
                        }
                        
                    }
                    else Parameters.Log.Debug("Dropped invalid Token: {0}", myToken.Data.ToStringHex("-"));
                }

                Parameters.Log.Debug("  Length (after Loop): {0}", RxBuffer.Data.Count);

                // A fully consumed reply makes the next request go out on the loop's next pass
                // instead of after the 1000-tick timeout.
                if (RxBuffer.Data.Count == 0) ReceiverState = ReceiverState.ConnectedRequesting;
            }

            catch (Exception ex)
            {
                Parameters.Log.Error("Error in {0}", ReceiverType);
                Parameters.Log.Error("Exception while handling received data:", ex);
                Parameters.Log.Error(e.DataHexPairs);
                Parameters.Log.Error("Dropping Buffer");
                Parameters.Log.Error(RxBuffer.Data.ToArray().ToStringHex(" "));
            }


        }

        private void CommChannel_DataSent(object sender, DataEventArgs e)
        {
            OnDataSent(this, e);
        }

        #endregion

        #region Private Types

        /// <summary>
        /// Builds the frame from a fixed first byte and the primary address; the extension methods
        /// add the checksum and end byte, then the start byte. ToBytes creates a new array on every
        /// call.
        /// </summary>
        private class MsgReqUd2 : iMessage
        {
            public byte[] ToBytes()
            {
                return new byte[] {0x7B, PrimaryAddress}.MbusAppendChecksumAndEndbyte().MbusPrependStartByte().ToArray();
            }

            public iMessage Copy()
            {
                // The copy keeps the same address.
                return new MsgReqUd2(PrimaryAddress);
            }

            public byte PrimaryAddress { get; }

            public bool isValid { get; } = true;

            public MsgReqUd2(byte primaryAddress)
            {
                PrimaryAddress = primaryAddress;
            }
        }
        #endregion
        #endregion
    }

    
   

   
}
