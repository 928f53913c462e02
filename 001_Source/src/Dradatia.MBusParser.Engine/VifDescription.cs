/*
 * Names the kinds of quantity a value information field can describe: 103 members with implicit
 * values, numbered in declaration order from None = 0 to AccessNumber = 102. Every member's
 * LocalisableDescription key is VIFDescription followed by the member name exactly as written.
 * DescriptionEnumConverter is the enum's type converter. The key is a literal string, so renaming
 * a member does not change its key. Because no value is written out, inserting, removing or
 * reordering a member renumbers every member after it, and any number stored or compared elsewhere
 * changes with it.
 */
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum VifDescription
    {
        /// <summary>
        /// None is 0, so default(VifDescription) and a zero-filled field read as None, not as
        /// NoVIF, which is 80.
        /// </summary>
        [LocalisableDescription("VIFDescriptionNone", LocalisationResourceType = typeof(Language))]
        None,

        /// <summary>
        /// Energy, Volume and Mass hold 1, 2 and 3, the same numbers as in UnitGroup. The two enums
        /// diverge from 4 on (OnTime against Duration), so a cast between them is not a mapping.
        /// </summary>
        [LocalisableDescription("VIFDescriptionEnergy", LocalisationResourceType = typeof(Language))]
        Energy,

        /// <summary>
        /// Volume is 2 and deprecatedVolume is 31, a separate member, so a test for Volume alone
        /// never matches the deprecated one.
        /// </summary>
        [LocalisableDescription("VIFDescriptionVolume", LocalisationResourceType = typeof(Language))]
        Volume,

        [LocalisableDescription("VIFDescriptionMass", LocalisationResourceType = typeof(Language))]
        Mass,

        [LocalisableDescription("VIFDescriptionOnTime", LocalisationResourceType = typeof(Language))]
        OnTime,

        [LocalisableDescription("VIFDescriptionOperatingTime", LocalisationResourceType = typeof(Language))]
        OperatingTime,

        [LocalisableDescription("VIFDescriptionPower", LocalisationResourceType = typeof(Language))]
        Power,

        /// <summary>
        /// VolumeFlow is 7; its deprecated counterpart is 32.
        /// </summary>
        [LocalisableDescription("VIFDescriptionVolumeFlow", LocalisationResourceType = typeof(Language))]
        VolumeFlow,

        [LocalisableDescription("VIFDescriptionMassFlow", LocalisationResourceType = typeof(Language))]
        MassFlow,

        /// <summary>
        /// FlowTemperature 9 to ExternalTemperature 12 are consecutive, and their deprecated
        /// counterparts sit at 37 to 40 in the same order. While that order holds, each current
        /// member plus 28 gives its deprecated counterpart.
        /// </summary>
        [LocalisableDescription("VIFDescriptionFlowTemperature", LocalisationResourceType = typeof(Language))]
        FlowTemperature,

        [LocalisableDescription("VIFDescriptionReturnTemperature", LocalisationResourceType = typeof(Language))]
        ReturnTemperature,

        [LocalisableDescription("VIFDescriptionTemperatureDifference", LocalisationResourceType = typeof(Language))]
        TemperatureDifference,

        [LocalisableDescription("VIFDescriptionExternalTemperature", LocalisationResourceType = typeof(Language))]
        ExternalTemperature,

        /// <summary>
        /// Pressure is 13 here but 9 in UnitGroup.
        /// </summary>
        [LocalisableDescription("VIFDescriptionPressure", LocalisationResourceType = typeof(Language))]
        Pressure,

        /// <summary>
        /// TimePoint is 14. TimePointsecond (75) and TimePointofDayChange (90) are separate
        /// members.
        /// </summary>
        [LocalisableDescription("VIFDescriptionTimePoint", LocalisationResourceType = typeof(Language))]
        TimePoint,

        [LocalisableDescription("VIFDescriptionHeatCostAllocator", LocalisationResourceType = typeof(Language))]
        HeatCostAllocator,

        [LocalisableDescription("VIFDescriptionReserved", LocalisationResourceType = typeof(Language))]
        Reserved,

        [LocalisableDescription("VIFDescriptionAveragingduration", LocalisationResourceType = typeof(Language))]
        Averagingduration,

        [LocalisableDescription("VIFDescriptionActualityDuration", LocalisationResourceType = typeof(Language))]
        ActualityDuration,

        [LocalisableDescription("VIFDescriptionFabricationNumber", LocalisationResourceType = typeof(Language))]
        FabricationNumber,

        /// <summary>
        /// EnhancedIdentification is 20, while MbusDataTypes.EnhancedIdentificationTypes is 8193,
        /// so casting one to the other gives no match.
        /// </summary>
        [LocalisableDescription("VIFDescriptionEnhancedIdentification", LocalisationResourceType = typeof(Language))]
        EnhancedIdentification,

        [LocalisableDescription("VIFDescriptionBusAddress", LocalisationResourceType = typeof(Language))]
        BusAddress,

        /// <summary>
        /// TableFB 22, PlainASCIIVIF 23 and TableFD 24 are adjacent, and AnyVIF follows at 25.
        /// </summary>
        [LocalisableDescription("VIFDescriptionTableFB", LocalisationResourceType = typeof(Language))]
        TableFB,

        [LocalisableDescription("VIFDescriptionPlainASCIIVIF", LocalisationResourceType = typeof(Language))]
        PlainASCIIVIF,

        [LocalisableDescription("VIFDescriptionTableFD", LocalisationResourceType = typeof(Language))]
        TableFD,

        [LocalisableDescription("VIFDescriptionAnyVIF", LocalisationResourceType = typeof(Language))]
        AnyVIF,

        /// <summary>
        /// Manufacturerspecific is 26, distinct from Datacontainerformanufacturerspecificprotocoll
        /// at 101.
        /// </summary>
        [LocalisableDescription("VIFDescriptionManufacturerspecific", LocalisationResourceType = typeof(Language))]
        Manufacturerspecific,

        [LocalisableDescription("VIFDescriptionReactiveEnergy", LocalisationResourceType = typeof(Language))]
        ReactiveEnergy,

        [LocalisableDescription("VIFDescriptionApparentEnergy", LocalisationResourceType = typeof(Language))]
        ApparentEnergy,

        [LocalisableDescription("VIFDescriptionReactivepower", LocalisationResourceType = typeof(Language))]
        Reactivepower,

        [LocalisableDescription("VIFDescriptionRelativehumidity", LocalisationResourceType = typeof(Language))]
        Relativehumidity,

        /// <summary>
        /// deprecatedVolume (31) and deprecatedVolumeFlow (32) start with a lower-case letter, and
        /// their keys keep that exact spelling.
        /// </summary>
        [LocalisableDescription("VIFDescriptiondeprecatedVolume", LocalisationResourceType = typeof(Language))]
        deprecatedVolume,

        [LocalisableDescription("VIFDescriptiondeprecatedVolumeFlow", LocalisationResourceType = typeof(Language))]
        deprecatedVolumeFlow,

        [LocalisableDescription("VIFDescriptionPhaseUU", LocalisationResourceType = typeof(Language))]
        PhaseUU,

        [LocalisableDescription("VIFDescriptionPhaseUI", LocalisationResourceType = typeof(Language))]
        PhaseUI,

        /// <summary>
        /// Frequency is 35 here and 15 in UnitGroup.
        /// </summary>
        [LocalisableDescription("VIFDescriptionFrequency", LocalisationResourceType = typeof(Language))]
        Frequency,

        [LocalisableDescription("VIFDescriptionApparentPower", LocalisationResourceType = typeof(Language))]
        ApparentPower,

        [LocalisableDescription("VIFDescriptiondeprecatedFlowTemperature", LocalisationResourceType = typeof(Language))]
        deprecatedFlowTemperature,

        [LocalisableDescription("VIFDescriptiondeprecatedReturnTemperature", LocalisationResourceType = typeof(Language))]
        deprecatedReturnTemperature,

        [LocalisableDescription("VIFDescriptiondeprecatedTemperatureDifference", LocalisationResourceType = typeof(Language))]
        deprecatedTemperatureDifference,

        [LocalisableDescription("VIFDescriptiondeprecatedExternalTemperature", LocalisationResourceType = typeof(Language))]
        deprecatedExternalTemperature,

        /// <summary>
        /// The deprecated ColdWarmTemperatureLimit comes first, at 41, one below the current member
        /// at 42. In the other deprecated pairs the current member comes first.
        /// </summary>
        [LocalisableDescription("VIFDescriptiondeprecatedColdWarmTemperatureLimit", LocalisationResourceType = typeof(Language))]
        deprecatedColdWarmTemperatureLimit,

        [LocalisableDescription("VIFDescriptionColdWarmTemperatureLimit", LocalisationResourceType = typeof(Language))]
        ColdWarmTemperatureLimit,

        [LocalisableDescription("VIFDescriptionCumulationCountMaxPower", LocalisationResourceType = typeof(Language))]
        CumulationCountMaxPower,

        [LocalisableDescription("VIFDescriptionCredit", LocalisationResourceType = typeof(Language))]
        Credit,

        [LocalisableDescription("VIFDescriptionDebit", LocalisationResourceType = typeof(Language))]
        Debit,

        /// <summary>
        /// Uniquemessageidentification (46) through SoftwareVersionNr (53) run consecutively.
        /// HardwareVersionNr, FirmwareVersionNr and SoftwareVersionNr hold 51, 52 and 53.
        /// </summary>
        [LocalisableDescription("VIFDescriptionUniquemessageidentification", LocalisationResourceType = typeof(Language))]
        Uniquemessageidentification,

        /// <summary>
        /// This member is the VifDescription value 47. It is not the separate Devicetype type that
        /// IMbusTelegram uses for LinkDevicetype.
        /// </summary>
        [LocalisableDescription("VIFDescriptionDevicetype", LocalisationResourceType = typeof(Language))]
        Devicetype,

        [LocalisableDescription("VIFDescriptionManufacturer", LocalisationResourceType = typeof(Language))]
        Manufacturer,

        [LocalisableDescription("VIFDescriptionParametersetidentification", LocalisationResourceType = typeof(Language))]
        Parametersetidentification,

        [LocalisableDescription("VIFDescriptionModelVersion", LocalisationResourceType = typeof(Language))]
        ModelVersion,

        [LocalisableDescription("VIFDescriptionHardwareVersionNr", LocalisationResourceType = typeof(Language))]
        HardwareVersionNr,

        [LocalisableDescription("VIFDescriptionFirmwareVersionNr", LocalisationResourceType = typeof(Language))]
        FirmwareVersionNr,

        [LocalisableDescription("VIFDescriptionSoftwareVersionNr", LocalisationResourceType = typeof(Language))]
        SoftwareVersionNr,

        [LocalisableDescription("VIFDescriptionCustomerLocation", LocalisationResourceType = typeof(Language))]
        CustomerLocation,

        [LocalisableDescription("VIFDescriptionCustomerNr", LocalisationResourceType = typeof(Language))]
        CustomerNr,

        /// <summary>
        /// AccessCodeUser (56) to AccessCodeDeveloper (59) are consecutive, so a range check from
        /// 56 to 59 picks exactly these four as long as nothing is inserted between them.
        /// </summary>
        [LocalisableDescription("VIFDescriptionAccessCodeUser", LocalisationResourceType = typeof(Language))]
        AccessCodeUser,

        [LocalisableDescription("VIFDescriptionAccessCodeOperator", LocalisationResourceType = typeof(Language))]
        AccessCodeOperator,

        [LocalisableDescription("VIFDescriptionAccessCodeSYSOP", LocalisationResourceType = typeof(Language))]
        AccessCodeSYSOP,

        [LocalisableDescription("VIFDescriptionAccessCodeDeveloper", LocalisationResourceType = typeof(Language))]
        AccessCodeDeveloper,

        /// <summary>
        /// Password is 60; it follows the access codes but lies outside that 56 to 59 run.
        /// </summary>
        [LocalisableDescription("VIFDescriptionPassword", LocalisationResourceType = typeof(Language))]
        Password,

        /// <summary>
        /// There is no [Flags] here, so combining members with | yields numbers that name other
        /// members. For example, ErrorFlagsbinary 61 | ErrorMask 62 = 63, which is Securitykey.
        /// </summary>
        [LocalisableDescription("VIFDescriptionErrorFlagsbinary", LocalisationResourceType = typeof(Language))]
        ErrorFlagsbinary,

        [LocalisableDescription("VIFDescriptionErrorMask", LocalisationResourceType = typeof(Language))]
        ErrorMask,

        [LocalisableDescription("VIFDescriptionSecuritykey", LocalisationResourceType = typeof(Language))]
        Securitykey,

        /// <summary>
        /// DigitalOutputbinary is 64 and DigitalInputbinary is 65.
        /// </summary>
        [LocalisableDescription("VIFDescriptionDigitalOutputbinary", LocalisationResourceType = typeof(Language))]
        DigitalOutputbinary,

        [LocalisableDescription("VIFDescriptionDigitalInputbinary", LocalisationResourceType = typeof(Language))]
        DigitalInputbinary,

        [LocalisableDescription("VIFDescriptionBaudrate", LocalisationResourceType = typeof(Language))]
        Baudrate,

        [LocalisableDescription("VIFDescriptionResponseDelaytime", LocalisationResourceType = typeof(Language))]
        ResponseDelaytime,

        [LocalisableDescription("VIFDescriptionRetry", LocalisationResourceType = typeof(Language))]
        Retry,

        [LocalisableDescription("VIFDescriptionRemotecontrol", LocalisationResourceType = typeof(Language))]
        Remotecontrol,

        /// <summary>
        /// FirstStorageNr 70, LastStorageNr 71, SizeofStorage 72 and StorageInterval 73 run in that
        /// order.
        /// </summary>
        [LocalisableDescription("VIFDescriptionFirstStorageNr", LocalisationResourceType = typeof(Language))]
        FirstStorageNr,

        [LocalisableDescription("VIFDescriptionLastStorageNr", LocalisationResourceType = typeof(Language))]
        LastStorageNr,

        [LocalisableDescription("VIFDescriptionSizeofStorage", LocalisationResourceType = typeof(Language))]
        SizeofStorage,

        [LocalisableDescription("VIFDescriptionStorageInterval", LocalisationResourceType = typeof(Language))]
        StorageInterval,

        [LocalisableDescription("VIFDescriptionOperatorspecificdata", LocalisationResourceType = typeof(Language))]
        Operatorspecificdata,

        [LocalisableDescription("VIFDescriptionTimePointsecond", LocalisationResourceType = typeof(Language))]
        TimePointsecond,

        [LocalisableDescription("VIFDescriptionDurationsincelastreadout", LocalisationResourceType = typeof(Language))]
        Durationsincelastreadout,

        /// <summary>
        /// StartofTariff 77, DurationofTariff 78 and PeriodofTariff 79 are consecutive, and NoVIF
        /// follows directly at 80.
        /// </summary>
        [LocalisableDescription("VIFDescriptionStartofTariff", LocalisationResourceType = typeof(Language))]
        StartofTariff,

        [LocalisableDescription("VIFDescriptionDurationofTariff", LocalisationResourceType = typeof(Language))]
        DurationofTariff,

        [LocalisableDescription("VIFDescriptionPeriodofTariff", LocalisationResourceType = typeof(Language))]
        PeriodofTariff,

        /// <summary>
        /// NoVIF (80) and None (0) are different members, so a check for one does not catch the
        /// other.
        /// </summary>
        [LocalisableDescription("VIFDescriptionNoVIF", LocalisationResourceType = typeof(Language))]
        NoVIF,

        [LocalisableDescription("VIFDescriptionDatacontainerforwirelessMBusprotocol", LocalisationResourceType = typeof(Language))]
        DatacontainerforwirelessMBusprotocol,

        [LocalisableDescription("VIFDescriptionPeriodofnominaldatatransmissions", LocalisationResourceType = typeof(Language))]
        Periodofnominaldatatransmissions,

        /// <summary>
        /// Voltage 83 and Current 84 differ from UnitGroup's Voltage 11 and Current 12.
        /// </summary>
        [LocalisableDescription("VIFDescriptionVoltage", LocalisationResourceType = typeof(Language))]
        Voltage,

        [LocalisableDescription("VIFDescriptionCurrent", LocalisationResourceType = typeof(Language))]
        Current,

        [LocalisableDescription("VIFDescriptionResetCounter", LocalisationResourceType = typeof(Language))]
        ResetCounter,

        [LocalisableDescription("VIFDescriptionCumulationCounter", LocalisationResourceType = typeof(Language))]
        CumulationCounter,

        [LocalisableDescription("VIFDescriptionControlSignal", LocalisationResourceType = typeof(Language))]
        ControlSignal,

        [LocalisableDescription("VIFDescriptionDayofWeek", LocalisationResourceType = typeof(Language))]
        DayofWeek,

        [LocalisableDescription("VIFDescriptionWeekNumber", LocalisationResourceType = typeof(Language))]
        WeekNumber,

        [LocalisableDescription("VIFDescriptionTimePointofDayChange", LocalisationResourceType = typeof(Language))]
        TimePointofDayChange,

        [LocalisableDescription("VIFDescriptionStateofParameterActivation", LocalisationResourceType = typeof(Language))]
        StateofParameterActivation,

        [LocalisableDescription("VIFDescriptionSpecialSupplierInfo", LocalisationResourceType = typeof(Language))]
        SpecialSupplierInfo,

        [LocalisableDescription("VIFDescriptionDurationsincelastCumulation", LocalisationResourceType = typeof(Language))]
        DurationsincelastCumulation,

        /// <summary>
        /// OperatingTimeBattery is 94, separate from OperatingTime at 5.
        /// </summary>
        [LocalisableDescription("VIFDescriptionOperatingTimeBattery", LocalisationResourceType = typeof(Language))]
        OperatingTimeBattery,

        [LocalisableDescription("VIFDescriptionDateandTimeofBatteryChange", LocalisationResourceType = typeof(Language))]
        DateandTimeofBatteryChange,

        [LocalisableDescription("VIFDescriptionRFlevelunits", LocalisationResourceType = typeof(Language))]
        RFlevelunits,

        /// <summary>
        /// DaylightsavingsTypeK (97) and ListeningwindowsmanagementTypeL (98) are sequence numbers.
        /// MbusDataTypes uses 1024 and 2048 for TypeK and TypeL, so neither enum converts to the
        /// other by cast.
        /// </summary>
        [LocalisableDescription("VIFDescriptionDaylightsavingsTypeK", LocalisationResourceType = typeof(Language))]
        DaylightsavingsTypeK,

        [LocalisableDescription("VIFDescriptionListeningwindowsmanagementTypeL", LocalisationResourceType = typeof(Language))]
        ListeningwindowsmanagementTypeL,

        [LocalisableDescription("VIFDescriptionRemainingBatteryLifetime", LocalisationResourceType = typeof(Language))]
        RemainingBatteryLifetime,

        [LocalisableDescription("VIFDescriptionNumberOfMeterStops", LocalisationResourceType = typeof(Language))]
        NumberOfMeterStops,

        [LocalisableDescription("VIFDescriptionDatacontainerformanufacturerspecificprotocoll", LocalisationResourceType = typeof(Language))]
        Datacontainerformanufacturerspecificprotocoll,

        /// <summary>
        /// AccessNumber is the last member and holds 102. Appending a new member after it leaves
        /// every existing number unchanged; adding one anywhere else shifts all the members below
        /// it.
        /// </summary>
        [LocalisableDescription("VIFDescriptionAccessNumber", LocalisationResourceType = typeof(Language))]
        AccessNumber
    }
}
