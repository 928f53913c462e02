/*
 * Shared base for receivers. It holds the parser, the parameters, a byte buffer and an optional
 * telegram filter, and it tracks a connection state guarded by a lock. It raises its data, parse
 * and state events by posting them to the parameters' SynchronizationContext rather than raising
 * them on the calling thread. Derived receivers set ReceiverState, fill RxBuffer and call the
 * protected On* methods, while callers toggle Enabled and subscribe to the events.
 */
using System;
using System.Collections.Generic;
using Dradatia.Interfaces.Mbus.Com;


namespace Dradatia.MBusParser.Engine.Receiver
{
    public abstract class ReceiverBase 
    {
        #region Protected Fields

        protected Parser _myParser;
        protected CommChannelReceiverParameters _Parameters;
        protected ReceiverState _myReceiverState = ReceiverState.Disconnected;
        private TelegramFilter _Filter = null;

        #endregion Protected Fields


        #region Protected Properties

        protected abstract ReceiverType ReceiverType { get; }
        /// <summary>
        /// Becomes true on the first OnDataParsed call, before the filter runs, and no shown code
        /// sets it back to false, so it records that at least one telegram has been parsed.
        /// </summary>
        protected bool TestState { get; private set; } = false;
        protected Buffer RxBuffer { get; } = new Buffer();
        #endregion Protected Properties


        #region Public Methods

        public bool Enabled { get; protected set; } = false;
        public Tokenizer Tokenizer { get; private set; } = null;

        /// <summary>
        /// Only sets the flag and always returns true; the actual connecting is done by a derived
        /// class's loop that watches Enabled.
        /// </summary>
        public bool EnableReceiver()
        {
            Enabled = true;
            return true;
        }

        public bool DisableReceiver()
        {
            Enabled = false;
            return true;
        }

        public virtual ReceiverState ReceiverState
        {

            get { lock (this) { return _myReceiverState; } }
            protected set
            {
                // The comparison is made outside the lock and the event args capture the old state
                // first, so the event reports old -> new even though the field has already changed
                // when handlers run.
                if (value != this.ReceiverState)
                {
                    ReceiverStateChangingEventArgs myArgs = new ReceiverStateChangingEventArgs(this.ReceiverState, value);

                    lock (this)
                    {
                        _Parameters.Log.Debug("Receiverstate change: {0} -> {1}", _myReceiverState.ToString(), value.ToString());
                        _myReceiverState = value;
                    }
                    // Raised outside the lock and queued by Post, so handlers run later on the
                    // context and never hold this object's lock.
                    OnReceiverStateChanging(this, myArgs);
                }
            }
        }



        #endregion Public Methods
        
        protected ReceiverBase(Parser myParser, CommChannelReceiverParameters myParameters, Tokenizer myTokenizer)
        {
            _myParser = myParser;
            _Parameters = myParameters;
            this.Tokenizer = myTokenizer;

            // A null Log is rejected here because the constructor logs right away, and the state
            // setter and event helpers log through it without checking.
            if (_Parameters.Log == null) throw new ApplicationException("Error while creating Receiver. The IApplicationLogging Interface was null");

            _Parameters.Log.Info("Creating Receiver of Type '{1}' on Port '{0}'", _Parameters.CommChannelParameters.Channel, _Parameters.ReceiverParameters.ReceiverType);
        }
        
        public void SetParser(Parser myParser)
        {
            _myParser = myParser;
        }

        /// <summary>
        /// With a null filter every parsed telegram passes; otherwise OnDataParsed drops any
        /// telegram whose parsed data fails Validate.
        /// </summary>
        public void SetFilter(TelegramFilter myFilter)
        {
                _Filter = myFilter;
                return;
        }

        #region [EventHandling]
        public event global::System.EventHandler<Dradatia.Interfaces.Mbus.Com.DataEventArgs> DataSent;

        public event global::System.EventHandler<Dradatia.Interfaces.Mbus.Com.DataEventArgs> DataReceived;

        public event global::System.EventHandler<ParsedDataEventArgs> DataParsed;

        public event global::System.EventHandler<ReceiverStateChangingEventArgs> ReceiverStateChanging;


        protected void OnDataSent(object sender, Dradatia.Interfaces.Mbus.Com.DataEventArgs e)
        {
            // Copying the delegate to a local gives the posted lambda the subscribers present now,
            // even if one unsubscribes before the context runs it.
            global::System.EventHandler<Dradatia.Interfaces.Mbus.Com.DataEventArgs> dataSent = DataSent;
            if (dataSent != null) _Parameters.SynchronizationContext.Post(o => dataSent(sender, e), null);
        }

        protected void OnDataReceived(object sender, Dradatia.Interfaces.Mbus.Com.DataEventArgs e)
        {
            global::System.EventHandler<Dradatia.Interfaces.Mbus.Com.DataEventArgs> dataReceived = DataReceived;
            if (dataReceived != null) _Parameters.SynchronizationContext.Post(o => dataReceived(sender, e), null);
        }

        protected void OnDataParsed(object sender, ParsedDataEventArgs e)
        {
            if (!TestState) TestState = true;

            if (_Filter != null)
            {
                // Validate telegram to see if we should display it
                if (!_Filter.Validate( e.ParsedData  )) return; // no -> return
            }

            _Parameters.Log.Debug( "1 - Posting Data {0}", e.GetHashCode());
            // Unlike the other events, DataParsed is read inside the posted lambda, so its
            // subscribers are taken when the context runs it. The three debug lines carry the
            // args' hash code so one telegram can be traced from posting to display.
            _Parameters.SynchronizationContext.Post(o => { _Parameters.Log.Debug("2 - Displaying Data {0}", e.GetHashCode()); DataParsed?.Invoke(sender, e); _Parameters.Log.Debug("3 - Data displayed {0}", e.GetHashCode()); }, null);
        }

        protected class Buffer
        {
            public long TimeWhenLastCharacterReceived = 0;

            public List<byte> Data = new List<byte>();

        }

        protected void OnReceiverStateChanging(object sender, ReceiverStateChangingEventArgs e)
        {
            var handler = ReceiverStateChanging;

            if (handler != null)
                _Parameters.SynchronizationContext.Post(o => handler(sender, e), null);
        }
        #endregion
    }
}
