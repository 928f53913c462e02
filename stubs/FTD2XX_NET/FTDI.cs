// Stand-in for FTD2XX_NET, FTDI's .NET wrapper of its D2XX USB driver (a Windows DLL that no package serves): only the
// members the easy reader's ReceiverDetector calls. It finds no devices, unless the environment variable FTD2XX_DEVICES
// lists them as "port,description,type" entries separated by ';', the type named as in FT_DEVICE without its prefix,
// e.g. FTD2XX_DEVICES="COM5,AMB8465-M WE USB Plug,232R". It reports those, each with a serial number of its own,
// and opened by that number each tells its port.
using System;
using System.Linq;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED }

        public enum FT_DEVICE { FT_DEVICE_232H, FT_DEVICE_232R }

        public class FT_DEVICE_INFO_NODE
        {
            public FT_DEVICE Type;
            public string SerialNumber;
            public string Description;
            internal string ComPort;
        }

        private readonly FT_DEVICE_INFO_NODE[] _Devices;
        private FT_DEVICE_INFO_NODE _Opened;

        public FTDI()
        {
            _Devices = (Environment.GetEnvironmentVariable("FTD2XX_DEVICES") ?? "")
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split(','))
                .Select((fields, i) => new FT_DEVICE_INFO_NODE
                {
                    ComPort = fields[0].Trim(),
                    Description = fields[1].Trim(),
                    Type = (FT_DEVICE)Enum.Parse(typeof(FT_DEVICE), "FT_DEVICE_" + fields[2].Trim(), true),
                    SerialNumber = "SI" + (i + 1).ToString("D6")
                }).ToArray();
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)_Devices.Length;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            for (int i = 0; i < Math.Min(devicelist.Length, _Devices.Length); i++)
                devicelist[i] = new FT_DEVICE_INFO_NODE { Type = _Devices[i].Type, SerialNumber = _Devices[i].SerialNumber, Description = _Devices[i].Description };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            _Opened = _Devices.FirstOrDefault(d => d.SerialNumber == serialnumber);
            return _Opened == null ? FT_STATUS.FT_DEVICE_NOT_FOUND : FT_STATUS.FT_OK;
        }

        public FT_STATUS GetCOMPort(out string comportname)
        {
            comportname = _Opened?.ComPort ?? string.Empty;
            return _Opened == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            _Opened = null;
            return FT_STATUS.FT_OK;
        }
    }
}
