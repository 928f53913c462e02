/*
 * Runs a background polling loop that talks to a radio receiver over a comm channel, sends request
 * messages and turns the received bytes into parsed telegrams. The constructor starts a thread
 * running doStateHandling, which moves ReceiverState through Disconnected, Connecting,
 * ConnectedRequesting, ConnectedWaiting and Disconnecting as Enabled changes. Each request sets
 * ConnectedWaiting. The channel's DataReceived handler appends bytes to RxBuffer, cuts them into
 * tokens, dissects the valid ones and raises OnDataParsed, then returns to ConnectedRequesting
 * once the buffer is empty. The ClearBuffer and TurnOff flags are consumed by the loop, and
 * Dispose stops the loop after disabling the receiver.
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
    public class  ReceiverHydrometer : ReceiverBase, IReceiver, ITelegramProvider, IDisposable
    {
        /// <summary>
        /// Runs doStateHandling; it is created and started in the constructor, and Dispose joins it
        /// with a time limit.
        /// </summary>
        private Thread _myStateHandlingThread = null;
        /// <summary>
        /// Keeps the loop alive and is cleared only by Dispose; after that the loop still runs
        /// until ReceiverState reaches Disconnected.
        /// </summary>
        private bool _enableStateHandling = true;

        #region Member

            /// <summary>
            /// Null until the first Connecting pass creates it, and set back to null by
            /// destroyCommChannel; several members test for null before use.
            /// </summary>
            private ICommChannel _CommChannel;
            /// <summary>
            /// Request flags set by public callers and consumed by the loop thread: _clearBuffer at
            /// the next request, _turnOff at the next disabled Disconnecting pass.
            /// </summary>
            private bool _clearBuffer, _turnOff;

        #endregion

        #region Events


        #endregion
        #region Properties

            /// <summary>
            /// Wraps the base field; the loop reads CommChannelParameters from it on every rebuild,
            /// so a replaced value takes effect the next time the channel is recreated.
            /// </summary>
            public CommChannelReceiverParameters Parameters 
            {
                get { return _Parameters; }
                set { _Parameters = value; }        
            }

        #endregion

        #region Con/Destructor

        public ReceiverHydrometer(Parser myParser, CommChannelReceiverParameters myParameters): base(myParser, myParameters, Tokenizers.Diehl)
        {
            // The state machine begins at construction and idles in Disconnected until Enabled
            // becomes true.
            _myStateHandlingThread = new Thread(new ThreadStart(doStateHandling));
            // As a background thread it does not keep the process alive if Dispose is never
            // called.
            _myStateHandlingThread.IsBackground = true;

            _myStateHandlingThread.Start();
        }

        #endregion

        #region Reset CommChannel

        /// <summary>
        /// Rebuilds only when a channel already exists; with none it does nothing.
        /// </summary>
        private void ResetCommChannel()
        {
            if (_CommChannel != null)
            {
                ResetCommChannel(Parameters.CommChannelParameters);
            }
        }

        /// <summary>
        /// Tearing down first detaches the old channel's handlers before a new channel is wired to
        /// the same handlers.
        /// </summary>
        private void ResetCommChannel(CommChannelParameters parameters)
        {
            destroyCommChannel();
            createCommChannel(parameters);
        }

        private void destroyCommChannel()
        {
            if(_CommChannel != null)
            {
                if(_CommChannel.IsOpen)
                {
                    _CommChannel.Close();
                }

                // Handlers are detached before Dispose, so the discarded channel no longer feeds
                // this receiver.
                _CommChannel.DataReceived -= new EventHandler<DataEventArgs>(_CommChannel_DataReceived);
                _CommChannel.DataSent -= new EventHandler<DataEventArgs>(_CommChannel_DataSent);
                _CommChannel.Dispose();
                _CommChannel = null;
            }

        }

        private void createCommChannel(CommChannelParameters parameters)
        {
            // Handlers are attached here, before any Open; opening happens later in
            // connectToReceiver.
            _CommChannel                                                = CommChannelFactory.GetCommChannelInstance(parameters);
            _CommChannel.DataReceived                                  += new EventHandler<DataEventArgs>(_CommChannel_DataReceived);
            _CommChannel.DataSent                                      += new EventHandler<DataEventArgs>(_CommChannel_DataSent);
            _CommChannel.LoggingEnabled                                 = parameters.LoggingEnabled;
            _CommChannel.AutoResetSendTimers                            = true;
            // These two limits decide how long the channel gathers characters before raising
            // DataReceived; the state machine's own reply timeout is checked separately in
            // ConnectedWaiting.
            _CommChannel.MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent = 50;
            _CommChannel.MaxTimeToWaitBeforeSendingDataReceivedEvent         = 200;
        }

        #endregion

        
        #region Other methodes

            /// <summary>
            /// Only sets a flag; on the next ConnectedRequesting pass the loop sends the
            /// clear-buffer message in place of one read request, then resumes reading.
            /// </summary>
            public void ClearBuffer()
            {
                _clearBuffer = true;

            }

            public void TurnOff()
            {
                // Takes effect only when the loop later reaches Disconnecting with Enabled false
                // and a channel present; the turn-off message is then written before teardown.
                _turnOff = true;
                // A short pause that does not wait for the message to be sent.
                Thread.Sleep(100);
            }

            // Connect to receiver
            private bool connectToReceiver()
            {
	            // Returns false when there is no channel, which makes the Connecting state create
	            // one; the next pass then opens it.
	            try
	            {
		            if (_CommChannel == null)
		            {
			            return false;
		            }
		            if (!_CommChannel.IsOpen)
		            {
			            // Closing before opening resets a channel that reports itself not open; an
			            // exception from either call ends in false, so the loop rebuilds the
			            // channel.
			            _CommChannel.Close();
			            _CommChannel.Open();
		            }
		            return _CommChannel.IsOpen;
	            } 
                catch
	            {
		            return false;
	            }
            }

            // Statemachine zum Steuern der Handshake befehle etc.
            private void doStateHandling()
            {
                Thread.CurrentThread.Name = $"HydrometerReceiverThread ({Thread.CurrentThread.ManagedThreadId})";

                // Clearing _enableStateHandling does not stop the loop at once: once disabled, it
                // passes through Disconnecting, destroys the channel and exits only in
                // Disconnected.
                while (_enableStateHandling || ReceiverState != ReceiverState.Disconnected)
                {
                    switch(ReceiverState)
                    {
                        case ReceiverState.Disconnected:
                            // A disabled receiver checks again about every 210 ms, the 200 here
                            // plus the 10 at the end of the loop.
                            if(Enabled)ReceiverState = ReceiverState.Connecting; else Thread.Sleep(200);
                        break;
                        case ReceiverState.Connecting:
                            if (Enabled)
                            {
                                // A false result covers both a missing channel and a failed open;
                                // either way the channel is rebuilt, exceptions from the rebuild
                                // are swallowed, and Connecting repeats on the next pass.
                                if (connectToReceiver() == false)
                                {
                                    try
                                    {
                                        ResetCommChannel(Parameters.CommChannelParameters);
                                    }
                                    catch
                                    {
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
                            if(Enabled)
                            {
                                if(_CommChannel.IsOpen)
                                {
                                    try
                                    {
                                        // The state moves to ConnectedWaiting before the write, so
                                        // a reply that empties RxBuffer during or right after the
                                        // write can set ConnectedRequesting without being
                                        // overwritten here.
                                        ReceiverState = ReceiverState.ConnectedWaiting;
                                        
                                        // A pending clear request replaces this cycle's read
                                        // request; the flag is reset first, so one clear message
                                        // goes out however often ClearBuffer was called before.
                                        if(_clearBuffer)
                                        {
                                            _clearBuffer = false;
                                            _CommChannel.Write(new clsMsgBTRClearBuffer());
                                            Parameters.Log.Debug("Buffer cleared");
                                        }
                                        else
                                        {
                                            _CommChannel.Write(new clsMsgBTRCReadRadioTelegramExtended());
                                        }
                                        // Starts the reply timeout from the moment the request was
                                        // written.
                                        RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();
                                    }
                                    catch (Exception)
                                    {
                                        // A failed write tears the channel down and waits 500 ms;
                                        // from Disconnected the loop goes back through Connecting,
                                        // which finds no channel and creates a new one.
                                        destroyCommChannel();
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
                            if(Enabled == false)
                            {
                                ReceiverState = ReceiverState.Disconnecting;
                            }

                            // Pumps the Windows Forms message queue on this thread while waiting.
                            Application.DoEvents();
                            // Silence for more than 200 ticks ends the wait: the partial data is
                            // logged and discarded, and the next pass sends a new request. With
                            // the last byte at tick 1000, for example, the request is repeated
                            // from tick 1201.
                            if(TickCounter.GetTicks() - RxBuffer.TimeWhenLastCharacterReceived > 200)
                            {
                                ReceiverState = ReceiverState.ConnectedRequesting;
                                Parameters.Log.Debug("Timeout, dropping {0} bytes: '{1}'", RxBuffer.Data.Count, RxBuffer.Data.ToStringHex("-"));
                                RxBuffer.Data.Clear();
                            }

                        break;
                        case ReceiverState.Disconnecting:
                            if(Enabled)
                            {
                                // Re-enabling during Disconnecting returns to Connecting without
                                // tearing down the channel.
                                ReceiverState = ReceiverState.Connecting;
                            }
                            else
                            {
              
                                // _turnOff is cleared even without a channel, so the request is
                                // not kept for a later disable.
                                if(_turnOff)
                                {
                                    _turnOff = false;

                                    if(_CommChannel != null)
                                    {
                                        try
                                        {
                                            _CommChannel.Write(new clsMsgBTRTurnOff());
                                            Parameters.Log.Debug("Receiver turned off");
                                        }
                                        catch (Exception)
                                        {
                                            _Parameters.Log.Warn("CommChannel.Write failed.");
                                        }
                                    }
                                }
                                // This pause comes before teardown, so a turn-off message written
                                // just above has 200 ms before the channel is closed and disposed.
                                Thread.Sleep(200);
                                destroyCommChannel();
                                ReceiverState = ReceiverState.Disconnected;
                            }
             
                        break;
                    }
                        
                    Thread.Sleep(10);
                }

                _Parameters.Log.Debug("Thread {0}: Exits", Thread.CurrentThread.Name);
            }

            /// <summary>
            /// Does nothing while no channel exists.
            /// </summary>
            public void SaveCommLog(String strPath)
            {
                _CommChannel?.SaveCommLog(strPath);
            }

        #endregion

        #region Events

            private void _CommChannel_DataSent(object sender, DataEventArgs e)
            {
                OnDataSent(this, e);
            }

            private void _CommChannel_DataReceived(object sender, DataEventArgs e)
            {
                try
                {
                    // Refreshing the timestamp first keeps ConnectedWaiting from timing out while
                    // a reply is still arriving.
                    RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();

                    OnDataReceived(this, e);                    

                    // New bytes are appended to whatever remained from earlier events, so a
                    // partial telegram is joined with its rest before tokenizing.
                    RxBuffer.Data.AddRange(_CommChannel.ReadExistingAsBytes());

                    // in einen Array verpacken
                    byte[] data = RxBuffer.Data.ToArray();

                    // Puffer auslesen Evtl. mehrere Telegramme pro Pufferinhalt
                    foreach(Token myToken in this.Tokenizer.GetTokens(data,0))
                    {
                        // Each token's length is removed from the front of the buffer, valid or
                        // not, which keeps the buffer aligned only if tokens come back in order
                        // from offset 0. Bytes no token covers stay for the next event; 30
                        // buffered bytes with one 25-byte token leave 5.
                        RxBuffer.Data.RemoveRange(0, myToken.Data.Length);
                        if (myToken.isValid)
                        {
                            try
                            {
                                // Token Parsen
                                Node telegram = _myParser.HydrometerDissector.Dissect(myToken.Data);


                                // Only a successful dissect raises OnDataParsed; an exception is
                                // logged below with the token's bytes, and the loop continues with
                                // the next token.
                                OnDataParsed(this, new ParsedDataEventArgs(telegram));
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

                    // An empty buffer means the reply was fully consumed, so the loop's next pass
                    // sends a new request instead of waiting for the timeout; leftover bytes keep
                    // the state at ConnectedWaiting.
                    if (RxBuffer.Data.Count == 0) ReceiverState = ReceiverState.ConnectedRequesting;
                    
                }
                catch (Exception ex)
                {
                    // Any other failure is logged with the event's data and the current buffer
                    // contents.
                    Parameters.Log.Error("Error in {0}", ReceiverType);
                    Parameters.Log.Error("Exception while handling received data:", ex);
                    Parameters.Log.Error(e.DataHexPairs);
                    Parameters.Log.Error("Dropping Buffer");
                    Parameters.Log.Error(RxBuffer.Data.ToArray().ToStringHex(" "));						
                }
            }

        #endregion


        #region Private Types

            /// <summary>
            /// Fixed two-byte command messages; these classes differ only in their byte array.
            /// ToBytes returns the same array instance on every call, and Copy returns a new
            /// instance.
            /// </summary>
            private class clsMsgBTRCReadRadioTelegram : iMessage
            {
	            #region iMessage Members

	            bool iMessage.isValid
	            {
		            get { return true; }
	            }

	            byte[] iMessage.ToBytes()
	            {
		            return _bytMsg;
	            }

	            iMessage iMessage.Copy()
	            {
		            return new clsMsgBTRCReadRadioTelegram();
	            }

	            #endregion
	            private byte[] _bytMsg = new byte[] { 0x44, 0x00 };

            }

            /// <summary>
            /// Written on every normal ConnectedRequesting pass.
            /// </summary>
            private class clsMsgBTRCReadRadioTelegramExtended : iMessage
            {
	            #region iMessage Members

	            bool iMessage.isValid
	            {
		            get { return true; }
	            }

	            byte[] iMessage.ToBytes()
	            {
		            return _bytMsg;
	            }

	            iMessage iMessage.Copy()
	            {
		            return new clsMsgBTRCReadRadioTelegramExtended();
	            }

	            #endregion
	            private byte[] _bytMsg = new byte[] { 0x78, 0x00 };

            }

            /// <summary>
            /// Written once for each pending ClearBuffer request.
            /// </summary>
            private class clsMsgBTRClearBuffer : iMessage
            {
	            #region iMessage Members

	            bool iMessage.isValid
	            {
		            get { return true; }
	            }

	            byte[] iMessage.ToBytes()
	            {
		            return _bytMsg;
	            }

	            iMessage iMessage.Copy()
	            {
		            return new clsMsgBTRClearBuffer();
	            }

	            #endregion
	            private byte[] _bytMsg = new byte[] { 0x12, 0x00 };

            }

            /// <summary>
            /// Written only from the disabled Disconnecting pass after TurnOff.
            /// </summary>
            private class clsMsgBTRTurnOff : iMessage
            {
	            #region iMessage Members

	            bool iMessage.isValid
	            {
		            get { return true; }
	            }

	            byte[] iMessage.ToBytes()
	            {
		            return _bytMsg;
	            }

	            iMessage iMessage.Copy()
	            {
		            return new clsMsgBTRTurnOff();
	            }

	            #endregion
	            private byte[] _bytMsg = new byte[] { 0x14, 0x00 };

            }


        #endregion


        #region IReceiver Member

        /// <summary>
        /// Fixed for this class and used in the error log of the receive handler.
        /// </summary>
        protected override Receiver.ReceiverType ReceiverType
        {
            get { return ReceiverType.HydrometerReceiver; }
        }

        /// <summary>
        /// Polls ReceiverState every 10 ms. The counter adds the nominal sleep rather than measured
        /// time, so a maxTime of 200 allows at most 20 polls. Returns whether the last state read
        /// matches.
        /// </summary>
        private bool waitForState(int maxTime, ReceiverState state)
        {
            const int sleepTime = 10;
            int waitCounter = 0;
            ReceiverState localReceiverState = ReceiverState;
            while (localReceiverState != state && waitCounter < maxTime)
            {
                waitCounter += sleepTime;
                Thread.Sleep(sleepTime);
                localReceiverState = ReceiverState;
            }
            return (localReceiverState == state);
        }

        /// <summary>
        /// Checks one full request cycle: a request must be sent (ConnectedWaiting), then the loop
        /// must return to ConnectedRequesting after a reply or a timeout. The default of 400 gives
        /// each wait 200. A receiver that was disabled before the call is disabled again
        /// afterwards.
        /// </summary>
        public bool TestReceiver(int maxTime=400)
        {
            bool hasAlreadyBeenEnabled = Enabled;
            EnableReceiver();
            bool result = waitForState(maxTime/2, ReceiverState.ConnectedWaiting);
            result &= waitForState(maxTime / 2, ReceiverState.ConnectedRequesting);
            if(!hasAlreadyBeenEnabled)DisableReceiver();
            return result;
        }

        public void Dispose()
        {
            if (Enabled) DisableReceiver();
            _enableStateHandling = false;
            // Waits at most 200 ms; past that, the thread keeps running until it reaches
            // Disconnected.
            _myStateHandlingThread.Join(200);
        }

        #endregion
    }
}
