/*
 * Drives a serial receiver module through a state machine that runs on its own background thread.
 * Each state object is created once in the constructor and reused. Execute returns the next state,
 * and that state's ExecutePause sets the sleep before the next step, so per-state fields such as
 * retry counts survive between visits. Received bytes arrive on the comm channel's event and are
 * buffered and tokenized. Each token goes to the current state, which drops it, treats it as a
 * configuration acknowledgement, or dissects it into a parsed packet. The inherited Enabled flag
 * decides whether the machine heads toward a connection or back to Disconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Dradatia.Interfaces.Mbus.Com;
using Dradatia.MBusParser.Engine.Extensions.Array;

namespace Dradatia.MBusParser.Engine.Receiver
{
    public class ReceiverAmber : ReceiverBase, IReceiver, ITelegramProvider, IDisposable
    {
        public const int MinDbm = -110;
        public const int MaxDbm = -65;

        private ICommChannel _CommChannel;

        #region [Properties]

        #region [Parameters]

        public CommChannelReceiverParameters Parameters
        {
            get => _Parameters;
            set => _Parameters = value;
        }

        /// <summary>
        /// Only Dispose clears this. While it is true, the state thread keeps looping even in
        /// DisconnectedState.
        /// </summary>
        private bool EnableStateHandling { get; set; } = true;

        #endregion

        #region [Constructor]

        /// <summary>
        /// The state table and a starting state are set before the thread starts, because the
        /// thread reads States at once. This first assignment has no previous state, so it raises
        /// no change event.
        /// </summary>
        public ReceiverAmber(Parser myParser, CommChannelReceiverParameters myParameters) : base(myParser, myParameters,
            Tokenizers.Amber)
        {
            States = new Dictionary<Type, IState>
            {
                { typeof(DisconnectedState), new DisconnectedState(this) },
                { typeof(ConnectingState), new ConnectingState(this) },
                { typeof(ConnectingSwitchBaudrate), new ConnectingSwitchBaudrate(this) },
                { typeof(ConnectedInitalizingState), new ConnectedInitalizingState(this) },
                { typeof(ConnectedWaitingState), new ConnectedWaitingState(this) },
                { typeof(DisconnectingState), new DisconnectingState(this) }
            };
            State = States[typeof(DisconnectedState)];

            StateHandlingThread = new Thread(DoStateHandling) { IsBackground = true };
            StateHandlingThread.Start();
        }
        #endregion

        #region [ReceiverState]

        public override ReceiverState ReceiverState => State.State;

        #endregion
        #endregion

        #region [Methods]

        #region [private Methods]
        #region [CommChannel]
        /// <summary>
        /// Rebuilds the channel only when one already exists, using the current Parameters.
        /// </summary>
        private void ResetCommChannel()
        {
            if (_CommChannel != null)
            {
                ResetCommChannel(Parameters.CommChannelParameters);
            }
        }
        private void ResetCommChannel(CommChannelParameters parameters)
        {
            DestroyCommChannel();
            CreateCommChannel(parameters);
        }
        /// <summary>
        /// Closes the channel, unhooks both events and disposes it before dropping the reference. A
        /// replaced channel therefore raises no further callbacks into this receiver.
        /// </summary>
        private void DestroyCommChannel()
        {
            if (_CommChannel != null)
            {
                if (_CommChannel.IsOpen)
                {
                    _CommChannel.Close();
                }

                _CommChannel.DataReceived -= _CommChannel_DataReceived;
                _CommChannel.DataSent -= _CommChannel_DataSent;
                _CommChannel.Dispose();
                _CommChannel = null;
            }
        }

        /// <summary>
        /// Every new channel starts at 115200 baud with logging on, whatever rate earlier baud
        /// switching left. The two wait times control how long the channel gathers characters
        /// before raising DataReceived.
        /// </summary>
        private void CreateCommChannel(CommChannelParameters parameters)
        {
            _CommChannel = CommChannelFactory.GetCommChannelInstance(parameters);
            _CommChannel.BaudRate = 115200;
            _CommChannel.DataReceived += _CommChannel_DataReceived;
            _CommChannel.DataSent += _CommChannel_DataSent;
            _CommChannel.LoggingEnabled = true;
            _CommChannel.AutoResetSendTimers = true;
            _CommChannel.MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent = 100;
            _CommChannel.MaxTimeToWaitBeforeSendingDataReceivedEvent = 500;
        }
        #endregion
        public void ClearBuffer()
        {
        }

        public void TurnOff()
        {
        }

        /// <summary>
        /// Returns false when no channel exists or opening throws. A closed channel is closed again
        /// before Open, and the result is the channel's IsOpen afterwards.
        /// </summary>
        private bool ConnectToReceiver()
        {
            try
            {
                if (_CommChannel == null)
                {
                    return false;
                }

                if (!_CommChannel.IsOpen)
                {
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
        #endregion
        #region [private methods]

        /// <summary>
        /// Builds one command frame: preamble byte, command byte, data length, the data, then an
        /// XOR checksum over all the preceding bytes. With three data bytes the frame is seven
        /// bytes long.
        /// </summary>
        private class clsMsgAmberCommand : iMessage
        {
            #region [Properties]

            private byte[] Message { get;  set; }
            public AmberCommand Command { get; private set; }
            public byte[] Data { get; private set; }
            
            #endregion
            
            #region [Methods]
            
            private bool Valid { get; set; }

            #region [Protected-Methods]
            /// <summary>
            /// XORs all bytes starting from 0. An empty sequence gives 0, and a complete frame
            /// XORed including its own checksum also gives 0.
            /// </summary>
            protected byte calcChecksum(IEnumerable<byte> bytes)
            {
                return bytes.Aggregate<byte, byte>(0, (current, b) => (byte)(current ^ b));
            }

            protected byte[] createCommandMessage(AmberCommand command, byte[] data)
            {
                var msg = new List<byte>(data.Length + 3);
                msg.Add((byte)enuAmberPreamble.CommandMode);
                msg.Add((byte)command);
                // The length field is a single byte. Every command from the factory below carries
                // three data bytes, so it holds 3.
                msg.Add((byte)data.Length);
                msg.AddRange(data);
                msg.Add(calcChecksum(msg));
                return msg.ToArray();
            }
            #endregion
            #endregion

            #region [Constructors]

            public clsMsgAmberCommand()
            {
                Message = new byte[0];
                Valid = false;
            }

            public clsMsgAmberCommand(AmberCommand command, byte[] data)
            {
                Command = command;
                Data = data;
                Message = new byte[0];
                Valid = true;
            }

            #endregion

            #region [iMessage Interface Implementation]

            bool iMessage.isValid => true;

            public byte[] ToBytes()
            {
                // Message is empty until the first call builds it. Later calls return the same
                // cached array.
                if (Message.Length == 0) Message = createCommandMessage(Command, Data);
                return Message;
            }

            /// <summary>
            /// The copy shares the Data array and builds its own frame on its first ToBytes.
            /// </summary>
            public iMessage Copy()
            {
                return new clsMsgAmberCommand(Command, Data);
            }

            #endregion
        }

        private static class clsMsgAmberCommandFactory
        {
            #region [class-wide enum declarations]

            public enum AmberCommandType
            {
                SetModeToT2Other,
                SetModeToC2T2Other,
                SetModeToC2Other,
                SetModeToT2Meter,
                SetCommandOutput,
                EnableRssi
            }

            #endregion

            /// <summary>
            /// Each configuration command uses ConfigCc1125 with three data bytes: a parameter id,
            /// the byte 0x01, and the value. Types without a case yield the parameterless command
            /// object.
            /// </summary>
            public static clsMsgAmberCommand CreateCommand(AmberCommandType myType)
            {
                switch (myType)
                {
                    case AmberCommandType.SetModeToT2Other:
                        return new clsMsgAmberCommand(AmberCommand.ConfigCc1125, new byte[]{ (byte)AmberConfigurationParameter.Mode_Preselect, 0x01, (byte)AmberModePreselect.T2Other });
                    case AmberCommandType.SetModeToC2T2Other:
                        return new clsMsgAmberCommand(AmberCommand.ConfigCc1125, new byte[]{ (byte)AmberConfigurationParameter.Mode_Preselect, 0x01, (byte)AmberModePreselect.C2T2Other });
                    case AmberCommandType.SetModeToC2Other:
                        return new clsMsgAmberCommand(AmberCommand.ConfigCc1125, new byte[]{ (byte)AmberConfigurationParameter.Mode_Preselect, 0x01, (byte)AmberModePreselect.C2Other });
                    case AmberCommandType.SetModeToT2Meter:
                        return new clsMsgAmberCommand(AmberCommand.ConfigCc1125, new byte[]{ (byte)AmberConfigurationParameter.Mode_Preselect, 0x01, (byte)AmberModePreselect.T2Meter });
                    case AmberCommandType.SetCommandOutput:
                        return new clsMsgAmberCommand(AmberCommand.ConfigCc1125, new byte[]{ (byte)AmberConfigurationParameter.UART_CMD_Out_Enable, 0x01, 0x01 });
                    case AmberCommandType.EnableRssi:
                        return new clsMsgAmberCommand(AmberCommand.ConfigCc1125, new byte[] { (byte)AmberConfigurationParameter.RSSI_Enable, 0x01, 0x01 });
                    default:
                        return new clsMsgAmberCommand();
                }
            }
        }

        #endregion

        #region [Public Methods]

        public void SaveCommLog(string strPath)
        {
            _CommChannel?.SaveCommLog(strPath);
        }

        #region [Events]
        private void _CommChannel_DataSent(object sender, DataEventArgs e)
        {
            OnDataSent(this, e);
        }

        /// <summary>
        /// Turns a file-style wildcard into an anchored regex. For example, "*.log" is escaped to
        /// "\*\.log", and the star becomes ".*", giving "^.*\.log$".
        /// </summary>
        public static string WildcardToRegex(string pattern)
        {
            return "^" + Regex.Escape(pattern).
                Replace("\\*", ".*").
                Replace("\\?", ".") + "$";
        }

        private void _CommChannel_DataReceived(object sender, DataEventArgs e)
        {
            try
            {
                // Records the arrival time and forwards the raw event before the bytes are read
                // into RxBuffer. The event subscribers therefore see the data before any token is
                // handled.
                RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();
                OnDataReceived(this, e);
                RxBuffer.Data.AddRange(_CommChannel.ReadExistingAsBytes());

                // Tokenizes a snapshot so the list can be trimmed while iterating. Each token's
                // length is removed from the front, so bytes after the last complete token stay
                // buffered for the next event.
                var data = RxBuffer.Data.ToArray();
                foreach (var token in Tokenizer.GetTokens(data, 0))
                {
                    RxBuffer.Data.RemoveRange(0, token.Data.Length);
                    State.HandleRxData(token);
                }
            }
            catch (Exception ex)
            {
                // Any failure, in tokenizing or in a state's handler, logs the event bytes and the
                // whole buffer. It then discards the buffer so one bad sequence cannot hold up
                // later data.
                Parameters.Log.Error("Error in {0}", ReceiverType);
                Parameters.Log.Error("Exception while handling received data:", ex);
                Parameters.Log.Error(e.DataHexPairs);
                Parameters.Log.Error("Dropping Buffer");
                Parameters.Log.Error(RxBuffer.Data.ToStringHex(" "));
                RxBuffer.Data.Clear();
            }
        }
        #endregion
        #endregion
        #endregion
        #region [Protected Methods]

        protected override ReceiverType ReceiverType => ReceiverType.AmberReceiver;
        #endregion

        /// <summary>
        /// Polls ReceiverState every 10 ms until it matches or maxTime is used up. With maxTime 200
        /// there are at most 20 sleeps. The result compares the last state seen with the target.
        /// </summary>
        private bool WaitForState(int maxTime, ReceiverState state)
        {
            var sleepTime = 10;
            var timeWaited = 0;
            var actState = ReceiverState;
            while (actState != state && timeWaited < maxTime)
            {
                timeWaited += sleepTime;
                Thread.Sleep(sleepTime);
                actState = ReceiverState;
            }

            return actState == state;
        }

        /// <summary>
        /// Enables the receiver and waits for ConnectedWaiting. It disables the receiver again only
        /// if it was disabled on entry, so an already running receiver is left running whatever the
        /// result.
        /// </summary>
        public bool TestReceiver(int maxTime = 200)
        {
            var wasEnabled = Enabled;
            Parameters.Log.Debug("Test: Enabling receiver");
            EnableReceiver();
            Parameters.Log.Debug("Test: Start waiting for {0} ms", maxTime);
            var result = WaitForState(maxTime, ReceiverState.ConnectedWaiting);
            Parameters.Log.Debug("Test: Wait returned {0}", result);
            if (!wasEnabled) DisableReceiver();
            return result;
        }

        #region [StateHandling]

        private Thread StateHandlingThread { get; }
        /// <summary>
        /// Setting the same instance does nothing. A change event fires only when a previous state
        /// exists and its ReceiverState differs. For example, ConnectingState to
        /// ConnectedInitalizingState passes silently because both report Connecting, while
        /// ConnectedInitalizingState to ConnectedWaitingState raises Connecting -&gt;
        /// ConnectedWaiting.
        /// </summary>
        private IState State
        {
            get => _State;
            set
            {
                if (_State == value) return;
                var oldState = _State;
                _State = value;
                if (oldState != null && oldState.State != value.State)
                {
                    var eventArgs = new ReceiverStateChangingEventArgs(oldState.State, value.State);
                    Parameters.Log.Debug("Receiverstate change: {0} -> {1}", eventArgs.OldState.ToString(), eventArgs.NewState.ToString());
                    OnReceiverStateChanging(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Body of the background thread. It resets to DisconnectedState, then repeatedly runs the
        /// current state's Execute and adopts the state it returns.
        /// </summary>
        private void DoStateHandling()
        {
            Thread.CurrentThread.Name = $"AmberReceiverThread ({Thread.CurrentThread.ManagedThreadId})";
            Parameters.Log.Debug("Thread {0}: started", Thread.CurrentThread.Name);
            State = States[typeof(DisconnectedState)];
            // After Dispose clears EnableStateHandling, the loop still runs until
            // DisconnectedState is reached. That needs Enabled to be false and a pass through
            // DisconnectingState, which destroys the channel.
            while (EnableStateHandling || State is DisconnectedState == false)
            {
                State = State.Execute();
                // The pause comes from the state just returned. A move into ConnectedWaitingState
                // is followed by its 50 ms sleep, not the previous state's pause.
                Thread.Sleep(State.ExecutePause);
            }

            Parameters.Log.Debug("Thread {0}: Exits", Thread.CurrentThread.Name);
        }

        #region [Enumerations]

        private enum enuAmberPreamble : byte
        {
            CommandMode = 0xFF
        }
        #endregion

        private Dictionary<Type, IState> States { get; }

        private ReceiverAmber.IState _State = null;

        /// <summary>
        /// Contract for every state: Execute picks the next state, State is what ReceiverState
        /// reports, ExecutePause is the sleep in milliseconds, and HandleRxData receives tokens
        /// from the data-received event thread.
        /// </summary>
        private interface IState
        {
            IState Execute();
            ReceiverState State { get; }
            int ExecutePause { get; }
            void HandleRxData(Token token);
        }

        private class DisconnectedState : IState
        {
            private ReceiverAmber Receiver { get; }
            public int ExecutePause => 400;

            public ReceiverState State { get; } = ReceiverState.Disconnected;

            public DisconnectedState(ReceiverAmber receiver)
            {
                Receiver = receiver;
            }

            /// <summary>
            /// Stays here, checking every 400 ms, until the receiver is enabled.
            /// </summary>
            public IState Execute()
            {
                if (Receiver.Enabled)
                {
                    return Receiver.States[typeof(ConnectingState)];
                }

                return this;
            }

            public void HandleRxData(Token token)
            {
                Receiver.Parameters.Log.Debug("Dropping received data while disconnected.");
                Receiver.Parameters.Log.Debug("Bytes: " + token.Data.ToStringHex(" "));
            }
        }

        private class ConnectingState : BaseState, IState
        {
            public int ExecutePause => 500;

            public ReceiverState State { get; } = ReceiverState.Connecting;

            public ConnectingState(ReceiverAmber receiver) : base(receiver)
            {
            }

            /// <summary>
            /// Tries to open the current channel and moves on to initialization once it is open.
            /// Otherwise it rebuilds the channel and stays, retrying every 500 ms. On the first
            /// pass no channel exists, so ConnectToReceiver returns false and the pass only creates
            /// one; the next pass opens it.
            /// </summary>
            public IState Execute()
            {
                if (!Receiver.Enabled) return Receiver.States[typeof(DisconnectingState)];
                if (Receiver.ConnectToReceiver()) return Receiver.States[typeof(ConnectedInitalizingState)];
                try
                {
                    Receiver.ResetCommChannel(Receiver.Parameters.CommChannelParameters);
                }
                catch (Exception ex)
                {
                    Receiver.Parameters.Log.Warn("ReceiverAmber.ResetCommChannel threw an exception: {0}", ex.Message);
                }

                return this;
            }

            public void HandleRxData(Token token)
            {
                Receiver.Parameters.Log.Debug("Dropping received data while connecting.");
                Receiver.Parameters.Log.Debug("Bytes: " + token.Data.ToStringHex(" "));
            }
        }

        private class ConnectingSwitchBaudrate : BaseState, IState
        {
            public int ExecutePause => 500;

            public ConnectingSwitchBaudrate(ReceiverAmber receiver) : base(receiver) { }

            public ReceiverState State => ReceiverState.Connecting;

            /// <summary>
            /// Toggles between 9600 and 115200 baud and returns to ConnectingState. The channel is
            /// normally still open, so the next pass goes straight back to initialization at the
            /// new rate. If ConnectingState has to rebuild the channel, CreateCommChannel sets
            /// 115200 again.
            /// </summary>
            public IState Execute()
            {
                if (!Receiver.Enabled) return Receiver.States[typeof(DisconnectingState)];

                if (Receiver._CommChannel.BaudRate == 9600)
                    Receiver._CommChannel.BaudRate = 115200;
                else
                    Receiver._CommChannel.BaudRate = 9600;

                return Receiver.States[typeof(ConnectingState)];
            }

            public void HandleRxData(Token token)
            {
                Receiver.Parameters.Log.Debug("Dropping received data while switching baudrate.");
                Receiver.Parameters.Log.Debug("Bytes: " + token.Data.ToStringHex(" "));
            }
        }

        /// <summary>
        /// Configures the module with three acknowledged commands, in the order UART command
        /// output, RSSI enable, then mode preselect C2T2Other, which differs from the enum's
        /// declaration order. Each command is resent until acknowledged. Too many unanswered sends
        /// hand over to a baud-rate switch.
        /// </summary>
        private class ConnectedInitalizingState : BaseState, IState
        {
            #region [Class local enum declarations]

            private enum ReceiverSubState
            {
                ConfigStep3ModePreselect,
                ConfigStep1UartCmdOutEnable,
                ConfigStep2RssiEnable
            }
            #endregion
            public int ExecutePause => 100;

            public override string ToString()
            {
                return $"{SubState}, Ack: {SignalAck}, Retries: {Retries}";
            }

            #region [Properties]

            /// <summary>
            /// Counts sends for the current step. It is reset on each acknowledgement and when
            /// handing over to the baud-rate switch.
            /// </summary>
            private int Retries = 0;

            #region [SubState]

            private ReceiverSubState _SubState = ReceiverSubState.ConfigStep1UartCmdOutEnable;
            private ReceiverSubState SubState
            {
                get
                {
                    // The lock on the state object guards SubState against concurrent reads and
                    // writes from other threads.
                    lock (this)
                    {
                        return _SubState;
                    }
                }
                set
                {
                    if (value != SubState)
                    {
                        lock (this)
                        {
                            _SubState = value;
                        }
                    }
                }
            }

            #endregion

            #region [Flags]

            /// <summary>
            /// Set by HandleRxData on the channel's event thread and consumed by Execute on the
            /// state thread.
            /// </summary>
            private bool SignalAck { get; set; } = false;
            #endregion

            #region [Constructors]
            public ConnectedInitalizingState(ReceiverAmber receiver) : base(receiver)
            {
                SubState = ReceiverSubState.ConfigStep1UartCmdOutEnable;
            }
            #endregion

            #endregion

            #region [Methods]

            #region [SendCommand]

            private void SendCommand(clsMsgAmberCommandFactory.AmberCommandType myCommand)
            {
                Receiver._CommChannel.Write(clsMsgAmberCommandFactory.CreateCommand(myCommand));
                // The timestamp drives the resend timer in Execute.
                LastCommandSentTicks = TickCounter.GetTicks();
            }

            #endregion
            public ReceiverState State { get; } = ReceiverState.Connecting;

            private long LastCommandSentTicks { get; set; }

            public IState Execute()
            {
                if (!Receiver.Enabled) return Receiver.States[typeof(DisconnectingState)];
                Application.DoEvents();

                if (SignalAck)
                {
                    SignalAck = false;
                    Retries = 0;
                    switch (SubState)
                    {
                        case ReceiverSubState.ConfigStep1UartCmdOutEnable:
                            SubState = ReceiverSubState.ConfigStep2RssiEnable;
                            break;
                        case ReceiverSubState.ConfigStep2RssiEnable:
                            SubState = ReceiverSubState.ConfigStep3ModePreselect;
                            break;
                        // After the third step, SubState goes back to step 1, so the next visit to
                        // this reused state starts the sequence over.
                        case ReceiverSubState.ConfigStep3ModePreselect:
                            SubState = ReceiverSubState.ConfigStep1UartCmdOutEnable;
                            return Receiver.States[typeof(ConnectedWaitingState)];
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    // Sends raise Retries to 1, 2, 3 and 4 without an acknowledgement. The next
                    // Execute, about 100 ms after the fourth send, sees 4 > 3 and switches baud
                    // rate without waiting another resend interval.
                    if (Retries > 3)
                    {
                        Retries = 0;
                        return Receiver.States[typeof(ConnectingSwitchBaudrate) ];
                    }
                    // While LastCommandSentTicks is still 0, the first pass sends at once. After
                    // that, a command is repeated only when the counter is more than 500 past the
                    // last send; the value carries over between visits.
                    if (TickCounter.GetTicks() - 500 > LastCommandSentTicks)
                    {
                        Retries++;
                        switch (SubState)
                        {
                            case ReceiverSubState.ConfigStep1UartCmdOutEnable:
                                SendCommand(clsMsgAmberCommandFactory.AmberCommandType.SetCommandOutput);
                                break;
                            case ReceiverSubState.ConfigStep2RssiEnable:
                                SendCommand(clsMsgAmberCommandFactory.AmberCommandType.EnableRssi);
                                break;
                            case ReceiverSubState.ConfigStep3ModePreselect:
                                SendCommand(clsMsgAmberCommandFactory.AmberCommandType.SetModeToC2T2Other);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }

                return this;
            }

            public void HandleRxData(Token token)
            {
                // Only valid five-byte tokens are checked for an acknowledgement. Valid five-byte
                // tokens that are not one are ignored silently; every other token is logged and
                // dropped.
                if (token.isValid && token.Data.Length == 5)
                {
                    if (TokenIsCommandAck(token)) SignalAck = true;
                }
                else
                    Receiver.Parameters.Log.Debug("Dropping Tokens during intialization: {0}",
                        token.Data.ToStringHex("-"));
            }

            private bool TokenIsCommandAck(Token token)
            {
                // Compares the token byte for byte with a fixed five-byte sequence. The length
                // check in HandleRxData keeps other sizes from reaching this comparison.
                return new ByteArrayComparer().Equals(token.Data,
                    new byte[] { 0xFF, 0x89, 0x01, 0x00, 0x77 });
            }

        #endregion
        }

        private class ConnectedWaitingState : BaseState, IState
        {
            public int ExecutePause => 50;

            public ReceiverState State { get; } = ReceiverState.ConnectedWaiting;
          
            public ConnectedWaitingState(ReceiverAmber receiver) : base(receiver)
            { }

            /// <summary>
            /// Every 50 ms it confirms the receiver is still enabled and the channel is open. A
            /// channel that no longer opens sends the machine back to ConnectingState.
            /// </summary>
            public IState Execute()
            {
                if (!Receiver.Enabled) 
                {
                    return Receiver.States[typeof(DisconnectingState)];
                }
                else if (!Receiver.ConnectToReceiver())
                {
                    return Receiver.States[typeof(ConnectingState)];
                }

                Application.DoEvents();
                return this;
            }

            /// <summary>
            /// Valid tokens are dissected by the parser's Amber dissector and raised as parsed
            /// data. Exceptions are logged with the offending bytes and not rethrown, so the token
            /// loop in the data handler goes on with the next token.
            /// </summary>
            public void HandleRxData(Token token)
            {
                try
                {
                    if (token.isValid)
                    {
                        var packet = Receiver._myParser.AmberDissector.Dissect(token.Data);
                        Receiver.OnDataParsed(this, new ParsedDataEventArgs(packet));
                    }
                    else
                        Receiver.Parameters.Log.Debug("Dropped invalid Token: {0}", token.Data.ToStringHex("-"));
                }
                catch (Exception ex)
                {
                    Receiver.Parameters.Log.Error("Error during Parsing.", ex);
                    Receiver.Parameters.Log.Error("The following bytes caused the error:");
                    Receiver.Parameters.Log.Error(token.Data.ToStringHex(" "));
                }
            }
        }

        private class DisconnectingState : BaseState, IState
        {
            public int ExecutePause => 300;

            public ReceiverState State { get; } = ReceiverState.Disconnecting;

            public DisconnectingState(ReceiverAmber receiver) : base(receiver)
            {
            }

            /// <summary>
            /// If the receiver was re-enabled meanwhile, it goes straight to ConnectingState and
            /// keeps the existing channel. Otherwise it destroys the channel before reporting
            /// Disconnected.
            /// </summary>
            public IState Execute()
            {
                if (Receiver.Enabled)
                {
                    return Receiver.States[typeof(ConnectingState)];
                }
                else
                {
                    Receiver.DestroyCommChannel();
                    return Receiver.States[typeof(DisconnectedState)];
                }
            }

            public void HandleRxData(Token token)
            {
                Receiver.Parameters.Log.Debug("Dropping received data while disconnecting.");
                Receiver.Parameters.Log.Debug("Bytes: " + token.Data.ToStringHex(" "));
            }
        }

        /// <summary>
        /// Gives each connected-path state a reference to its owning receiver, for reaching
        /// Enabled, the channel and the log.
        /// </summary>
        private abstract class BaseState
        {
            protected ReceiverAmber Receiver { get; }
            protected BaseState(ReceiverAmber receiver)
            {
                Receiver = receiver;
            }
        }

        /// <summary>
        /// Disables the receiver first so the state loop can make its way to DisconnectedState. It
        /// then stops the loop and waits up to 2000 ms for the thread; Join returns either way.
        /// </summary>
        public void Dispose()
        {
            #region [Disable Receiver]

            if (Enabled) DisableReceiver();

            #endregion
            #region [Destroy State-handling thread]

            EnableStateHandling = false;
            StateHandlingThread.Join(2000);
            #endregion
        }

        #endregion
    }
}
