/*
 * Holds one LoRa device's address, its two session keys, its uplink and downlink sequence counters
 * and the dissector to use for its payload. The constructor rejects any key that is not exactly 16
 * bytes long.
 */
using System;

namespace Dradatia.MBusParser.Engine
{
    public class LoraDevice
    {
        public string DeviceAddr { get; }

        public TelegramKey NwkSKey { get; }

        public TelegramKey AppSKey { get; }

        /// <summary>
        /// Both counters start at zero and can be set from outside this class.
        /// </summary>
        public uint LastSequenceUp { get; set; }

        public uint LastSequenceDown { get; set; }

        public LoraPayloadDissector PayloadDissector { get; }

        public LoraDevice(string deviceAddress, TelegramKey nwkSKey, TelegramKey appSKey, LoraPayloadDissector payloadDissector)
        {
            if (!(nwkSKey.Key.Length == 16)) throw new ArgumentException($"Lora NwkSKey length wrong {nwkSKey.Key.Length}. Should be 16 bytes.");
            if (!(appSKey.Key.Length == 16)) throw new ArgumentException($"Lora AppSKey length wrong {appSKey.Key.Length}. Should be 16 bytes.");

            DeviceAddr = deviceAddress;
            NwkSKey = nwkSKey;
            AppSKey = appSKey;
            PayloadDissector = payloadDissector;
        }

        public enum LoraPayloadDissector
        {
            None,
            WmbusDissector
        }
    }
}
