/*
 * Drives one wireless M-Bus receiver module. A background thread runs a Disconnected, Connecting,
 * ConnectedWaiting, Disconnecting loop every 10 ms; it creates and opens the comm channel, then
 * sends a four-step configuration sequence. The channel's DataReceived handler appends bytes to
 * RxBuffer and splits them into tokens. While Connecting it treats a one-byte token as the
 * acknowledgement that ends each step; once ConnectedWaiting it dissects valid tokens into parsed
 * telegrams. Enabled, set through EnableReceiver, DisableReceiver or TestReceiver, moves the loop
 * between connecting and disconnecting, and Dispose stops the thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Dradatia.Interfaces.Mbus.Com;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Extensions.Array;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Dradatia.MBusParser.Engine.Receiver
{
    public class ReceiverEngelmann : ReceiverBase, IReceiver, ITelegramProvider, IDisposable
    {
        #region Protected Fields

        /// <summary>
        /// Configuration progress. ConfigureReceiver sets a step value before each command, and the
        /// receive handler overwrites it with ConfigAck when a one-byte reply arrives, which is how
        /// SendCommand sees the reply.
        /// </summary>
        private ReceiverSubStateEnum _ReceiverSubState = ReceiverSubStateEnum.None;

        #endregion Protected Fields

        #region Private Properties

        private ICommChannel CommChannel { get; set; }
        
        private ReceiverSubStateEnum ReceiverSubState
        {
            get
            {
                lock (this)
                {
                    return _ReceiverSubState;
                }
            }
            set
            {
                // The equality check happens before the lock, so assigning the current value
                // neither locks nor logs.
                if (value == ReceiverSubState) return; // Value not changed

                lock (this)
                {
                    this.Parameters.Log.Debug("ReceiverSubState change: {0} -> {1}", _ReceiverSubState.ToString(), value.ToString());
                    _ReceiverSubState = value;
                }
            }
        }
        public CommChannelReceiverParameters Parameters { get => _Parameters; set => _Parameters = value; }
        /// <summary>
        /// Cleared only by Dispose. Even then the loop keeps running until the state has also
        /// reached Disconnected.
        /// </summary>
        private bool StateHandlingEnabled { get; set; } = true;
        private Thread StateHandlingThread { get; } = null;
        #endregion Private Properties
        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiverEngelmann"/> class.
        /// </summary>
        /// <param name="myParser">The parser.</param>
        /// <param name="myParameters">The receiver parameters.</param>
        public ReceiverEngelmann(Parser myParser, CommChannelReceiverParameters myParameters) : base(myParser, myParameters, Tokenizers.Engelmann)
        {
            // Because the thread starts in the constructor, the state loop runs from creation and
            // idles in Disconnected until Enabled is set. As a background thread it does not keep
            // the process alive.
            StateHandlingThread = new Thread(DoStateHandling);
            StateHandlingThread.IsBackground = true;
            StateHandlingThread.Start();
        }

        private void ResetCommChannel()
        {
            if (this.CommChannel != null)
            {
                ResetCommChannel(Parameters.CommChannelParameters);
            }
        }

        /// <summary>
        /// Tearing down before creating means handlers are detached from the old channel and
        /// attached once to the new one.
        /// </summary>
        private void ResetCommChannel(CommChannelParameters parameters)
        {
            DestroyCommChannel();
            CreateCommChannel(parameters);
        }

        /// <summary>
        /// Handlers are detached before Dispose so that a disposed channel can no longer call into
        /// this receiver.
        /// </summary>
        private void DestroyCommChannel()
        {
            if (CommChannel != null)
            {
                if (this.CommChannel.IsOpen)
                {
                    this.CommChannel.Close();
                }

                this.CommChannel.DataReceived -= CommChannel_DataReceived;
                this.CommChannel.DataSent -= CommChannel_DataSent;
                this.CommChannel.Dispose();
                this.CommChannel = null;
            }
        }

        private void CreateCommChannel(CommChannelParameters parameters)
        {
            this.CommChannel = CommChannelFactory.GetCommChannelInstance(parameters);
            // The baud rate is fixed at 19200 and assigned after the factory builds the channel,
            // so it replaces whatever the factory set.
            this.CommChannel.BaudRate = 19200;
            this.CommChannel.DataReceived += new EventHandler<DataEventArgs>(CommChannel_DataReceived);
            this.CommChannel.DataSent += new EventHandler<DataEventArgs>(CommChannel_DataSent);
            this.CommChannel.LoggingEnabled = true;
            this.CommChannel.AutoResetSendTimers = true;
            // These two waits, 10 and 50, control when the channel raises DataReceived. The
            // receive handler tolerates split telegrams because bytes not taken by a token stay in
            // RxBuffer for the next event.
            this.CommChannel.MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent = 10;
            this.CommChannel.MaxTimeToWaitBeforeSendingDataReceivedEvent = 50;
        }

        public void ClearBuffer()
        {
        }

        public void TurnOff()
        {
        }

        #region External State Handling
        /// <summary>
        /// Returns false when no channel exists yet, which makes the caller create one. An
        /// exception from Close or Open also returns false, so the state loop simply retries on its
        /// next pass.
        /// </summary>
        private bool ConnectToReceiver()
        {
            try
            {

                if(CommChannel == null)
                {
                    return false;
                }

                if (!CommChannel.IsOpen)
                {
                    CommChannel.Close();
                    CommChannel.Open();
                }

                return this.CommChannel.IsOpen;

            }
            catch
            {
                return false;
            }
        }

        private void DoStateHandling()
        {
            // The managed thread id is added to the name so log lines from several receivers can
            // be told apart.
            Thread.CurrentThread.Name = string.Format("EngelmannReceiverThread ({0})", Thread.CurrentThread.ManagedThreadId);
            Parameters.Log.Debug("Thread {0}: started", Thread.CurrentThread.Name);
                // The loop ends only when StateHandlingEnabled is false and the state is
                // Disconnected. After Dispose disables the receiver, the loop first walks from
                // ConnectedWaiting to Disconnecting, which destroys the channel, then to
                // Disconnected, one 10 ms pass each, and only then exits.
                while (this.StateHandlingEnabled || this.ReceiverState != ReceiverState.Disconnected)
                {
                    switch (this.ReceiverState)
                    {
                        case ReceiverState.Disconnected:
                            if (this.Enabled)
                            {
                                this.ReceiverState = ReceiverState.Connecting;
                            }
                            break;

                        case ReceiverState.Connecting:
                            if (this.Enabled)
                            {
                                // On the first pass CommChannel is still null, so this branch
                                // creates the channel and the next pass, about 10 ms later, opens
                                // it.
                                if (!ConnectToReceiver()) // not connected?
                                {
                                    try
                                    {
                                        // Failures are swallowed; the state stays Connecting and
                                        // the next pass tries again.
                                        ResetCommChannel(Parameters.CommChannelParameters);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else // connected to commchannel
                                {
                                    try
                                    {
                                        // On success ConfigureReceiver itself moves the state to
                                        // ConnectedWaiting. If Enabled drops mid-sequence it
                                        // returns early with the state still Connecting, and the
                                        // next pass turns it into Disconnecting.
                                        ConfigureReceiver();
                                    }
                                    catch (Exception configEx)
                                    {
                                        Parameters.Log.Error("Exception while configuring receiver:", configEx);
                                        ReceiverSubState = ReceiverSubStateEnum.None;
                                        try
                                        {
                                            ResetCommChannel(Parameters.CommChannelParameters);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                this.ReceiverState = ReceiverState.Disconnecting;
                            }
                            break;

                        case ReceiverState.ConnectedWaiting:

                            // The state becomes Disconnecting, but the channel check below still
                            // runs on this pass; the Disconnecting case acts on the next pass.
                            if (!this.Enabled)
                            {
                                this.ReceiverState = ReceiverState.Disconnecting;
                           }

                            // A channel that closed while waiting for telegrams is reopened or
                            // rebuilt without leaving ConnectedWaiting or configuring the module
                            // again.
                            if (!ConnectToReceiver()) // not connected?
                            {
                                try
                                {
                                    ResetCommChannel(Parameters.CommChannelParameters);
                                }
                                catch
                                {
                                }
                            }

                            Application.DoEvents(); // To Force Output buffer to release.
                            break;

                        case ReceiverState.Disconnecting:
                            // Re-enabling during a disconnect goes straight back to Connecting and
                            // keeps the existing channel.
                            if (this.Enabled)
                            {
                                this.ReceiverState = ReceiverState.Connecting;
                            }
                            else
                            {
                                // This is the only shown place that sets CommChannel back to null,
                                // so a later Connecting pass rebuilds it from the parameters.
                                DestroyCommChannel();
                                this.ReceiverState = ReceiverState.Disconnected;
                            }

                            break;
                    }

                Thread.Sleep(10);
            }
           Parameters.Log.Debug("Thread {0}: Exits", Thread.CurrentThread.Name);
        }


        #endregion External State Handling
        #region InternalStateHandling
        /// <summary>
        /// Writes the command, then checks the substate up to 50 times 10 ms apart, about 500 ms
        /// plus DoEvents time. If the expected substate has not appeared by then, the command is
        /// written again. This repeats until the substate appears or Enabled is cleared. With the
        /// default ConfigAck, the wait ends on the receive handler's one-byte reply.
        /// </summary>
        private void SendCommand(MsgEngelmannCommandFactory.EngelmannCommandTypeEnum myCommand, ReceiverSubStateEnum expectedSubState = ReceiverSubStateEnum.ConfigAck)
        {
            do
            {
                this.CommChannel.Write(MsgEngelmannCommandFactory.CreateCommand(myCommand));

                int RetryCount = 0;
                int MaxRetry = 50;

                while ((this.ReceiverSubState != expectedSubState) && (RetryCount < MaxRetry))
                {
                    RetryCount++;
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            while ((this.ReceiverSubState != expectedSubState) && Enabled);
        }
        /// <summary>
        /// Each step sets its own substate before sending, so only a fresh ConfigAck from the
        /// receive handler can end that step's SendCommand. A ConfigAck left over from the previous
        /// step would otherwise end the wait at once.
        /// </summary>
        private void ConfigureReceiver()
        {
            ReceiverSubState = ReceiverSubStateEnum.ConfigStep1EnterCommandMode;
            SendCommand(MsgEngelmannCommandFactory.EngelmannCommandTypeEnum.EnterCommandMode);

            if (!Enabled) return;

            ReceiverSubState = ReceiverSubStateEnum.ConfigStep2EnterParameterMode;
            SendCommand(MsgEngelmannCommandFactory.EngelmannCommandTypeEnum.CommandMemoryConfiguration);

            if (!Enabled) return;

            ReceiverSubState = ReceiverSubStateEnum.ConfigStep3QuitParameterMode;
            // All memory parameters and the exit marker go out as one message; CreateCommand holds
            // the bytes.
            SendCommand(MsgEngelmannCommandFactory.EngelmannCommandTypeEnum.ParameterMemoryConfigurationSetStartStopNoDecryptEnableRssiLedsRxTxDisableSleepMbusModeT1QuitMemoryConfiguration);

            if (!Enabled) return;

            ReceiverSubState = ReceiverSubStateEnum.ConfigStep4QuitCommandMode;
            // The expected substate is the one just set, so the wait ends at its first check and
            // the exit command is written once, without waiting for a reply.
            SendCommand(MsgEngelmannCommandFactory.EngelmannCommandTypeEnum.ExitCommandMode, ReceiverSubStateEnum.ConfigStep4QuitCommandMode);

            // The reset comes before the Enabled check, so even an aborted final step leaves the
            // substate at None.
            ReceiverSubState = ReceiverSubStateEnum.None;

            if (!Enabled) return;


            // Reached only when all four steps completed while Enabled stayed true.
            this.ReceiverState = ReceiverState.ConnectedWaiting;
        }
        #endregion InternalStateHandling

        #region Public Methods
        public void SaveCommLog(string strPath)
        {
            this.CommChannel?.SaveCommLog(strPath);
        }
        #endregion Public Methods
        #region Private Methods
        private void CommChannel_DataSent(object sender, DataEventArgs e)
        {
            OnDataSent(this, e);
        }

        /// <summary>
        /// Escapes the pattern, turns the escaped wildcards back into regex and anchors both ends.
        /// For example, "a*.b?" escapes to a\*\.b\? and becomes ^a.*\.b.$, so * matches any run, ?
        /// matches one character, and everything else matches literally.
        /// </summary>
        public static string WildcardToRegex(string pattern)
        {
            return "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        }

        private void CommChannel_DataReceived(object sender, DataEventArgs e)
        {
            try
            {
                // The arrival time is stamped before any processing, so it is set even when the
                // rest of the handler throws.
                RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();
                OnDataReceived(this, e);

                // The snapshot below is tokenized from offset 0, and each returned token's length
                // is cut from the front of the list, so the tokens are treated as consecutive from
                // the buffer start. Bytes after the last token stay for the next event.
                RxBuffer.Data.AddRange(CommChannel.ReadExistingAsBytes());
                {
                    var tempArray = RxBuffer.Data.ToArray();

                    foreach (Token myToken in Tokenizer.GetTokens(tempArray, 0))
                    {
                        // Invalid tokens are removed as well, so unusable bytes are consumed along
                        // with telegrams.
                        RxBuffer.Data.RemoveRange(0, myToken.Data.Length);

                        if (myToken.isValid)
                        {
                            try
                            {
                                // During configuration, any valid one-byte token counts as the
                                // acknowledgement. Other valid tokens that arrive while not
                                // ConnectedWaiting are dropped without dissecting.
                                if (ReceiverState == ReceiverState.Connecting && myToken.Data.Length == 1)
                                    ReceiverSubState = ReceiverSubStateEnum.ConfigAck;
                                else if (ReceiverState == ReceiverState.ConnectedWaiting)
                                {
                                    // The dissected node goes to OnDataParsed, which applies the
                                    // filter and posts DataParsed to the context.
                                    Node myNode = this._myParser.EngelmannDissector.Dissect(myToken.Data);
                                    // Send Event Notification
                                    OnDataParsed(this, new ParsedDataEventArgs(myNode));
                                }
                            }
                            catch (Exception parseException)
                            {
                                // A parse failure affects only this token; its bytes are already
                                // removed and the loop continues with the next token.
                                Parameters.Log.Error("Error during Parsing.", parseException);
                                Parameters.Log.Error("The following bytes caused the error:");
                                Parameters.Log.Error(myToken.Data.ToStringHex(" "));
                            }
                        }
                        else
                        {
                            Parameters.Log.Debug("Dropped invalid Token: {0}", myToken.Data.ToStringHex("-"));
                        }
                    }
                }
            }
            catch (Exception myEx)
            {
                Parameters.Log.Error("Error in {0}", this.ReceiverType);
                Parameters.Log.Error("Exception while handling received data:", myEx);
                Parameters.Log.Error(e.DataHexPairs);
                Parameters.Log.Error("Dropping Buffer");
                Parameters.Log.Error(RxBuffer.Data.ToStringHex(" "));
                // An error outside the per-token handler, for example while reading the channel,
                // discards every buffered byte so the next event starts on an empty buffer.
                RxBuffer.Data.Clear();
            }
        }
        #region InternalObjects

        #region Private Enums
        /// <summary>
        /// None and ConfigAck are set by the handlers; the four step values are set in order by
        /// ConfigureReceiver.
        /// </summary>
        private enum ReceiverSubStateEnum
        {
            None,
            ConfigAck,
            ConfigStep1EnterCommandMode,
            ConfigStep2EnterParameterMode,
            ConfigStep3QuitParameterMode,
            ConfigStep4QuitCommandMode

        }        public enum EngelmannRssiModeEnum : byte
        {
            Disabled = 0x00,
            Enabled = 0x01,
        }

        public enum EngelmannSleepModeEnum : byte
        {
            DisableSleep = 0x00,
            EnabledSleep = 0x01
        }

        public enum EngelmannLedControlEnum : byte
        {
            Disabled = 0x00,
            Enabled = 0x01,
        }

        enum EngelmannMbusModeEnum : byte
        {
            S = 0x00,
            T1 = 0x01,
            T2 = 0x02,
            Reserved = 0x03,
            R = 0x04,
        }

        /// <summary>
        /// Register addresses, each sent as the first byte of an address/value pair in the memory
        /// configuration message.
        /// </summary>
        enum EngelmannMemoryAdressEnum : byte
        {
            RF_CHANNEL = 0x00,
            RF_POWER = 0x01,

            MBUS_MODE = 0x03,
            SLEEP_MODE = 0x04,
            RSSI_MODE = 0x05,

            PREAMBLE_LENGTH = 0x0A,
            TIMEOUT = 0x10,

            NETWORK_ROLE = 0x21,

            MAILBOX = 0x16,

            M_ID1 = 0x19,
            M_ID2 = 0x1A,

            U_ID1 = 0x1B,
            U_ID2 = 0x1C,
            U_ID3 = 0x1D,
            U_ID4 = 0x1E,
            VER = 0x1F,
            DEV = 0x20,

            UART_BAUD_RATE = 0x30,
            UART_FLOW_CTRL = 0x35,


            DATA_INTERFACE = 0x36,
            FREQ_CAL = 0x39,
            LED_CONTROL = 0x3A,
            CONTROL_FIELD = 0x3B,
            RX_TIMEOUT = 0x3C,
            INSTALL_MODE = 0x3D,
            ENCRYPT_FLAG = 0x3E,
            DECRYPT_FLAG = 0x3F,

            DEFAULT_KEY_BYTE_0 = 0x40,
            DEFAULT_KEY_BYTE_1 = 0x41,
            DEFAULT_KEY_BYTE_2 = 0x42,
            DEFAULT_KEY_BYTE_3 = 0x43,
            DEFAULT_KEY_BYTE_4 = 0x44,
            DEFAULT_KEY_BYTE_5 = 0x45,
            DEFAULT_KEY_BYTE_6 = 0x46,
            DEFAULT_KEY_BYTE_7 = 0x47,
            DEFAULT_KEY_BYTE_8 = 0x48,
            DEFAULT_KEY_BYTE_9 = 0x49,
            DEFAULT_KEY_BYTE_A = 0x4A,
            DEFAULT_KEY_BYTE_B = 0x4B,
            DEFAULT_KEY_BYTE_C = 0x4C,
            DEFAULT_KEY_BYTE_D = 0x4D,
            DEFAULT_KEY_BYTE_E = 0x4E,
            DEFAULT_KEY_BYTE_F = 0x4F,

            INIT_VECTOR_BYTE_0 = 0x50,
            INIT_VECTOR_BYTE_1 = 0x51,
            INIT_VECTOR_BYTE_2 = 0x52,
            INIT_VECTOR_BYTE_3 = 0x53,
            INIT_VECTOR_BYTE_4 = 0x54,
            INIT_VECTOR_BYTE_5 = 0x55,
            INIT_VECTOR_BYTE_6 = 0x56,
            INIT_VECTOR_BYTE_7 = 0x57,
            INIT_VECTOR_BYTE_8 = 0x58,
            INIT_VECTOR_BYTE_9 = 0x59,
            INIT_VECTOR_BYTE_A = 0x5A,
            INIT_VECTOR_BYTE_B = 0x5B,
            INIT_VECTOR_BYTE_C = 0x5C,
            INIT_VECTOR_BYTE_D = 0x5D,
            INIT_VECTOR_BYTE_E = 0x5E,
            INIT_VECTOR_BYTE_F = 0x5F,

            PART_NUMBER_BYTE_0 = 0x60,
            PART_NUMBER_BYTE_1 = 0x61,
            PART_NUMBER_BYTE_2 = 0x62,
            PART_NUMBER_BYTE_3 = 0x63,
            PART_NUMBER_BYTE_4 = 0x64,
            PART_NUMBER_BYTE_5 = 0x65,
            PART_NUMBER_BYTE_6 = 0x66,
            PART_NUMBER_BYTE_7 = 0x67,
            PART_NUMBER_BYTE_8 = 0x68,
            PART_NUMBER_BYTE_9 = 0x69,
            PART_NUMBER_BYTE_A = 0x6A,
            PART_NUMBER_BYTE_B = 0x6B,

            HW_REV_NO_BYTE_0 = 0x6D,
            HW_REV_NO_BYTE_1 = 0x6E,
            HW_REV_NO_BYTE_2 = 0x6F,
            HW_REV_NO_BYTE_3 = 0x70,
            HW_REV_NO_BYTE_4 = 0x71,
            HW_REV_NO_BYTE_5 = 0x72,

            FW_REV_NO_BYTE_0 = 0x74,
            FW_REV_NO_BYTE_1 = 0x75,
            FW_REV_NO_BYTE_2 = 0x76,
            FW_REV_NO_BYTE_3 = 0x77,

            SERIAL_NUMBER_BYTE_0 = 0xC0,
            SERIAL_NUMBER_BYTE_1 = 0xC1,
            SERIAL_NUMBER_BYTE_2 = 0xC2,
            SERIAL_NUMBER_BYTE_3 = 0xC3,
            SERIAL_NUMBER_BYTE_4 = 0xC4,
            SERIAL_NUMBER_BYTE_5 = 0xC5,
            SERIAL_NUMBER_BYTE_6 = 0xC6,
            SERIAL_NUMBER_BYTE_7 = 0xC7,

            EXIT_FROM_MEMORY_CONFIGURATION = 0xFF
        }
        /// <summary>
        /// Single command bytes, sent by MsgEngelmannCommand.
        /// </summary>
        private enum EngelmannCommandByteEnum : byte
        {
            Enter_Command = 0x00,
            Channel = 0x43,
            C_Field = 0x46,
            M_Bus_Mode = 0x47,
            Memory_Configuration = 0x4D,
            Output_Power = 0x50,
            Quality_Indicator = 0x51,
            Signal_Strength = 0x53,
            Destination_Address = 0x54,
            Exit_Command = 0x58,
            Sleep_Mode = 0x5A,
            Test_Mode_0 = 0x30,
            Test_Mode_1 = 0x31,
            Test_Mode_2 = 0x32,
            Test_Mode_3 = 0x33,
        }

        /// <summary>
        /// Add_Start_Stop_And_Crc is Add_Start_Stop_Byte | Add_Crc, that is 0x04 | 0x08 = 0x0C.
        /// </summary>
        public enum EngelmannDataInterfaceEnum : byte
        {
            Mbus_Packet_With_Id_And_Address = 0x00,
            Application_Data_Only = 0x01,
            Reserved = 0x02,
            Application_Data_Only_With_Ack = 0x03,
            Add_Start_Stop_Byte = 0x04,
            Add_Crc = 0x08,
            Add_Start_Stop_And_Crc = 0x0C,
        }
        #endregion Private Enums

        #region Private Classes
        /// <summary>
        /// A message of exactly one byte, the command value, always reported valid.
        /// </summary>
        private class MsgEngelmannCommand : iMessage
        {
            private EngelmannCommandByteEnum CommandByte { get; }

            public MsgEngelmannCommand(EngelmannCommandByteEnum cbyte)
            {
                CommandByte = cbyte;
            }

            bool iMessage.isValid
            {
                get
                {
                    return true;
                }
            }
            byte[] iMessage.ToBytes()
            {
                return new byte[] {(byte) CommandByte};
            }

            iMessage iMessage.Copy()
            {
                return new MsgEngelmannCommand(CommandByte);
            }
        }

        /// <summary>
        /// Sends the given bytes unchanged; Copy passes the same array reference to the new
        /// instance, so both share it.
        /// </summary>
        private class MsgEngelmannParameter : iMessage
        {
            private byte[] ParameterBytes { get; }

            public MsgEngelmannParameter(byte[] pbytes)
            {
                ParameterBytes = pbytes;
            }

            bool iMessage.isValid
            {
                get
                {
                    return true;
                }
            }
            byte[] iMessage.ToBytes()
            {
                return ParameterBytes;
            }

            iMessage iMessage.Copy()
            {
                return new MsgEngelmannParameter(ParameterBytes);
            }
        }
        #endregion Private Classes

        #region Static
        /// <summary>
        /// Factory Class to create new Messages
        /// </summary>
        private static class MsgEngelmannCommandFactory
        {
            public enum EngelmannCommandTypeEnum
            {
                EnterCommandMode,
                CommandMemoryConfiguration,
                ParameterMemoryConfigurationSetStartStopNoDecryptEnableRssiLedsRxTxDisableSleepMbusModeT1QuitMemoryConfiguration,
                CommandMbusMode,
                ParameterMbusMode,
                ExitCommandMode,
            }

            /// <summary>
            /// Maps each command type to a message and throws ArgumentException for any value
            /// without a case.
            /// </summary>
            public static iMessage CreateCommand(EngelmannCommandTypeEnum myType)
            {
                switch (myType)
                {
                    case EngelmannCommandTypeEnum.EnterCommandMode:
                        return new MsgEngelmannCommand(EngelmannCommandByteEnum.Enter_Command);
                    case EngelmannCommandTypeEnum.CommandMemoryConfiguration:
                        return new MsgEngelmannCommand(EngelmannCommandByteEnum.Memory_Configuration);
                    case EngelmannCommandTypeEnum.ParameterMemoryConfigurationSetStartStopNoDecryptEnableRssiLedsRxTxDisableSleepMbusModeT1QuitMemoryConfiguration:
                        // 13 bytes: six address/value pairs (data interface with start/stop byte,
                        // decrypt flag 0, RSSI on, LEDs on, sleep off, M-Bus mode T1) followed by
                        // the 0xFF exit marker.
                        return new MsgEngelmannParameter(new byte[] {
                            (byte)EngelmannMemoryAdressEnum.DATA_INTERFACE, (byte)EngelmannDataInterfaceEnum.Add_Start_Stop_Byte,
                            (byte)EngelmannMemoryAdressEnum.DECRYPT_FLAG, 0x00,
                            (byte)EngelmannMemoryAdressEnum.RSSI_MODE, (byte)EngelmannRssiModeEnum.Enabled,
                            (byte)EngelmannMemoryAdressEnum.LED_CONTROL, (byte)EngelmannLedControlEnum.Enabled,
                            (byte)EngelmannMemoryAdressEnum.SLEEP_MODE, (byte)EngelmannSleepModeEnum.DisableSleep,
                            (byte)EngelmannMemoryAdressEnum.MBUS_MODE, (byte)EngelmannMbusModeEnum.T1,
                            (byte)EngelmannMemoryAdressEnum.EXIT_FROM_MEMORY_CONFIGURATION});
                    case EngelmannCommandTypeEnum.CommandMbusMode:
                        return new MsgEngelmannCommand(EngelmannCommandByteEnum.M_Bus_Mode);
                    case EngelmannCommandTypeEnum.ParameterMbusMode:
                        return new MsgEngelmannParameter(new byte[] { (byte)EngelmannMbusModeEnum.T1});
                    case EngelmannCommandTypeEnum.ExitCommandMode:
                        return new MsgEngelmannCommand(EngelmannCommandByteEnum.Exit_Command);
                    default:
                        throw new ArgumentException("MsgEngelmannCommandFactory.createMessage cannot create command for '" + myType.ToString() + "'", "myType");
                }
            }

        }

        #endregion Static
        #endregion InternalObjects

        /// <summary>
        /// Identifies this receiver in log output, such as the error lines in
        /// CommChannel_DataReceived.
        /// </summary>
        protected override ReceiverType ReceiverType => ReceiverType.EngelmannReceiver;
        #region Protected Methods
        /// <summary>
        /// Waits for the first response to arrive
        /// </summary>
        /// <param name="maxWaitTime">Length of the timeout in ms.</param>
        /// <returns></returns>
        private bool WaitForTestState(int maxWaitTime)
        {
            // Polls in 10 ms slots. With maxWaitTime 200 there are at most 20 sleeps before
            // returning false, and it returns true as soon as TestState is true.
            var slotTime = 10;
            var currentTime = 0;
            var test = TestState;


            while (!test && (currentTime < maxWaitTime))
            {
                currentTime += slotTime;
                Thread.Sleep(slotTime);
                test = TestState;
            }
            return test;
        }
        #endregion Protected Methods


        #region Public Methods

        public const int MaxDbm = -30;
        public const int MinDbm = -98;

        /// <summary>
        /// Tests the receiver
        /// by calling WaitForTestState
        /// </summary>
        /// <param name="maxTime">The maximum time to wait for testcommand.</param>
        /// <returns></returns>
        public bool TestReceiver(int maxTime = 200)
        {
            // Enabling lets the state loop connect and configure. A true result means at least one
            // telegram has been parsed since creation, counted before filtering. Enabled is
            // restored only when it was previously false.
            var localExternalRunningState = Enabled;
            this.EnableReceiver();
            var returncode = WaitForTestState(maxTime);
            if (!localExternalRunningState) DisableReceiver();
            return returncode;
        }

        /// <summary>
        /// DisableReceiver lets the loop walk to Disconnected, clearing StateHandlingEnabled lets
        /// it exit there, and Join waits at most 2000 ms for that to happen.
        /// </summary>
        public void Dispose()
        {
            // Ask the Worker thread to stop
            if (this.Enabled)
                this.DisableReceiver();
            StateHandlingEnabled = false;

            // Wait until the thread ends
            StateHandlingThread.Join(2000);
        }

        #endregion Public Methods

        #endregion Private Methods
    }

}
