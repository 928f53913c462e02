/*
 * Enumerates all 256 values of a single device-type byte, so any byte converted to this type lands
 * on a named member. Each member carries a LocalisableDescription attribute that pairs a resource
 * key with the Language type. The type-level TypeConverter attribute sends TypeDescriptor-based
 * conversion through DescriptionEnumConverter. Values 0 to 15 and scattered codes up to 55 have
 * specific names, and the remaining values below 64 mostly have Reserved names whose hex suffix
 * spells their own number. Every value from 64 through 255 is a plain Reserved_0xNN entry; the
 * type holds no state and needs no call order.
 */
namespace Dradatia.MBusParser.Engine
{
    using System.ComponentModel;
    
    /// <summary>
    /// The converter is attached at type level, so TypeDescriptor.GetConverter(typeof(Devicetype))
    /// yields a DescriptionEnumConverter rather than the default EnumConverter. Property grids,
    /// data binding and other TypeDescriptor-based formatting or parsing go through it. A direct
    /// ToString() call bypasses type converters and still returns the bare member name, for example
    /// "Gas" for 3.
    /// </summary>
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum Devicetype : byte
    {
        /// <summary>
        /// Every key in this enum is "Devicetype" followed by the exact member name, here
        /// "DevicetypeOther". The key is only a string literal, so the compiler does not keep it in
        /// step with the member, and a rename has to edit both. LocalisationResourceType names the
        /// type the key is looked up against.
        /// </summary>
        [LocalisableDescription("DevicetypeOther",                  LocalisationResourceType = typeof(Language))]
        Other                                   = 0,

        [LocalisableDescription("DevicetypeOil",                    LocalisationResourceType = typeof(Language))]
        Oil                                     = 1,

        [LocalisableDescription("DevicetypeElectricity",            LocalisationResourceType = typeof(Language))]
        Electricity                             = 2,

        [LocalisableDescription("DevicetypeGas",                    LocalisationResourceType = typeof(Language))]
        Gas                                     = 3,

        [LocalisableDescription("DevicetypeHeatOutlet",             LocalisationResourceType = typeof(Language))]
        HeatOutlet                              = 4,

        [LocalisableDescription("DevicetypeSteam",                  LocalisationResourceType = typeof(Language))]
        Steam                                   = 5,

        [LocalisableDescription("DevicetypeWarmWater",              LocalisationResourceType = typeof(Language))]
        WarmWater                               = 6,

        [LocalisableDescription("DevicetypeWater",                  LocalisationResourceType = typeof(Language))]
        Water                                   = 7,

        [LocalisableDescription("DevicetypeHeatCostAllocator",      LocalisationResourceType = typeof(Language))]
        HeatCostAllocator                       = 8,

        [LocalisableDescription("DevicetypeCompressedAir",          LocalisationResourceType = typeof(Language))]
        CompressedAir                           = 9,

        [LocalisableDescription("DevicetypeCoolingOutlet",          LocalisationResourceType = typeof(Language))]
        CoolingOutlet                           = 10,

        [LocalisableDescription("DevicetypeCoolingInlet",           LocalisationResourceType = typeof(Language))]
        CoolingInlet                            = 11,

        [LocalisableDescription("DevicetypeHeatInlet",              LocalisationResourceType = typeof(Language))]
        HeatInlet                               = 12,

        [LocalisableDescription("DevicetypeHeatCooling",            LocalisationResourceType = typeof(Language))]
        HeatCooling                             = 13,

        [LocalisableDescription("DevicetypeBusSystem",              LocalisationResourceType = typeof(Language))]
        BusSystem                               = 14,

        /// <summary>
        /// Unknown (15) and Other (0) are separate members with separate keys. Code that tests for
        /// an unrecognised device type must choose which one, or both, it means, because an
        /// equality check against one never matches the other. Fifteen is 0x0F, the last value
        /// before the first hex-suffixed name.
        /// </summary>
        [LocalisableDescription("DevicetypeUnknown",                LocalisationResourceType = typeof(Language))]
        Unknown                                 = 15,

        /// <summary>
        /// From here on, suffixed names carry their own value in hex: 0x10 is 1×16+0 = 16, matching
        /// the assignment. The suffix, the number and the key string must change together, since
        /// nothing checks one against another.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedConsumptionMeter_0x10", LocalisationResourceType = typeof(Language))]
        ReservedConsumptionMeter_0x10           = 16,

        /// <summary>
        /// 0x11 is 1×16+1 = 17. This block of four reserved consumption-meter values runs 16 to 19.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedConsumptionMeter_0x11", LocalisationResourceType = typeof(Language))]
        ReservedConsumptionMeter_0x11           = 17,

        [LocalisableDescription("DevicetypeReservedConsumptionMeter_0x12", LocalisationResourceType = typeof(Language))]
        ReservedConsumptionMeter_0x12           = 18,

        /// <summary>
        /// 0x13 is 1×16+3 = 19, which closes the block; the next value, 20, has a non-Reserved
        /// name.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedConsumptionMeter_0x13", LocalisationResourceType = typeof(Language))]
        ReservedConsumptionMeter_0x13           = 19,

        /// <summary>
        /// CalorificValue_0x14 is the only non-Reserved member that keeps a hex suffix, and its key
        /// keeps it as well. 0x14 is 1×16+4 = 20.
        /// </summary>
        [LocalisableDescription("DevicetypeCalorificValue_0x14",    LocalisationResourceType = typeof(Language))]
        CalorificValue_0x14                     = 20,

        /// <summary>
        /// HotWater starts a run of eight consecutively numbered, unsuffixed members from 21 (0x15)
        /// to 28 (0x1C). Each is one more than the member before it.
        /// </summary>
        [LocalisableDescription("DevicetypeHotWater",               LocalisationResourceType = typeof(Language))]
        HotWater                                = 21,

        [LocalisableDescription("DevicetypeColdWater",              LocalisationResourceType = typeof(Language))]
        ColdWater                               = 22,

        [LocalisableDescription("DevicetypeDualWater",              LocalisationResourceType = typeof(Language))]
        DualWater                               = 23,

        [LocalisableDescription("DevicetypePressure",               LocalisationResourceType = typeof(Language))]
        Pressure                                = 24,

        /// <summary>
        /// ADConverter is 25, which is 0x19. The capital letters stay as written in both the member
        /// name and its key.
        /// </summary>
        [LocalisableDescription("DevicetypeADConverter",            LocalisationResourceType = typeof(Language))]
        ADConverter                             = 25,

        [LocalisableDescription("DevicetypeSmokeDetector",          LocalisationResourceType = typeof(Language))]
        SmokeDetector                           = 26,

        [LocalisableDescription("DevicetypeRoomSensor",             LocalisationResourceType = typeof(Language))]
        RoomSensor                              = 27,

        /// <summary>
        /// GasDetector at 28 is 0x1C and ends the unsuffixed run. Its number is unrelated to Gas
        /// (3), so the two are separate cases in any switch.
        /// </summary>
        [LocalisableDescription("DevicetypeGasDetector",            LocalisationResourceType = typeof(Language))]
        GasDetector                             = 28,

        /// <summary>
        /// The reserved sensor block covers 29 to 31. 0x1D is 1×16+13 = 29.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSensor_0x1D",    LocalisationResourceType = typeof(Language))]
        ReservedSensor_0x1D                     = 29,

        [LocalisableDescription("DevicetypeReservedSensor_0x1E",    LocalisationResourceType = typeof(Language))]
        ReservedSensor_0x1E                     = 30,

        /// <summary>
        /// 0x1F is 1×16+15 = 31, which closes the sensor block just below 32 (0x20).
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSensor_0x1F",    LocalisationResourceType = typeof(Language))]
        ReservedSensor_0x1F                     = 31,

        /// <summary>
        /// BreakerElectricity is 32 (0x20). It shares no bits with Electricity (2), since 32 &amp;
        /// 2 is 0.
        /// </summary>
        [LocalisableDescription("DevicetypeBreakerElectricity",     LocalisationResourceType = typeof(Language))]
        BreakerElectricity                      = 32,

        /// <summary>
        /// ValveGasWater is 33 (0x21), the last member before the reserved switching block.
        /// </summary>
        [LocalisableDescription("DevicetypeValveGasWater",          LocalisationResourceType = typeof(Language))]
        ValveGasWater                           = 33,

        /// <summary>
        /// The reserved switching block covers 34 to 36. 0x22 is 2×16+2 = 34.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSwitching_0x22", LocalisationResourceType = typeof(Language))]
        ReservedSwitching_0x22                  = 34,

        [LocalisableDescription("DevicetypeReservedSwitching_0x23", LocalisationResourceType = typeof(Language))]
        ReservedSwitching_0x23                  = 35,

        /// <summary>
        /// 0x24 is 2×16+4 = 36, which ends the switching block right before CustomerUnit at 37.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSwitching_0x24", LocalisationResourceType = typeof(Language))]
        ReservedSwitching_0x24                  = 36,

        /// <summary>
        /// CustomerUnit is 37, which is 0x25. It has no suffix, although its two reserved
        /// neighbours continue the hex naming at 0x26 and 0x27.
        /// </summary>
        [LocalisableDescription("DevicetypeCustomerUnit",           LocalisationResourceType = typeof(Language))]
        CustomerUnit                            = 37,

        /// <summary>
        /// 0x26 is 2×16+6 = 38, and the following member, 0x27, is 39.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedCustomerUnit_0x26", LocalisationResourceType = typeof(Language))]
        ReservedCustomerUnit_0x26               = 38,

        [LocalisableDescription("DevicetypeReservedCustomerUnit_0x27", LocalisationResourceType = typeof(Language))]
        ReservedCustomerUnit_0x27               = 39,

        /// <summary>
        /// WasteWater is 40 (0x28) and Garbage is 41 (0x29). Both are unsuffixed specific names.
        /// </summary>
        [LocalisableDescription("DevicetypeWasteWater",             LocalisationResourceType = typeof(Language))]
        WasteWater                              = 40,

        [LocalisableDescription("DevicetypeGarbage",                LocalisationResourceType = typeof(Language))]
        Garbage                                 = 41,

        /// <summary>
        /// ReservedCarbonDioxide is 42 (0x2A). It has the Reserved prefix but no hex suffix, so
        /// code cannot assume every Reserved name ends in its value.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedCarbonDioxide",  LocalisationResourceType = typeof(Language))]
        ReservedCarbonDioxide                   = 42,

        /// <summary>
        /// Five reserved environmental-meter members follow, from 0x2B = 2×16+11 = 43 through 0x2F
        /// = 47.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedEnvironmentalMeter_0x2B", LocalisationResourceType = typeof(Language))]
        ReservedEnvironmentalMeter_0x2B         = 43,

        [LocalisableDescription("DevicetypeReservedEnvironmentalMeter_0x2C", LocalisationResourceType = typeof(Language))]
        ReservedEnvironmentalMeter_0x2C         = 44,

        [LocalisableDescription("DevicetypeReservedEnvironmentalMeter_0x2D", LocalisationResourceType = typeof(Language))]
        ReservedEnvironmentalMeter_0x2D         = 45,

        /// <summary>
        /// 0x2E is 2×16+14 = 46, the second to last of the environmental block.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedEnvironmentalMeter_0x2E", LocalisationResourceType = typeof(Language))]
        ReservedEnvironmentalMeter_0x2E         = 46,

        [LocalisableDescription("DevicetypeReservedEnvironmentalMeter_0x2F", LocalisationResourceType = typeof(Language))]
        ReservedEnvironmentalMeter_0x2F         = 47,

        /// <summary>
        /// ReservedSystemDevices is 48 (0x30) and has no suffix. The later
        /// ReservedSystemDevices_0x34 and ReservedSystemDevices_0x38 names differ from it only by
        /// suffix, so searching by name prefix would match all of them.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSystemDevices",  LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices                   = 48,

        /// <summary>
        /// 49, 50 and 51 (0x31 to 0x33) get descriptive Reserved names without suffixes, like the
        /// member at 48.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedCommunicationController", LocalisationResourceType = typeof(Language))]
        ReservedCommunicationController         = 49,

        [LocalisableDescription("DevicetypeReservedUnidirectionalRepeater", LocalisationResourceType = typeof(Language))]
        ReservedUnidirectionalRepeater          = 50,

        [LocalisableDescription("DevicetypeReservedBidirectionalRepeater", LocalisationResourceType = typeof(Language))]
        ReservedBidirectionalRepeater           = 51,

        /// <summary>
        /// The suffix naming resumes: 0x34 is 3×16+4 = 52 and 0x35 is 53.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSystemDevices_0x34", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x34              = 52,

        [LocalisableDescription("DevicetypeReservedSystemDevices_0x35", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x35              = 53,

        /// <summary>
        /// RadioConverterSystemSide is 54 (0x36) and RadioConverterMeterSide is 55 (0x37). These
        /// two named members sit between two runs of ReservedSystemDevices values.
        /// </summary>
        [LocalisableDescription("DevicetypeRadioConverterSystemSide", LocalisationResourceType = typeof(Language))]
        RadioConverterSystemSide                = 54,

        [LocalisableDescription("DevicetypeRadioConverterMeterSide", LocalisationResourceType = typeof(Language))]
        RadioConverterMeterSide                 = 55,

        /// <summary>
        /// Eight more reserved system-device values follow, 0x38 = 3×16+8 = 56 up to 0x3F = 63.
        /// They close out everything below 64.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSystemDevices_0x38", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x38              = 56,

        [LocalisableDescription("DevicetypeReservedSystemDevices_0x39", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x39              = 57,

        [LocalisableDescription("DevicetypeReservedSystemDevices_0x3A", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x3A              = 58,

        [LocalisableDescription("DevicetypeReservedSystemDevices_0x3B", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x3B              = 59,

        /// <summary>
        /// 0x3C is 3×16+12 = 60; the block continues to 63.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSystemDevices_0x3C", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x3C              = 60,

        [LocalisableDescription("DevicetypeReservedSystemDevices_0x3D", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x3D              = 61,

        [LocalisableDescription("DevicetypeReservedSystemDevices_0x3E", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x3E              = 62,

        /// <summary>
        /// 0x3F is 3×16+15 = 63, the last number whose member has a descriptive or grouped name.
        /// </summary>
        [LocalisableDescription("DevicetypeReservedSystemDevices_0x3F", LocalisationResourceType = typeof(Language))]
        ReservedSystemDevices_0x3F              = 63,

        /// <summary>
        /// Reserved_0x40 = 64 begins an unbroken run of 255-64+1 = 192 plain Reserved members that
        /// reaches the end of the byte range. Any byte of 64 or more maps to one of them.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0x40",          LocalisationResourceType = typeof(Language))]
        Reserved_0x40                           = 64,

        [LocalisableDescription("DevicetypeReserved_0x41",          LocalisationResourceType = typeof(Language))]
        Reserved_0x41                           = 65,

        [LocalisableDescription("DevicetypeReserved_0x42",          LocalisationResourceType = typeof(Language))]
        Reserved_0x42                           = 66,

        [LocalisableDescription("DevicetypeReserved_0x43",          LocalisationResourceType = typeof(Language))]
        Reserved_0x43                           = 67,

        [LocalisableDescription("DevicetypeReserved_0x44",          LocalisationResourceType = typeof(Language))]
        Reserved_0x44                           = 68,

        [LocalisableDescription("DevicetypeReserved_0x45",          LocalisationResourceType = typeof(Language))]
        Reserved_0x45                           = 69,

        [LocalisableDescription("DevicetypeReserved_0x46",          LocalisationResourceType = typeof(Language))]
        Reserved_0x46                           = 70,

        [LocalisableDescription("DevicetypeReserved_0x47",          LocalisationResourceType = typeof(Language))]
        Reserved_0x47                           = 71,

        [LocalisableDescription("DevicetypeReserved_0x48",          LocalisationResourceType = typeof(Language))]
        Reserved_0x48                           = 72,

        [LocalisableDescription("DevicetypeReserved_0x49",          LocalisationResourceType = typeof(Language))]
        Reserved_0x49                           = 73,

        [LocalisableDescription("DevicetypeReserved_0x4A",          LocalisationResourceType = typeof(Language))]
        Reserved_0x4A                           = 74,

        [LocalisableDescription("DevicetypeReserved_0x4B",          LocalisationResourceType = typeof(Language))]
        Reserved_0x4B                           = 75,

        [LocalisableDescription("DevicetypeReserved_0x4C",          LocalisationResourceType = typeof(Language))]
        Reserved_0x4C                           = 76,

        [LocalisableDescription("DevicetypeReserved_0x4D",          LocalisationResourceType = typeof(Language))]
        Reserved_0x4D                           = 77,

        [LocalisableDescription("DevicetypeReserved_0x4E",          LocalisationResourceType = typeof(Language))]
        Reserved_0x4E                           = 78,

        [LocalisableDescription("DevicetypeReserved_0x4F",          LocalisationResourceType = typeof(Language))]
        Reserved_0x4F                           = 79,

        /// <summary>
        /// 0x50 is 5×16+0 = 80. Throughout this run the two hex digits of the suffix are the high
        /// and low nibble of the value.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0x50",          LocalisationResourceType = typeof(Language))]
        Reserved_0x50                           = 80,

        [LocalisableDescription("DevicetypeReserved_0x51",          LocalisationResourceType = typeof(Language))]
        Reserved_0x51                           = 81,

        [LocalisableDescription("DevicetypeReserved_0x52",          LocalisationResourceType = typeof(Language))]
        Reserved_0x52                           = 82,

        [LocalisableDescription("DevicetypeReserved_0x53",          LocalisationResourceType = typeof(Language))]
        Reserved_0x53                           = 83,

        [LocalisableDescription("DevicetypeReserved_0x54",          LocalisationResourceType = typeof(Language))]
        Reserved_0x54                           = 84,

        [LocalisableDescription("DevicetypeReserved_0x55",          LocalisationResourceType = typeof(Language))]
        Reserved_0x55                           = 85,

        [LocalisableDescription("DevicetypeReserved_0x56",          LocalisationResourceType = typeof(Language))]
        Reserved_0x56                           = 86,

        [LocalisableDescription("DevicetypeReserved_0x57",          LocalisationResourceType = typeof(Language))]
        Reserved_0x57                           = 87,

        [LocalisableDescription("DevicetypeReserved_0x58",          LocalisationResourceType = typeof(Language))]
        Reserved_0x58                           = 88,

        [LocalisableDescription("DevicetypeReserved_0x59",          LocalisationResourceType = typeof(Language))]
        Reserved_0x59                           = 89,

        [LocalisableDescription("DevicetypeReserved_0x5A",          LocalisationResourceType = typeof(Language))]
        Reserved_0x5A                           = 90,

        [LocalisableDescription("DevicetypeReserved_0x5B",          LocalisationResourceType = typeof(Language))]
        Reserved_0x5B                           = 91,

        [LocalisableDescription("DevicetypeReserved_0x5C",          LocalisationResourceType = typeof(Language))]
        Reserved_0x5C                           = 92,

        [LocalisableDescription("DevicetypeReserved_0x5D",          LocalisationResourceType = typeof(Language))]
        Reserved_0x5D                           = 93,

        [LocalisableDescription("DevicetypeReserved_0x5E",          LocalisationResourceType = typeof(Language))]
        Reserved_0x5E                           = 94,

        [LocalisableDescription("DevicetypeReserved_0x5F",          LocalisationResourceType = typeof(Language))]
        Reserved_0x5F                           = 95,

        /// <summary>
        /// 0x60 is 6×16 = 96. As elsewhere, each key here is "Devicetype" plus the full member
        /// name, such as "DevicetypeReserved_0x60".
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0x60",          LocalisationResourceType = typeof(Language))]
        Reserved_0x60                           = 96,

        [LocalisableDescription("DevicetypeReserved_0x61",          LocalisationResourceType = typeof(Language))]
        Reserved_0x61                           = 97,

        [LocalisableDescription("DevicetypeReserved_0x62",          LocalisationResourceType = typeof(Language))]
        Reserved_0x62                           = 98,

        [LocalisableDescription("DevicetypeReserved_0x63",          LocalisationResourceType = typeof(Language))]
        Reserved_0x63                           = 99,

        [LocalisableDescription("DevicetypeReserved_0x64",          LocalisationResourceType = typeof(Language))]
        Reserved_0x64                           = 100,

        [LocalisableDescription("DevicetypeReserved_0x65",          LocalisationResourceType = typeof(Language))]
        Reserved_0x65                           = 101,

        [LocalisableDescription("DevicetypeReserved_0x66",          LocalisationResourceType = typeof(Language))]
        Reserved_0x66                           = 102,

        [LocalisableDescription("DevicetypeReserved_0x67",          LocalisationResourceType = typeof(Language))]
        Reserved_0x67                           = 103,

        [LocalisableDescription("DevicetypeReserved_0x68",          LocalisationResourceType = typeof(Language))]
        Reserved_0x68                           = 104,

        [LocalisableDescription("DevicetypeReserved_0x69",          LocalisationResourceType = typeof(Language))]
        Reserved_0x69                           = 105,

        [LocalisableDescription("DevicetypeReserved_0x6A",          LocalisationResourceType = typeof(Language))]
        Reserved_0x6A                           = 106,

        [LocalisableDescription("DevicetypeReserved_0x6B",          LocalisationResourceType = typeof(Language))]
        Reserved_0x6B                           = 107,

        [LocalisableDescription("DevicetypeReserved_0x6C",          LocalisationResourceType = typeof(Language))]
        Reserved_0x6C                           = 108,

        [LocalisableDescription("DevicetypeReserved_0x6D",          LocalisationResourceType = typeof(Language))]
        Reserved_0x6D                           = 109,

        [LocalisableDescription("DevicetypeReserved_0x6E",          LocalisationResourceType = typeof(Language))]
        Reserved_0x6E                           = 110,

        [LocalisableDescription("DevicetypeReserved_0x6F",          LocalisationResourceType = typeof(Language))]
        Reserved_0x6F                           = 111,

        /// <summary>
        /// 0x70 is 7×16 = 112. For instance, 0x7A later in this row is 7×16+10 = 122.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0x70",          LocalisationResourceType = typeof(Language))]
        Reserved_0x70                           = 112,

        [LocalisableDescription("DevicetypeReserved_0x71",          LocalisationResourceType = typeof(Language))]
        Reserved_0x71                           = 113,

        [LocalisableDescription("DevicetypeReserved_0x72",          LocalisationResourceType = typeof(Language))]
        Reserved_0x72                           = 114,

        [LocalisableDescription("DevicetypeReserved_0x73",          LocalisationResourceType = typeof(Language))]
        Reserved_0x73                           = 115,

        [LocalisableDescription("DevicetypeReserved_0x74",          LocalisationResourceType = typeof(Language))]
        Reserved_0x74                           = 116,

        [LocalisableDescription("DevicetypeReserved_0x75",          LocalisationResourceType = typeof(Language))]
        Reserved_0x75                           = 117,

        [LocalisableDescription("DevicetypeReserved_0x76",          LocalisationResourceType = typeof(Language))]
        Reserved_0x76                           = 118,

        [LocalisableDescription("DevicetypeReserved_0x77",          LocalisationResourceType = typeof(Language))]
        Reserved_0x77                           = 119,

        [LocalisableDescription("DevicetypeReserved_0x78",          LocalisationResourceType = typeof(Language))]
        Reserved_0x78                           = 120,

        [LocalisableDescription("DevicetypeReserved_0x79",          LocalisationResourceType = typeof(Language))]
        Reserved_0x79                           = 121,

        [LocalisableDescription("DevicetypeReserved_0x7A",          LocalisationResourceType = typeof(Language))]
        Reserved_0x7A                           = 122,

        [LocalisableDescription("DevicetypeReserved_0x7B",          LocalisationResourceType = typeof(Language))]
        Reserved_0x7B                           = 123,

        [LocalisableDescription("DevicetypeReserved_0x7C",          LocalisationResourceType = typeof(Language))]
        Reserved_0x7C                           = 124,

        [LocalisableDescription("DevicetypeReserved_0x7D",          LocalisationResourceType = typeof(Language))]
        Reserved_0x7D                           = 125,

        [LocalisableDescription("DevicetypeReserved_0x7E",          LocalisationResourceType = typeof(Language))]
        Reserved_0x7E                           = 126,

        [LocalisableDescription("DevicetypeReserved_0x7F",          LocalisationResourceType = typeof(Language))]
        Reserved_0x7F                           = 127,

        /// <summary>
        /// 0x80 is 128, the first value with the top bit set. Because the backing type is the
        /// unsigned byte, it stays 128 rather than turning negative when cast to int.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0x80",          LocalisationResourceType = typeof(Language))]
        Reserved_0x80                           = 128,

        [LocalisableDescription("DevicetypeReserved_0x81",          LocalisationResourceType = typeof(Language))]
        Reserved_0x81                           = 129,

        [LocalisableDescription("DevicetypeReserved_0x82",          LocalisationResourceType = typeof(Language))]
        Reserved_0x82                           = 130,

        [LocalisableDescription("DevicetypeReserved_0x83",          LocalisationResourceType = typeof(Language))]
        Reserved_0x83                           = 131,

        [LocalisableDescription("DevicetypeReserved_0x84",          LocalisationResourceType = typeof(Language))]
        Reserved_0x84                           = 132,

        [LocalisableDescription("DevicetypeReserved_0x85",          LocalisationResourceType = typeof(Language))]
        Reserved_0x85                           = 133,

        [LocalisableDescription("DevicetypeReserved_0x86",          LocalisationResourceType = typeof(Language))]
        Reserved_0x86                           = 134,

        [LocalisableDescription("DevicetypeReserved_0x87",          LocalisationResourceType = typeof(Language))]
        Reserved_0x87                           = 135,

        [LocalisableDescription("DevicetypeReserved_0x88",          LocalisationResourceType = typeof(Language))]
        Reserved_0x88                           = 136,

        [LocalisableDescription("DevicetypeReserved_0x89",          LocalisationResourceType = typeof(Language))]
        Reserved_0x89                           = 137,

        [LocalisableDescription("DevicetypeReserved_0x8A",          LocalisationResourceType = typeof(Language))]
        Reserved_0x8A                           = 138,

        [LocalisableDescription("DevicetypeReserved_0x8B",          LocalisationResourceType = typeof(Language))]
        Reserved_0x8B                           = 139,

        [LocalisableDescription("DevicetypeReserved_0x8C",          LocalisationResourceType = typeof(Language))]
        Reserved_0x8C                           = 140,

        [LocalisableDescription("DevicetypeReserved_0x8D",          LocalisationResourceType = typeof(Language))]
        Reserved_0x8D                           = 141,

        [LocalisableDescription("DevicetypeReserved_0x8E",          LocalisationResourceType = typeof(Language))]
        Reserved_0x8E                           = 142,

        [LocalisableDescription("DevicetypeReserved_0x8F",          LocalisationResourceType = typeof(Language))]
        Reserved_0x8F                           = 143,

        /// <summary>
        /// 0x90 is 9×16 = 144. The suffix letters are upper case in both the member names and the
        /// keys, so a lookup built with lower-case hex text would not match.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0x90",          LocalisationResourceType = typeof(Language))]
        Reserved_0x90                           = 144,

        [LocalisableDescription("DevicetypeReserved_0x91",          LocalisationResourceType = typeof(Language))]
        Reserved_0x91                           = 145,

        [LocalisableDescription("DevicetypeReserved_0x92",          LocalisationResourceType = typeof(Language))]
        Reserved_0x92                           = 146,

        [LocalisableDescription("DevicetypeReserved_0x93",          LocalisationResourceType = typeof(Language))]
        Reserved_0x93                           = 147,

        [LocalisableDescription("DevicetypeReserved_0x94",          LocalisationResourceType = typeof(Language))]
        Reserved_0x94                           = 148,

        [LocalisableDescription("DevicetypeReserved_0x95",          LocalisationResourceType = typeof(Language))]
        Reserved_0x95                           = 149,

        [LocalisableDescription("DevicetypeReserved_0x96",          LocalisationResourceType = typeof(Language))]
        Reserved_0x96                           = 150,

        [LocalisableDescription("DevicetypeReserved_0x97",          LocalisationResourceType = typeof(Language))]
        Reserved_0x97                           = 151,

        [LocalisableDescription("DevicetypeReserved_0x98",          LocalisationResourceType = typeof(Language))]
        Reserved_0x98                           = 152,

        [LocalisableDescription("DevicetypeReserved_0x99",          LocalisationResourceType = typeof(Language))]
        Reserved_0x99                           = 153,

        [LocalisableDescription("DevicetypeReserved_0x9A",          LocalisationResourceType = typeof(Language))]
        Reserved_0x9A                           = 154,

        [LocalisableDescription("DevicetypeReserved_0x9B",          LocalisationResourceType = typeof(Language))]
        Reserved_0x9B                           = 155,

        [LocalisableDescription("DevicetypeReserved_0x9C",          LocalisationResourceType = typeof(Language))]
        Reserved_0x9C                           = 156,

        [LocalisableDescription("DevicetypeReserved_0x9D",          LocalisationResourceType = typeof(Language))]
        Reserved_0x9D                           = 157,

        [LocalisableDescription("DevicetypeReserved_0x9E",          LocalisationResourceType = typeof(Language))]
        Reserved_0x9E                           = 158,

        [LocalisableDescription("DevicetypeReserved_0x9F",          LocalisationResourceType = typeof(Language))]
        Reserved_0x9F                           = 159,

        /// <summary>
        /// 0xA0 is 10×16 = 160. From here the high digit is a letter, A to F standing for 10 to 15.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xA0",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA0                           = 160,

        [LocalisableDescription("DevicetypeReserved_0xA1",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA1                           = 161,

        [LocalisableDescription("DevicetypeReserved_0xA2",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA2                           = 162,

        [LocalisableDescription("DevicetypeReserved_0xA3",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA3                           = 163,

        [LocalisableDescription("DevicetypeReserved_0xA4",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA4                           = 164,

        [LocalisableDescription("DevicetypeReserved_0xA5",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA5                           = 165,

        [LocalisableDescription("DevicetypeReserved_0xA6",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA6                           = 166,

        [LocalisableDescription("DevicetypeReserved_0xA7",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA7                           = 167,

        [LocalisableDescription("DevicetypeReserved_0xA8",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA8                           = 168,

        [LocalisableDescription("DevicetypeReserved_0xA9",          LocalisationResourceType = typeof(Language))]
        Reserved_0xA9                           = 169,

        [LocalisableDescription("DevicetypeReserved_0xAA",          LocalisationResourceType = typeof(Language))]
        Reserved_0xAA                           = 170,

        [LocalisableDescription("DevicetypeReserved_0xAB",          LocalisationResourceType = typeof(Language))]
        Reserved_0xAB                           = 171,

        [LocalisableDescription("DevicetypeReserved_0xAC",          LocalisationResourceType = typeof(Language))]
        Reserved_0xAC                           = 172,

        [LocalisableDescription("DevicetypeReserved_0xAD",          LocalisationResourceType = typeof(Language))]
        Reserved_0xAD                           = 173,

        [LocalisableDescription("DevicetypeReserved_0xAE",          LocalisationResourceType = typeof(Language))]
        Reserved_0xAE                           = 174,

        [LocalisableDescription("DevicetypeReserved_0xAF",          LocalisationResourceType = typeof(Language))]
        Reserved_0xAF                           = 175,

        /// <summary>
        /// 0xB0 is 11×16 = 176, and 0xBF at the end of this row is 176+15 = 191.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xB0",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB0                           = 176,

        [LocalisableDescription("DevicetypeReserved_0xB1",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB1                           = 177,

        [LocalisableDescription("DevicetypeReserved_0xB2",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB2                           = 178,

        [LocalisableDescription("DevicetypeReserved_0xB3",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB3                           = 179,

        [LocalisableDescription("DevicetypeReserved_0xB4",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB4                           = 180,

        [LocalisableDescription("DevicetypeReserved_0xB5",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB5                           = 181,

        [LocalisableDescription("DevicetypeReserved_0xB6",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB6                           = 182,

        [LocalisableDescription("DevicetypeReserved_0xB7",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB7                           = 183,

        [LocalisableDescription("DevicetypeReserved_0xB8",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB8                           = 184,

        [LocalisableDescription("DevicetypeReserved_0xB9",          LocalisationResourceType = typeof(Language))]
        Reserved_0xB9                           = 185,

        [LocalisableDescription("DevicetypeReserved_0xBA",          LocalisationResourceType = typeof(Language))]
        Reserved_0xBA                           = 186,

        [LocalisableDescription("DevicetypeReserved_0xBB",          LocalisationResourceType = typeof(Language))]
        Reserved_0xBB                           = 187,

        [LocalisableDescription("DevicetypeReserved_0xBC",          LocalisationResourceType = typeof(Language))]
        Reserved_0xBC                           = 188,

        [LocalisableDescription("DevicetypeReserved_0xBD",          LocalisationResourceType = typeof(Language))]
        Reserved_0xBD                           = 189,

        [LocalisableDescription("DevicetypeReserved_0xBE",          LocalisationResourceType = typeof(Language))]
        Reserved_0xBE                           = 190,

        [LocalisableDescription("DevicetypeReserved_0xBF",          LocalisationResourceType = typeof(Language))]
        Reserved_0xBF                           = 191,

        /// <summary>
        /// 0xC0 is 12×16 = 192. The numbers continue to rise by one per member, with no gaps or
        /// repeats.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xC0",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC0                           = 192,

        [LocalisableDescription("DevicetypeReserved_0xC1",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC1                           = 193,

        [LocalisableDescription("DevicetypeReserved_0xC2",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC2                           = 194,

        [LocalisableDescription("DevicetypeReserved_0xC3",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC3                           = 195,

        [LocalisableDescription("DevicetypeReserved_0xC4",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC4                           = 196,

        [LocalisableDescription("DevicetypeReserved_0xC5",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC5                           = 197,

        [LocalisableDescription("DevicetypeReserved_0xC6",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC6                           = 198,

        [LocalisableDescription("DevicetypeReserved_0xC7",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC7                           = 199,

        [LocalisableDescription("DevicetypeReserved_0xC8",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC8                           = 200,

        [LocalisableDescription("DevicetypeReserved_0xC9",          LocalisationResourceType = typeof(Language))]
        Reserved_0xC9                           = 201,

        [LocalisableDescription("DevicetypeReserved_0xCA",          LocalisationResourceType = typeof(Language))]
        Reserved_0xCA                           = 202,

        [LocalisableDescription("DevicetypeReserved_0xCB",          LocalisationResourceType = typeof(Language))]
        Reserved_0xCB                           = 203,

        [LocalisableDescription("DevicetypeReserved_0xCC",          LocalisationResourceType = typeof(Language))]
        Reserved_0xCC                           = 204,

        [LocalisableDescription("DevicetypeReserved_0xCD",          LocalisationResourceType = typeof(Language))]
        Reserved_0xCD                           = 205,

        [LocalisableDescription("DevicetypeReserved_0xCE",          LocalisationResourceType = typeof(Language))]
        Reserved_0xCE                           = 206,

        [LocalisableDescription("DevicetypeReserved_0xCF",          LocalisationResourceType = typeof(Language))]
        Reserved_0xCF                           = 207,

        /// <summary>
        /// 0xD0 is 13×16 = 208.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xD0",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD0                           = 208,

        [LocalisableDescription("DevicetypeReserved_0xD1",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD1                           = 209,

        [LocalisableDescription("DevicetypeReserved_0xD2",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD2                           = 210,

        [LocalisableDescription("DevicetypeReserved_0xD3",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD3                           = 211,

        [LocalisableDescription("DevicetypeReserved_0xD4",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD4                           = 212,

        [LocalisableDescription("DevicetypeReserved_0xD5",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD5                           = 213,

        [LocalisableDescription("DevicetypeReserved_0xD6",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD6                           = 214,

        [LocalisableDescription("DevicetypeReserved_0xD7",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD7                           = 215,

        [LocalisableDescription("DevicetypeReserved_0xD8",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD8                           = 216,

        [LocalisableDescription("DevicetypeReserved_0xD9",          LocalisationResourceType = typeof(Language))]
        Reserved_0xD9                           = 217,

        [LocalisableDescription("DevicetypeReserved_0xDA",          LocalisationResourceType = typeof(Language))]
        Reserved_0xDA                           = 218,

        [LocalisableDescription("DevicetypeReserved_0xDB",          LocalisationResourceType = typeof(Language))]
        Reserved_0xDB                           = 219,

        [LocalisableDescription("DevicetypeReserved_0xDC",          LocalisationResourceType = typeof(Language))]
        Reserved_0xDC                           = 220,

        [LocalisableDescription("DevicetypeReserved_0xDD",          LocalisationResourceType = typeof(Language))]
        Reserved_0xDD                           = 221,

        [LocalisableDescription("DevicetypeReserved_0xDE",          LocalisationResourceType = typeof(Language))]
        Reserved_0xDE                           = 222,

        [LocalisableDescription("DevicetypeReserved_0xDF",          LocalisationResourceType = typeof(Language))]
        Reserved_0xDF                           = 223,

        /// <summary>
        /// 0xE0 is 14×16 = 224. Only 32 values remain before the byte range is exhausted.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xE0",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE0                           = 224,

        [LocalisableDescription("DevicetypeReserved_0xE1",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE1                           = 225,

        [LocalisableDescription("DevicetypeReserved_0xE2",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE2                           = 226,

        [LocalisableDescription("DevicetypeReserved_0xE3",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE3                           = 227,

        [LocalisableDescription("DevicetypeReserved_0xE4",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE4                           = 228,

        [LocalisableDescription("DevicetypeReserved_0xE5",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE5                           = 229,

        [LocalisableDescription("DevicetypeReserved_0xE6",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE6                           = 230,

        [LocalisableDescription("DevicetypeReserved_0xE7",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE7                           = 231,

        [LocalisableDescription("DevicetypeReserved_0xE8",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE8                           = 232,

        [LocalisableDescription("DevicetypeReserved_0xE9",          LocalisationResourceType = typeof(Language))]
        Reserved_0xE9                           = 233,

        [LocalisableDescription("DevicetypeReserved_0xEA",          LocalisationResourceType = typeof(Language))]
        Reserved_0xEA                           = 234,

        [LocalisableDescription("DevicetypeReserved_0xEB",          LocalisationResourceType = typeof(Language))]
        Reserved_0xEB                           = 235,

        [LocalisableDescription("DevicetypeReserved_0xEC",          LocalisationResourceType = typeof(Language))]
        Reserved_0xEC                           = 236,

        [LocalisableDescription("DevicetypeReserved_0xED",          LocalisationResourceType = typeof(Language))]
        Reserved_0xED                           = 237,

        [LocalisableDescription("DevicetypeReserved_0xEE",          LocalisationResourceType = typeof(Language))]
        Reserved_0xEE                           = 238,

        [LocalisableDescription("DevicetypeReserved_0xEF",          LocalisationResourceType = typeof(Language))]
        Reserved_0xEF                           = 239,

        /// <summary>
        /// 0xF0 is 15×16 = 240. The last sixteen members fill 240 through 255.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xF0",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF0                           = 240,

        [LocalisableDescription("DevicetypeReserved_0xF1",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF1                           = 241,

        [LocalisableDescription("DevicetypeReserved_0xF2",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF2                           = 242,

        [LocalisableDescription("DevicetypeReserved_0xF3",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF3                           = 243,

        [LocalisableDescription("DevicetypeReserved_0xF4",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF4                           = 244,

        [LocalisableDescription("DevicetypeReserved_0xF5",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF5                           = 245,

        [LocalisableDescription("DevicetypeReserved_0xF6",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF6                           = 246,

        [LocalisableDescription("DevicetypeReserved_0xF7",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF7                           = 247,

        [LocalisableDescription("DevicetypeReserved_0xF8",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF8                           = 248,

        [LocalisableDescription("DevicetypeReserved_0xF9",          LocalisationResourceType = typeof(Language))]
        Reserved_0xF9                           = 249,

        [LocalisableDescription("DevicetypeReserved_0xFA",          LocalisationResourceType = typeof(Language))]
        Reserved_0xFA                           = 250,

        [LocalisableDescription("DevicetypeReserved_0xFB",          LocalisationResourceType = typeof(Language))]
        Reserved_0xFB                           = 251,

        /// <summary>
        /// 0xFC is 15×16+12 = 252, three below the end of the range.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xFC",          LocalisationResourceType = typeof(Language))]
        Reserved_0xFC                           = 252,

        [LocalisableDescription("DevicetypeReserved_0xFD",          LocalisationResourceType = typeof(Language))]
        Reserved_0xFD                           = 253,

        [LocalisableDescription("DevicetypeReserved_0xFE",          LocalisationResourceType = typeof(Language))]
        Reserved_0xFE                           = 254,

        /// <summary>
        /// Reserved_0xFF is 255, byte.MaxValue, so it is the last value the backing type can hold.
        /// A member appended after it without an explicit value would be numbered 256 and fail to
        /// compile, and any explicit value would have to duplicate an existing number.
        /// </summary>
        [LocalisableDescription("DevicetypeReserved_0xFF",          LocalisationResourceType = typeof(Language))]
        Reserved_0xFF                           = 255
    }
}
