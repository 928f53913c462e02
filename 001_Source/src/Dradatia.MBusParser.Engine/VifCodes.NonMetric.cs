/*
 * Builds a lookup table that maps M-Bus value-information byte codes to VifCode descriptors for
 * non-metric units: BTU energy and power, US gallon volume and flow, and Fahrenheit temperatures.
 * Each entry holds the code's display unit, its scale against a base unit, and a factor and offset
 * that turn it into an SI-style unit (Wh, l, W, l/h, K). The table is keyed by byte arrays
 * compared by content, so a decoder can look up a freshly read one- or two-byte code.
 * CreateVifTable, the public entry point, returns the table from CreateVifTable13757_3_2013 rather
 * than this one.
 */
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    internal partial class VifCodes
    {
        #region Vif Table

        /// <summary>
        /// Returns a new dictionary on each call, so callers own their copy. The table has 48
        /// entries in eight groups. In each group the low bits of the code pick a power of ten, and
        /// both decimal columns scale with it.
        /// </summary>
        private static Dictionary<byte[], VifCode> CreateVifTableNonMetric()
        {
            // The ByteArrayComparer is required because byte[] keys otherwise compare by
            // reference, and a lookup with a newly read array would never match. The 32 is only a
            // starting capacity that the dictionary grows past. Add throws on a key that is
            // already present under this comparer, so every code must be unique. Each key and the
            // bytes passed into VifCode are separate arrays that must hold the same values.
            Dictionary<byte[], VifCode> table = new Dictionary<byte[], VifCode>(32, new ByteArrayComparer());
            //Energy
            table.Add(new byte[] { 0x00 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x00 }, VifDescription.Energy, "BTU", 1E-3M, "kBTU", .293071M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x01 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x01 }, VifDescription.Energy, "10 BTU", .01M, "kBTU", 2.93071M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x02 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x02 }, VifDescription.Energy, "100 BTU", .1M,  "kBTU", 29.3071M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x03 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x03 }, VifDescription.Energy, "kBTU", 1M, "kBTU", 293.071M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x04 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x04 }, VifDescription.Energy, "10 kBTU", 10M, "kBTU", 2930.71M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x05 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x05 }, VifDescription.Energy, "100 kBTU", 100M, "kBTU", 29307.1M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x06 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x06 }, VifDescription.Energy, "MBTU", 1000M, "kBTU", 293071M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x07 }, new VifCode(Quantities.PhysicalQuantity.Energy, new byte[] { 0x07 }, VifDescription.Energy, "10 MBTU", 10000M, "kBTU", 2930710M, 0.0M, "Wh",  MbusDataTypes.Unknown));
            //Volume US
            table.Add(new byte[] { 0x10 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x10 }, VifDescription.Volume, "0.001 Usgal", 1E-3M, "Usgal", .003785411784M, 0.0M, "l",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x11 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x11 }, VifDescription.Volume, "0.01 Usgal", 1E-2M, "Usgal", .03785411784M, 0.0M, "l",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x12 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x12 }, VifDescription.Volume, "0.1 Usgal", 1E-1M, "Usgal", .3785411784M, 0.0M, "l",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x13 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x13 }, VifDescription.Volume, "Usgal", 1M, "Usgal", 3.785411784M, 0.0M, "l",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x14 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x14 }, VifDescription.Volume, "10 Usgal", 10M, "Usgal", 37.85411784M, 0.0M, "l",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x15 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x15 }, VifDescription.Volume, "100 Usgal", 100M, "Usgal", 378.5411784M, 0.0M, "l",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x16 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x16 }, VifDescription.Volume, "1000 Usgal", 1000M, "Usgal", 3785.411784M, 0.0M, "l",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x17 }, new VifCode(Quantities.PhysicalQuantity.Volume, new byte[] { 0x17 }, VifDescription.Volume, "10000 Usgal", 10000M, "Usgal", 37854.11784M, 0.0M, "l",  MbusDataTypes.Unknown));
            //Power
            table.Add(new byte[] { 0x28 }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x28 }, VifDescription.Power, "0.001 mBTU/s", .001M, "mBTU/s", .001055056M, 0.0M, "W", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x29 }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x29 }, VifDescription.Power, "0.01 mBTU/s", .01M, "mBTU/s", .01055056M, 0.0M, "W", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x2A }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x2A }, VifDescription.Power, "0.1 mBTU/s", .1M, "mBTU/s", .1055056M, 0.0M, "W", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x2B }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x2B }, VifDescription.Power, "1 mBTU/s", 1M, "mBTU/s", 1.055056M, 0.0M, "W", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x2C }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x2C }, VifDescription.Power, "10 mBTU/s", 10M, "mBTU/s", 10.55056M, 0.0M, "W", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x2D }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x2D }, VifDescription.Power, "100 mBTU/s", 100M, "mBTU/s", 105.5056M, 0.0M, "W", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x2E }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x2E }, VifDescription.Power, "1000 mBTU/s", 1000M, "mBTU/s", 1055.056M, 0.0M, "W", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x2F }, new VifCode(Quantities.PhysicalQuantity.Power, new byte[] { 0x2F }, VifDescription.Power, "10000 mBTU/s", 10000M, "mBTU/s", 10550.56M, 0.0M, "W", MbusDataTypes.Unknown));
            //Volume flow
            table.Add(new byte[] { 0x40 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x40 }, VifDescription.VolumeFlow, "0.0001 Usgal/min", 1E-4M, "Usgal/min", .022712470704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x41 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x41 }, VifDescription.VolumeFlow, "0.001 Usgal/min", 1E-3M, "Usgal/min", .22712470704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x42 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x42 }, VifDescription.VolumeFlow, "0.01 Usgal/min", 1E-2M,  "Usgal/min", 2.2712470704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x43 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x43 }, VifDescription.VolumeFlow, "0.1 Usgal/min", 1E-1M, "Usgal/min", 22.712470704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x44 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x44 }, VifDescription.VolumeFlow, "1 Usgal/min", 1M, "Usgal/min", 227.12470704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x45 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x45 }, VifDescription.VolumeFlow, "10 Usgal/min", 10M, "Usgal/min", 2271.2470704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x46 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x46 }, VifDescription.VolumeFlow, "100 Usgal/min", 100M, "Usgal/min", 22712.470704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x47 }, new VifCode(Quantities.PhysicalQuantity.VolumeFlow, new byte[] { 0x47 }, VifDescription.VolumeFlow, "1000 Usgal/min", 1000M, "Usgal/min", 227124.70704M, 0.0M, "l/h",  MbusDataTypes.Unknown));
            //Ftemp
            table.Add(new byte[] { 0x58 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x58 }, VifDescription.FlowTemperature, "m°F", 0.001M, "°F", .000555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x59 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x59 }, VifDescription.FlowTemperature, "10 m°F", 0.01M, "°F", .00555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x5A }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x5A }, VifDescription.FlowTemperature, "100 m°F", 0.1M, "°F", .0555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x5B }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x5B }, VifDescription.FlowTemperature, "°F", 1M, "°F", .555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            //Ret temp
            table.Add(new byte[] { 0x5C }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x5C }, VifDescription.ReturnTemperature, "m°F", 0.001M, "°F", .000555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x5D }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x5D }, VifDescription.ReturnTemperature, "10 m°F", 0.01M, "°F", .00555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x5E }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x5E }, VifDescription.ReturnTemperature, "100 m°F", 0.1M, "°F", .0555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x5F }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x5F }, VifDescription.ReturnTemperature, "°F", 1M, "°F", .555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            //Temp diff
            table.Add(new byte[] { 0x60 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x60 }, VifDescription.TemperatureDifference, "m°F", 0.001M, "°F", .000555555555555556M, 0.0M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x61 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x61 }, VifDescription.TemperatureDifference, "10 m°F", 0.01M, "°F", .00555555555555556M, 0.0M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x62 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x62 }, VifDescription.TemperatureDifference, "100 m°F", 0.1M, "°F", .0555555555555556M, 0.0M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0x63 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0x63 }, VifDescription.TemperatureDifference, "°F", 1M, "°F", .555555555555556M, 0.0M, "K", MbusDataTypes.Unknown));
            //limit temperature 
            table.Add(new byte[] { 0xFB, 0x74 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0xFB, 0x74 }, VifDescription.ColdWarmTemperatureLimit, "m°F", 0.001M, "°F", .000555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0xFB, 0x75 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0xFB, 0x75 }, VifDescription.ColdWarmTemperatureLimit, "10 m°F", 0.01M, "°F", .00555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0xFB, 0x76 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0xFB, 0x76 }, VifDescription.ColdWarmTemperatureLimit, "100 m°F", 0.1M, "°F", .0555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            table.Add(new byte[] { 0xFB, 0x77 }, new VifCode(Quantities.PhysicalQuantity.Temperature, new byte[] { 0xFB, 0x77 }, VifDescription.ColdWarmTemperatureLimit, "°F", 1M, "°F", .555555555555556M, 255.372222222222M, "K", MbusDataTypes.Unknown));
            return table;
        }

        /// <summary>
        /// Public entry point for building a VIF table. It does not use the non-metric table built
        /// above. It returns whatever CreateVifTable13757_3_2013 builds, so a caller sees that
        /// builder's codes and allocation behaviour.
        /// </summary>
        public static Dictionary<byte[], VifCode> CreateVifTable()
        {
            return CreateVifTable13757_3_2013();
        }

        #endregion
    }
}
