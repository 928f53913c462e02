/*
 * Runs a background thread that drives a receiver state machine over a comm channel. When enabled,
 * it creates and opens the channel, then writes a read-telegram request (or a one-off buffer-clear
 * frame) and waits for the reply. Reply bytes arrive through the channel's DataReceived handler,
 * which appends them to RxBuffer and splits them with the base class tokenizer. Valid tokens are
 * dissected by the parser's RacDissector and raised as parsed-data events, and an emptied buffer
 * sends the machine back to requesting. Enabled, ReceiverState, RxBuffer and _ClearBuffer are
 * shared between the state thread and that handler. Nested message classes build the fixed request
 * frames and a send-telegram frame with block CRCs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dradatia.Interfaces.Mbus.Com;
using Dradatia.MBusParser.Engine.Extensions.Array;
using enuCommDeviceType = Dradatia.Interfaces.Mbus.Com.enuCommDeviceType;

namespace Dradatia.MBusParser.Engine.Receiver
{
    public class ReceiverRac : ReceiverBase, IReceiver
    {
        private const byte Startbyte1 = 0x01;
        private const byte Startbyte2 = 0xFE;
        /// <summary>
        /// These frames are shared by every instance; ConstantMessage hands out its stored array
        /// itself rather than a copy, so the bytes must never be modified by a writer.
        /// </summary>
        private static readonly iMessage ReadTelegramMessage = new ConstantMessage(new byte[] { Startbyte1, Startbyte2, 0x06, Command.ReadRadioTelegram1, 0x5B, 0xA8 });
        private static readonly iMessage ReadTelegramExtendedMessage = new ConstantMessage(new byte[] { Startbyte1, Startbyte2, 0x06, Command.ReadRadioTelegram2, 0x45, 0x09 });
        private static readonly iMessage ClearBufferMessage = new ConstantMessage(new byte[] { 0x12, 0x00 });

        /// <summary>
        /// Stays null until the Connecting state first finds no channel and calls ResetCommChannel;
        /// DestroyCommChannel sets it back to null.
        /// </summary>
        private ICommChannel _CommChannel;
        /// <summary>
        /// Set by ClearBuffer from any caller and consumed once by the state thread in
        /// ConnectedRequesting, which then sends ClearBufferMessage instead of the read request for
        /// that cycle.
        /// </summary>
        private bool _ClearBuffer;

        /// <summary>
        /// Replacing the parameters does not touch an existing channel; new CommChannelParameters
        /// only take effect when the channel is next recreated.
        /// </summary>
        public CommChannelReceiverParameters Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }
        /// <summary>
        /// Cleared only by Dispose; the state loop also keeps running until the state reaches
        /// Disconnected.
        /// </summary>
        private bool _EnableStateHandling = true;
        private readonly Thread _StateHandlingThread = null;

        /// <summary>
        /// The state thread starts immediately and runs as a background thread, so it does not keep
        /// the process alive; it does nothing but poll until Enabled becomes true.
        /// </summary>
        public ReceiverRac(Parser myParser, CommChannelReceiverParameters myParameters)
            : base(myParser, myParameters, Tokenizers.Rac)
        {
            _StateHandlingThread = new Thread(DoStateHandling);
            _StateHandlingThread.IsBackground = true;
            _StateHandlingThread.Start();
        }

        /// <summary>
        /// Only rebuilds a channel that already exists, using the current Parameters.
        /// </summary>
        private void ResetCommChannel()
        {
            if (_CommChannel != null)
            {
                ResetCommChannel(Parameters.CommChannelParameters);
            }
        }
        /// <summary>
        /// Any exception from the factory propagates; the Connecting state swallows it and retries
        /// on its next pass.
        /// </summary>
        private void ResetCommChannel(CommChannelParameters parameters)
        {
            DestroyCommChannel();
            CreateCommChannel(parameters);
        }

        /// <summary>
        /// Handlers are removed before Dispose so the released channel no longer calls into this
        /// receiver, and the field is nulled so ConnectToReceiver reports false and a new channel
        /// gets built.
        /// </summary>
        private void DestroyCommChannel()
        {
            if (_CommChannel == null)
                return;
            if (_CommChannel.IsOpen)
            {
                _CommChannel.Close();
            }
            _CommChannel.DataReceived -= _CommChannel_DataReceived;
            _CommChannel.DataSent -= _CommChannel_DataSent;
            _CommChannel.Dispose();
            _CommChannel = null;
        }
        private void CreateCommChannel(CommChannelParameters parameters)
        {
            _CommChannel = CommChannelFactory.GetCommChannelInstance(parameters);
            // The device-type check reads Parameters.CommChannelParameters rather than the
            // argument; every call in this class passes that same object.
            if (Parameters.CommChannelParameters.CommDevice == enuCommDeviceType.Serial)
            {
                _CommChannel.BaudRate = 1500000;
                Parameters.Log.Debug("Detected USB Rac Receiver, setting baudrate to 1500000");
            }

            // we need to refresh this after every reopen of commchannel
            _CommChannel.DataReceived += _CommChannel_DataReceived;
            _CommChannel.DataSent += _CommChannel_DataSent;
            _CommChannel.LoggingEnabled = parameters.LoggingEnabled;
            _CommChannel.AutoResetSendTimers = true;
            // These two timings decide when the channel batches incoming characters into a
            // DataReceived event; their units are defined by the channel implementation.
            _CommChannel.MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent = 5;
            _CommChannel.MaxTimeToWaitBeforeSendingDataReceivedEvent = 10;
        }

        /// <summary>
        /// Only raises a flag; the clear frame is written on the next pass through
        /// ConnectedRequesting with an open channel.
        /// </summary>
        public void ClearBuffer()
        {
            _ClearBuffer = true;
        }
        public void TurnOff()
        {
        }

        /// <summary>
        /// Returns false for a missing channel so the caller creates one, and true straight away
        /// for an open one. Otherwise it closes and reopens the channel. Any exception becomes
        /// false, so the state thread rebuilds the channel and tries again.
        /// </summary>
        private bool ConnectToReceiver()
        {
            try
            {
                if (_CommChannel == null)
                    return false;
                if (_CommChannel.IsOpen)
                    return _CommChannel.IsOpen;
                _CommChannel.Close();
                _CommChannel.Open();
                return _CommChannel.IsOpen;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each pass reacts to the current state and then sleeps 10 ms. Example: disabling during
        /// ConnectedWaiting moves to Disconnecting; if the receiver is still disabled on the next
        /// pass, the channel is destroyed and the state becomes Disconnected, which then polls
        /// every 200 ms.
        /// </summary>
        private void DoStateHandling()
        {
            Thread.CurrentThread.Name = $"RacReceiverThread ({Thread.CurrentThread.ManagedThreadId})";
            _Parameters.Log.Debug("Thread {0}: started", Thread.CurrentThread.Name);

            // After Dispose clears the flag, the loop still runs until Disconnected, so the
            // machine can pass through Disconnecting, where the channel is destroyed, before the
            // thread ends.
            while (_EnableStateHandling || ReceiverState != ReceiverState.Disconnected)
            {
                switch (ReceiverState)
                {
                    case ReceiverState.Disconnected:
                        if (Enabled)
                            ReceiverState = ReceiverState.Connecting;
                        else
                            Thread.Sleep(200);
                        break;
                    case ReceiverState.Connecting:
                        if (Enabled)
                        {
                            // On failure the state stays Connecting. The channel is rebuilt, with
                            // errors ignored, and the connection is retried on the next pass.
                            if (!ConnectToReceiver())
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
                        if (Enabled)
                        {
                            if (_CommChannel.IsOpen)
                            {
                                try
                                {
                                    // Switching to ConnectedWaiting before the write means that,
                                    // if the data handler sets ConnectedRequesting after a reply,
                                    // this assignment cannot overwrite it.
                                    ReceiverState = ReceiverState.ConnectedWaiting;
                                    if (_ClearBuffer)
                                    {
                                        // Clearing the flag before writing means the clear request
                                        // is attempted only once, even if the write throws.
                                        _ClearBuffer = false;
                                        _CommChannel.Write(ClearBufferMessage);
                                        Parameters.Log.Debug("Buffer cleared");
                                    }
                                    else
                                    {
                                        _CommChannel.Write(ReadTelegramExtendedMessage);
                                    }
                                    // Restarts the silence window that ConnectedWaiting measures
                                    // for its timeout.
                                    RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();
                                }
                                catch (Exception )
                                {
                                    // A failed write tears the channel down, pauses 500 ms and
                                    // returns to Disconnected, which reconnects on a later pass
                                    // while still enabled.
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
                        // The timeout check below still runs in the same pass and may overwrite
                        // Disconnecting with ConnectedRequesting; that state then moves to
                        // Disconnecting on the next pass while disabled.
                        if (!Enabled)
                        {
                            ReceiverState = ReceiverState.Disconnecting;
                        }

                        Application.DoEvents();
                        // Example: the last byte arrived at tick 5000 and it is now 6001; 1001
                        // exceeds 1000, so any partial frame is discarded and a new request is
                        // written on the next pass.
                        if (TickCounter.GetTicks() - RxBuffer.TimeWhenLastCharacterReceived > 1000)
                        {
                            ReceiverState = ReceiverState.ConnectedRequesting;
                            Parameters.Log.Debug("Timeout, dropping {0} bytes: '{1}'", RxBuffer.Data.Count, RxBuffer.Data.ToStringHex("-"));
                            RxBuffer.Data.Clear();
                        }
                        break;

                    case ReceiverState.Disconnecting:
                        if (Enabled)
                        {
                            // Re-enabling before the teardown keeps the existing channel and goes
                            // back to connecting it.
                            ReceiverState = ReceiverState.Connecting;
                        }
                        else
                        {
                            DestroyCommChannel();
                            ReceiverState = ReceiverState.Disconnected;
                        }

                        break;
                }

                Thread.Sleep(10);
            }
            _Parameters.Log.Debug("Thread {0}: Exits", Thread.CurrentThread.Name);
        }

        public void SaveCommLog(string strPath)
        {
            _CommChannel?.SaveCommLog(strPath);
        }

        /// <summary>
        /// Re-raises the channel's sent-data event with this receiver as the sender.
        /// </summary>
        private void _CommChannel_DataSent(object sender, DataEventArgs e)
        {
            OnDataSent(this, e);
        }

        /// <summary>
        /// Refreshing the timestamp first holds off the ConnectedWaiting timeout. The handler then
        /// raises the raw-data event, appends all pending bytes and tokenizes a snapshot from
        /// offset 0. Each token's length is removed from the front of RxBuffer, so tokens are taken
        /// to cover the buffer's front in order.
        /// </summary>
        private void _CommChannel_DataReceived(object sender, DataEventArgs e)
        {
            try
            {
                RxBuffer.TimeWhenLastCharacterReceived = TickCounter.GetTicks();

                OnDataReceived(this, e);
                RxBuffer.Data.AddRange(_CommChannel.ReadExistingAsBytes());

                // A snapshot is needed because the list is trimmed while the tokens are being
                // enumerated.
                var data = RxBuffer.Data.ToArray();

                foreach (var token in Tokenizer.GetTokens(data, 0))
                {
                    // Both valid and invalid tokens are consumed here. Example: 30 buffered bytes
                    // yielding tokens of 20 and 6 bytes leave 4 bytes for the next event.
                    RxBuffer.Data.RemoveRange(0, token.Data.Length);

                    if (token.isValid)
                    {//Parse 
                        try
                        {
                            // A dissection failure is logged with the offending bytes, and the
                            // loop goes on with the next token.
                            var node = _myParser.RacDissector.Dissect(token.Data);
                            OnDataParsed(this, new ParsedDataEventArgs(node));
                        }
                        catch (Exception ex)
                        {
                            Parameters.Log.Error("Error during Parsing.", ex);
                            Parameters.Log.Error("The following bytes caused the error:");
                            Parameters.Log.Error(token.Data.ToStringHex(" "));
                        }
                    }
                    else
                        Parameters.Log.Debug(@"Dropped invalid Token: {0}", token.Data.ToStringHex("-"));
                }
                Parameters.Log.Debug("  Length (after Loop): {0}", RxBuffer.Data.Count);
                if (RxBuffer.Data.Count > 0)
                    Parameters.Log.Debug("  {0}", RxBuffer.Data.ToStringHex(" "));

                // Only a fully consumed buffer triggers the next request; leftover partial bytes
                // wait for more data or for the timeout.
                if (RxBuffer.Data.Count == 0)
                    ReceiverState = ReceiverState.ConnectedRequesting;
            }
            catch (Exception ex)
            {
                Parameters.Log.Error("Error in {0}", ReceiverType);
                Parameters.Log.Error("Exception while handling received data:", ex);
                Parameters.Log.Error(e.DataHexPairs);
                Parameters.Log.Error(@"Dropping Buffer");
                Parameters.Log.Error(RxBuffer.Data.ToStringHex(" "));
                // Any failure in handling drops the whole buffer and asks for a new telegram, so
                // one bad frame cannot block later ones.
                RxBuffer.Data.Clear();
                ReceiverState = ReceiverState.ConnectedRequesting;
            }
        }
        /// <summary>
        /// Polls every 10 ms and counts only the sleep time, so the real wait can exceed maxTime.
        /// With maxTime 200 it samples up to 20 times and reports whether the last sample matched.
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
        #region Implementation of IReceiver

        /// <summary>
        /// Passes only if, within half of maxTime, a request goes out (ConnectedWaiting), and then,
        /// within the other half, the reply is consumed or times out (ConnectedRequesting). With
        /// the default 400 each half is 200. A receiver that was disabled before the call is
        /// disabled again afterwards.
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

        protected override ReceiverType ReceiverType => ReceiverType.RacReceiver;
        /// <summary>
        /// Disabling first lets the loop reach Disconnected and destroy the channel. The Join waits
        /// at most 200 ms, so the thread may still be running when Dispose returns.
        /// </summary>
        public void Dispose()
        {
            if (Enabled)
                DisableReceiver();
            _EnableStateHandling = false;
            _StateHandlingThread.Join(200);
        }
        #endregion
        /// <summary>
        /// Copy wraps the same array, so the original and its copies share one byte buffer.
        /// </summary>
        private class ConstantMessage : iMessage
        {
            private readonly byte[] _MessageBytes;
            bool iMessage.isValid => true;
            byte[] iMessage.ToBytes()
            {
                return _MessageBytes;
            }

            iMessage iMessage.Copy()
            {
                return new ConstantMessage(_MessageBytes);
            }

            public ConstantMessage(byte[] messageBytes)
            {
                _MessageBytes = messageBytes;
            }
        }
        /// <summary>
        /// Builds a send-telegram frame: start bytes, LL, command, radio mode, three chip-rate
        /// bytes, an 8-byte address, options, payload length, the payload with block CRCs and a
        /// final CRC over the whole frame.
        /// </summary>
        private class SendRadioTelegramMessage : iMessage
        {
            public const byte LL = 0b1001_0011; //Messsage Length (Number of bytes after the ll-Field)
            public byte[] MessageBytesWithCrc { get; private set; }
            public byte[] AddressBytes { get; }
            public RadioMode RM = RadioMode.WirelessMBusModeT2;
            public MessageOptions MO = MessageOptions.TransmitOnceImmediately;
            public TransmissionSpeed Chiprate = TransmissionSpeed.ChipPerSecond100k;

            public SendRadioTelegramMessage(byte[] messageBytes, bool withCrc, RadioMode rm = RadioMode.WirelessMBusModeT2, 
                                            MessageOptions mo = MessageOptions.TransmitOnceImmediately, 
                                            TransmissionSpeed chiprate = TransmissionSpeed.ChipPerSecond100k,
                                            byte[] addressBytes = null)
            {
                RM = rm;
                MO = mo;
                Chiprate = chiprate;
                // With withCrc true the bytes are taken as already carrying block CRCs and are
                // used unchanged; otherwise the CRCs are computed here.
                MessageBytesWithCrc = withCrc ? messageBytes : CalculateMessageBytesWithCrc(messageBytes);
                // A null address becomes eight zero bytes; an address of any other length than
                // eight throws.
                AddressBytes = addressBytes ?? new byte[8];
                if (AddressBytes.Length != 8) throw new ApplicationException("Cannot send to invalid address");
            }

            /// <summary>
            /// The first block is 10 bytes and later blocks are up to 16, each followed by the
            /// inverted CRC16 in BitConverter byte order. Example: 30 bytes split into 0–9, 10–25
            /// and 26–29; the next length is Min(16, 0) = 0, which ends the loop, giving 30 + 3×2 =
            /// 36 bytes. Inputs under 10 bytes throw.
            /// </summary>
            private byte[] CalculateMessageBytesWithCrc(byte[] messageBytes)
            {
                var messageLen = messageBytes.Length;
                if (messageLen < 10)
                    throw new Exception("Telegram too small for transmission");
                var byteList = new List<byte>();
                var startIndex = 0;
                var moduleLength = 10;
                for (startIndex = 0; moduleLength > 0; startIndex += moduleLength, moduleLength = Math.Min(16, messageLen - startIndex))
                {
                    var bytesBeforeCrc = messageBytes.SubArray(startIndex, moduleLength);
                    var crc = BitConverter.GetBytes((ushort)~Crc16.Compute(Crc16.MBusPolynomial, Crc16.MbusSeed, bytesBeforeCrc));
                    byteList.AddRange(bytesBeforeCrc);
                    byteList.AddRange(crc);
                }
                return byteList.ToArray();
            }

            public bool isValid => true;
            public byte[] ToBytes()
            {
                var resultBytes = new List<byte>();
                resultBytes.Add(Startbyte1);
                resultBytes.Add(Startbyte2);
                resultBytes.Add(LL);
                resultBytes.Add(Command.SendRadioTelegrams);
                resultBytes.Add((byte)RM);
                // Takes bytes 1 to 3 of the int; on a little-endian machine 0xFF88 gives 88 FF 00
                // 00, so FF 00 00 is sent.
                resultBytes.AddRange(BitConverter.GetBytes((int)Chiprate).SubArray(1, 3));
                resultBytes.AddRange(AddressBytes);
                resultBytes.Add((byte)MO);
                resultBytes.Add((byte)MessageBytesWithCrc.Length);
                resultBytes.AddRange(MessageBytesWithCrc);
                // The closing CRC covers every byte added so far, start bytes included, and is
                // inverted the same way as the block CRCs.
                resultBytes.AddRange(BitConverter.GetBytes((ushort)~Crc16.Compute(Crc16.MBusPolynomial, Crc16.MbusSeed, resultBytes.ToArray())));
                return resultBytes.ToArray();
            }
            public iMessage Copy()
            {
                // Passes withCrc true because MessageBytesWithCrc already holds the block CRCs, so
                // they are not added twice.
                return new SendRadioTelegramMessage(MessageBytesWithCrc, true, RM, MO, Chiprate, AddressBytes);
            }
            public enum MessageOptions : byte
            {
                TransmitOnceAfterReceivingFromAddress = 0b0000_0001,
                TransmitAlwaysAfterReceivingFromAddress = 0b0000_0010,
                TransmitOnceAfterReceivingAnyTelegram = 0b0000_0100,
                TransmitAlwaysAfterReceivingAnyTelegram = 0b0000_1000,
                TransmitOnceImmediately = 0b0001_0000,
                Invalid = 0b0001_0001
            }
            public enum RadioMode : byte
            {
                WirelessMBusModeT2 = 0b0000_0000,
                Invalid = 0b0000_0001
            }
            /// <summary>
            /// This enum is int-backed because ToBytes reads three bytes out of the 4-byte int
            /// value.
            /// </summary>
            public enum TransmissionSpeed
            {
                ChipPerSecond100k = 0xFF88,
                ChipPerSecond32768k = 65169
            }
        }
        /// <summary>
        /// These codes go in the fourth byte of a frame, after the two start bytes and the length
        /// byte.
        /// </summary>
        private static class Command
        {
            public const byte ReadRadioTelegram1 = 6;
            public const byte RequestFirmwareVersion = 9;
            public const byte ReadRadioTelegram2 = 16;
            public const byte ReceiverMode = 21;
            public const byte EnableExternalSerialInterface = 18;
            public const byte SendDataOverExternalSerialInterface = 19;
            public const byte SendDataOverExternalSerialInterfaceWithWakeup = 12;
            public const byte ReadDataFromExternalSerialInterface = 20;
            public const byte SendRadioTelegrams = 32;
        }
    }
    #region Enums used in AMBER

    enum AmberCommand : byte
    {
        CMD_DATA_REQ = 0x01,
        CMD_DATARETRY_REQ = 0x02,
        CMD_DATA_IND = 0x03,
        CMD_RESET_REQ = 0x05,
        CMD_SET_CHANNEL_REQ = 0x06,
        CMD_SET_REQ = 0x09,
        /// <summary>
        /// ConfigCc1125 is an alias with the same value as CMD_SET_REQ, so formatting that value
        /// may print either name.
        /// </summary>
        ConfigCc1125 = CMD_SET_REQ,
        CMD_GET_REQ = 0x0A,
        CMD_SERIALNO_REQ = 0x0B,
        CMD_RSSI_REQ = 0x0D,
        CMD_SETUARTSPEED_REQ = 0x10,
        CMD_FACTORYRESET_REQ = 0x11,
    }
    /// <summary>
    /// The values are byte indexes that run without gaps except for 7, which has no member.
    /// </summary>
    enum AmberConfigurationParameter : byte
    {
        UART_CTL0 = 0,
        UART_CTL1 = 1,
        UART_BR0 = 2,
        UART_BR1 = 3,
        UART_MCTL = 4,
        UART_CMD_Out_Enable = 5,
        UART_DIDelay = 6,
        UART_Reserved3 = 8,
        UART_Reserved4 = 9,
        APP_MAXPacketLength = 10,
        APP_AES_Enable = 11,
        APP_AES1 = 12,
        APP_AES2 = 13,
        APP_AES3 = 14,
        APP_AES4 = 15,
        APP_AES5 = 16,
        APP_AES6 = 17,
        APP_AES7 = 18,
        APP_AES8 = 19,
        APP_AES9 = 20,
        APP_AES10 = 21,
        APP_AES11 = 22,
        APP_AES12 = 23,
        APP_AES13 = 24,
        APP_AES14 = 25,
        APP_AES15 = 26,
        APP_AES16 = 27,
        APP_WOR_PeriodH = 28,
        APP_WOR_PeriodL = 29,
        APP_WOR_MultiplierH = 30,
        APP_WOR_MultiplierL = 31,
        APP_RX_Time = 32,
        APP_RX_After_RX = 33,
        APP_Reserved0 = 34,
        APP_Reserved1 = 35,
        APP_Reserved2 = 36,
        APP_Reserved3 = 37,
        APP_Reserved4 = 38,
        MBUS_Coding = 39,
        MBUS_HeaderLengthH = 40,
        MBUS_HeaderLengthL = 41,
        MBUS_Synch = 42,
        MBUS_RXTimeout = 43,
        BUS_FrameFormat = 44,
        MBUS_Reserved2 = 45,
        MBUS_Reserved3 = 46,
        MBUS_Reserved4 = 47,
        MBUS_Bl_ADD_Disable = 48,
        MBUS_Bl_Control = 49,
        MBUS_Bl_ManID1 = 50,
        MBUS_Bl_ManID2 = 51,
        MBUS_Bl_IDNr1 = 52,
        MBUS_Bl_IDNr2 = 53,
        MBUS_Bl_IDNr3 = 54,
        MBUS_Bl_IDNr4 = 55,
        MBUS_Bl_Version = 56,
        MBUS_Bl_DevType = 57,
        MBUS_Reserved5 = 58,
        MBUS_Reserved6 = 59,
        RF_Channel = 60,
        RF_Power = 61,
        RF_DataRate = 62,
        RF_AutoSleep = 63,
        RF_Reserved0 = 64,
        RF_Reserved1 = 65,
        RF_Reserved2 = 66,
        RF_Reserved3 = 67,
        RF_Reserved4 = 68,
        RSSI_Enable = 69,
        Mode_Preselect = 70,
        Net_Mode = 71,
        Config_CRC_Disable = 72,
        Reserved0 = 73,
        Reserved1 = 74,
        Reserved2 = 75,
        Reserved3 = 76,
        Reserved4 = 77,
        Reserved5 = 78,
        Reserved6 = 79,
        CFG_Flags = 80,
    }

    enum AmberModePreselect : byte
    {
        US = 0,
        S1 = 1,
        S1_m = 2,
        S2 = 3,
        Reserved04 = 4,
        T1Meter = 5,
        T1Other = 6,
        T2Meter = 7,
        T2Other = 8,
        C2T2Other = 9,
        R2Meter = 10,
        R2Other = 11,
        C1Meter = 12,
        C2Meter = 13,
        C2Other = 14,
        PinSelect = 15
    }
    #endregion
}
