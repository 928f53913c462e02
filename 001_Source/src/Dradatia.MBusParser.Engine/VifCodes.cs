/*
 * Builds the lookup table that turns a VIF byte sequence into an object holding that code's
 * description, unit, scaling factor or constant. Keys are one byte for codes 0x00 to 0x7f, or two
 * bytes for codes that start with 0xfc. The single private static method allocates a dictionary
 * keyed by byte arrays, adds exactly 256 entries in ascending code order and returns it. Nothing
 * is cached or shared inside this part of the class. Six value kinds occur: text-only
 * descriptions, units with a Dimension, replacement units with conversion numbers, factors,
 * constants, and one non-metric unit. Every later lookup depends on the comparer passed to the
 * dictionary, because keys are arrays.
 */
using System.Collections.Generic;

using Dradatia.Quantities;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// VIF-Codes of the MBUS standard for decimal encoded units
    /// </summary>
    internal partial class VifCodes
    {
        /// <summary>
        /// Each call builds and returns a new mutable dictionary, so any caching or read-only
        /// wrapping has to be done by the caller. Dictionary.Add throws ArgumentException when a
        /// key already present compares equal under the supplied comparer. A repeated or mistyped
        /// key therefore fails when the table is built rather than silently replacing an earlier
        /// entry. The method takes no input and has no failure path other than such an exception.
        /// </summary>
        private static Dictionary<byte[], VifCodeCombinable> CreateVifCombinableTable()
        {
            // The capacity of 256 equals the number of entries added below: 128 single-byte codes
            // (0x00 to 0x7f) plus 128 two-byte codes (0xfc followed by 0x00 to 0x7f). Adding more
            // codes only makes the dictionary grow. The comparer matters because every key is a
            // separately created array. Default array equality compares references, so without a
            // comparer that looks at contents, no lookup using a freshly built array could ever
            // find an entry.
            var result = new Dictionary<byte[], VifCodeCombinable>(256, new ByteArrayComparer());

            // primary VIF-Codes 
            result.Add(new byte[] { 0x00 }, new VifCodeCombinableDescription(
                    new byte[] { 0x00 },
                    () => Language.VIFCombinableDescriptionNoError));
            // Every code from 0x00 to 0x1f is a description entry built from just a code array and
            // a text delegate. None of them carries a Dimension or a data type, so the table
            // attaches no unit to this block. The lambda reads its Language member only when the
            // delegate is invoked, so the text is not fixed when the table is built.
            result.Add(new byte[] { 0x01 }, new VifCodeCombinableDescription(
                    new byte[] { 0x01 },
                    () => Language.VIFCombinableDescriptionToomanyDIFEs));
            // Each value gets its own new array holding the same bytes as its key, rather than
            // sharing the key instance. Key and value must stay byte-identical. Nothing in this
            // method compares them, so editing only one of the two arrays would give an entry
            // whose stored code differs from the code it is found under.
            result.Add(new byte[] { 0x02 }, new VifCodeCombinableDescription(
                    new byte[] { 0x02 },
                    () => Language.VIFCombinableDescriptionStoragenumbernotimplemented));
            // Codes 0x02 through 0x07 follow one pattern: each maps to a distinct Language text
            // through the two-argument description constructor. Changing the text for one of them
            // means pointing its lambda at a different Language member; the key and code arrays
            // stay as they are.
            result.Add(new byte[] { 0x03 }, new VifCodeCombinableDescription(
                    new byte[] { 0x03 },
                    () => Language.VIFCombinableDescriptionUnitnumbernotimplemented));
            result.Add(new byte[] { 0x04 }, new VifCodeCombinableDescription(
                    new byte[] { 0x04 },
                    () => Language.VIFCombinableDescriptionTariffnumbernotimplemented));
            result.Add(new byte[] { 0x05 }, new VifCodeCombinableDescription(
                    new byte[] { 0x05 },
                    () => Language.VIFCombinableDescriptionFunctionnotimplemented));
            result.Add(new byte[] { 0x06 }, new VifCodeCombinableDescription(
                    new byte[] { 0x06 },
                    () => Language.VIFCombinableDescriptionDataclassnotimplemented));
            result.Add(new byte[] { 0x07 }, new VifCodeCombinableDescription(
                    new byte[] { 0x07 },
                    () => Language.VIFCombinableDescriptionDatasizenotimplemented));
            // Codes 0x08, 0x09 and 0x0a all read the same Reserved text, as do 0x10 to 0x14, 0x19
            // to 0x1b and later blocks. Each still gets its own entry, so a reserved byte resolves
            // to an object instead of being absent from the dictionary. Callers can therefore tell
            // a reserved code apart from a byte that has no key at all.
            result.Add(new byte[] { 0x08 }, new VifCodeCombinableDescription(
                    new byte[] { 0x08 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x09 }, new VifCodeCombinableDescription(
                    new byte[] { 0x09 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x0a }, new VifCodeCombinableDescription(
                    new byte[] { 0x0a },
                    () => Language.VIFCombinableDescriptionReserved));
            // Codes 0x0b through 0x0f resume distinct texts after the reserved run. They are added
            // in plain ascending order; the dictionary does not depend on insertion order, so the
            // order only keeps the listing readable and easy to check for gaps.
            result.Add(new byte[] { 0x0b }, new VifCodeCombinableDescription(
                    new byte[] { 0x0b },
                    () => Language.VIFCombinableDescriptionToomanyVIFEs));
            result.Add(new byte[] { 0x0c }, new VifCodeCombinableDescription(
                    new byte[] { 0x0c },
                    () => Language.VIFCombinableDescriptionIllegalVIFGroup));
            result.Add(new byte[] { 0x0d }, new VifCodeCombinableDescription(
                    new byte[] { 0x0d },
                    () => Language.VIFCombinableDescriptionIllegalVIFExponent));
            result.Add(new byte[] { 0x0e }, new VifCodeCombinableDescription(
                    new byte[] { 0x0e },
                    () => Language.VIFCombinableDescriptionVIFDIFmismatch));
            result.Add(new byte[] { 0x0f }, new VifCodeCombinableDescription(
                    new byte[] { 0x0f },
                    () => Language.VIFCombinableDescriptionUnimplementedAction));
            // A second reserved run covers 0x10 to 0x14. Every entry there uses the same Language
            // member, and the only thing that distinguishes them is the byte in the key and code
            // arrays.
            result.Add(new byte[] { 0x10 }, new VifCodeCombinableDescription(
                    new byte[] { 0x10 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x11 }, new VifCodeCombinableDescription(
                    new byte[] { 0x11 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x12 }, new VifCodeCombinableDescription(
                    new byte[] { 0x12 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x13 }, new VifCodeCombinableDescription(
                    new byte[] { 0x13 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x14 }, new VifCodeCombinableDescription(
                    new byte[] { 0x14 },
                    () => Language.VIFCombinableDescriptionReserved));
            // Codes 0x15 to 0x18 each have their own text again. Like the rest of this block, they
            // pass no data type argument, so whichever constructor overload handles the
            // two-argument form decides their data type.
            result.Add(new byte[] { 0x15 }, new VifCodeCombinableDescription(
                    new byte[] { 0x15 },
                    () => Language.VIFCombinableDescriptionNodataavailableundefinedvalue));
            result.Add(new byte[] { 0x16 }, new VifCodeCombinableDescription(
                    new byte[] { 0x16 },
                    () => Language.VIFCombinableDescriptionDataoverflow));
            result.Add(new byte[] { 0x17 }, new VifCodeCombinableDescription(
                    new byte[] { 0x17 },
                    () => Language.VIFCombinableDescriptionDataunderflow));
            result.Add(new byte[] { 0x18 }, new VifCodeCombinableDescription(
                    new byte[] { 0x18 },
                    () => Language.VIFCombinableDescriptionDataerror));
            // Reserved entries 0x19 to 0x1b close the gap before the last four description codes
            // of the first block. Removing any of them would make that byte miss in a lookup
            // rather than resolve to the Reserved text.
            result.Add(new byte[] { 0x19 }, new VifCodeCombinableDescription(
                    new byte[] { 0x19 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x1a }, new VifCodeCombinableDescription(
                    new byte[] { 0x1a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x1b }, new VifCodeCombinableDescription(
                    new byte[] { 0x1b },
                    () => Language.VIFCombinableDescriptionReserved));
            // Codes 0x1c to 0x1f are the last text-only codes before the unit entries begin at
            // 0x20. A new code added at a boundary like this needs its entry kind chosen on its
            // own, not copied from the entry just above it.
            result.Add(new byte[] { 0x1c }, new VifCodeCombinableDescription(
                    new byte[] { 0x1c },
                    () => Language.VIFCombinableDescriptionPrematureendofrecord));
            result.Add(new byte[] { 0x1d }, new VifCodeCombinableDescription(
                    new byte[] { 0x1d },
                    () => Language.VIFCombinableDescriptionStandardconformdatacontent));
            result.Add(new byte[] { 0x1e }, new VifCodeCombinableDescription(
                    new byte[] { 0x1e },
                    () => Language.VIFCombinableDescriptionCompactprofilewithregisters));
            // 0x1f ends the run of 32 consecutive description entries. The next entry switches to
            // VifCodeCombinableUnit, which takes a unit string and a Dimension instead of a text
            // delegate.
            result.Add(new byte[] { 0x1f }, new VifCodeCombinableDescription(
                    new byte[] { 0x1f },
                    () => Language.VIFCombinableDescriptionCompactprofilewithoutregisters));
            
            // Going by the entries in this table, the five Dimension arguments line up as
            // exponents of mass, length, time, temperature and current. For example, "/s" puts -1
            // in the third place, "/kg" puts -1 in the first and "/A" puts -1 in the fifth. A new
            // unit entry should follow the same order, or derived units will get the wrong
            // exponents.
            result.Add(new byte[] { 0x20 }, new VifCodeCombinableUnit(
                    new byte[] { 0x20 },
                    "/s",
                    new Dimension(0, 0, -1, 0, 0)));
            // "/min" gets the same Dimension as "/s" because Dimension holds only exponents, not
            // scale. In this table, the unit string is the only thing that tells per-minute apart
            // from per-second. The same holds for "/h", "/d", "/week", "/month" and "/year" below,
            // which all use (0, 0, -1, 0, 0).
            result.Add(new byte[] { 0x21 }, new VifCodeCombinableUnit(
                    new byte[] { 0x21 },
                    "/min",
                    new Dimension(0, 0, -1, 0, 0)));
            result.Add(new byte[] { 0x22 }, new VifCodeCombinableUnit(
                    new byte[] { 0x22 },
                    "/h",
                    new Dimension(0, 0, -1, 0, 0)));
            result.Add(new byte[] { 0x23 }, new VifCodeCombinableUnit(
                    new byte[] { 0x23 },
                    "/d",
                    new Dimension(0, 0, -1, 0, 0)));
            // "/week" keeps the reciprocal-time exponent of the other per-period units. Weeks have
            // no fixed scale in seconds stored in this entry, so nothing here converts between
            // these per-period units numerically.
            result.Add(new byte[] { 0x24 }, new VifCodeCombinableUnit(
                    new byte[] { 0x24 },
                    "/week",
                    new Dimension(0, 0, -1, 0, 0)));
            result.Add(new byte[] { 0x25 }, new VifCodeCombinableUnit(
                    new byte[] { 0x25 },
                    "/month",
                    new Dimension(0, 0, -1, 0, 0)));
            // "/year" is the last of seven per-period units from 0x20 to 0x26. All seven share one
            // Dimension value and differ only in the unit text.
            result.Add(new byte[] { 0x26 }, new VifCodeCombinableUnit(
                    new byte[] { 0x26 },
                    "/year",
                    new Dimension(0, 0, -1, 0, 0)));
            // 0x27 is the only unit entry in the table built with Dimension.UndefinedDimension
            // instead of explicit exponents. Its unit text refers to revolutions or measurements,
            // which have no exponents in the five-place scheme used above.
            result.Add(new byte[] { 0x27 }, new VifCodeCombinableUnit(
                    new byte[] { 0x27 },
                    "/rev/meas.",
                    Dimension.UndefinedDimension));
            // Codes 0x28 to 0x2b are descriptions, not units, even though units surround them.
            // Their bits follow a pattern: bit 0 picks channel 0 or 1, and bit 1 picks input or
            // output. For example, 0x2a is 0010 1010, so bit 1 is set (output) and bit 0 is clear
            // (channel 0), which matches its Language member.
            result.Add(new byte[] { 0x28 }, new VifCodeCombinableDescription(
                    new byte[] { 0x28 },
                    () => Language.VIFCombinableDescriptionincrementperinputpulseoninputchannel0));
            result.Add(new byte[] { 0x29 }, new VifCodeCombinableDescription(
                    new byte[] { 0x29 },
                    () => Language.VIFCombinableDescriptionincrementperinputpulseoninputchannel1));
            result.Add(new byte[] { 0x2a }, new VifCodeCombinableDescription(
                    new byte[] { 0x2a },
                    () => Language.VIFCombinableDescriptionincrementperoutputpulseonoutputchannel0));
            result.Add(new byte[] { 0x2b }, new VifCodeCombinableDescription(
                    new byte[] { 0x2b },
                    () => Language.VIFCombinableDescriptionincrementperoutputpulseonoutputchannel1));
            // "/l" gets -3 in the length place, the inverse of a volume. The unit entries resume
            // here after the four pulse-channel descriptions.
            result.Add(new byte[] { 0x2c }, new VifCodeCombinableUnit(
                    new byte[] { 0x2c },
                    "/l",
                    new Dimension(0, -3, 0, 0, 0)));
            // "/m3" has exactly the same Dimension as "/l". As with the per-period units, the
            // factor of 1000 between litre and cubic metre is not recorded in this entry, only in
            // the unit text.
            result.Add(new byte[] { 0x2d }, new VifCodeCombinableUnit(
                    new byte[] { 0x2d },
                    "/m3",
                    new Dimension(0, -3, 0, 0, 0)));
            // "/kg" inverts mass, so only the first argument is non-zero. This is one of the
            // single-place entries used above to infer the argument order.
            result.Add(new byte[] { 0x2e }, new VifCodeCombinableUnit(
                    new byte[] { 0x2e },
                    "/kg",
                    new Dimension(-1, 0, 0, 0, 0)));
            // "/K" puts -1 in the fourth place, the temperature exponent. It is the building block
            // for the combined "/(K*l)" entry at 0x33.
            result.Add(new byte[] { 0x2f }, new VifCodeCombinableUnit(
                    new byte[] { 0x2f },
                    "/K",
                    new Dimension(0, 0, 0, -1, 0)));
            // Energy is mass × length² × time⁻², so "per kWh" inverts each exponent to give (-1,
            // -2, 2, 0, 0). The kilo prefix and the hour do not show up in the Dimension.
            result.Add(new byte[] { 0x30 }, new VifCodeCombinableUnit(
                    new byte[] { 0x30 },
                    "/kWh",
                    new Dimension(-1, -2, 2, 0, 0)));
            // "/GJ" has the same Dimension as "/kWh". The two differ only by the unit text, so any
            // numeric conversion between them has to come from somewhere other than this entry.
            result.Add(new byte[] { 0x31 }, new VifCodeCombinableUnit(
                    new byte[] { 0x31 },
                    "/GJ",
                    new Dimension(-1, -2, 2, 0, 0)));
            // Power is energy per time, so "per kW" has one more unit of time in the numerator
            // than "per kWh". The time exponent goes from 2 to 3, giving (-1, -2, 3, 0, 0).
            result.Add(new byte[] { 0x32 }, new VifCodeCombinableUnit(
                    new byte[] { 0x32 },
                    "/kW",
                    new Dimension(-1, -2, 3, 0, 0)));
            // The exponents add: "/K" (0, 0, 0, -1, 0) plus "/l" (0, -3, 0, 0, 0) gives (0, -3, 0,
            // -1, 0). This is the only two-part reciprocal unit in the table.
            result.Add(new byte[] { 0x33 }, new VifCodeCombinableUnit(
                    new byte[] { 0x33 },
                    "/(K*l)",
                    new Dimension(0, -3, 0, -1, 0)));
            // Voltage is power divided by current, so its reciprocal is the "/kW" exponents with
            // current raised by one: (-1, -2, 3, 0, 0) becomes (-1, -2, 3, 0, 1). This is the only
            // entry with a positive current exponent together with negative mass and length
            // exponents.
            result.Add(new byte[] { 0x34 }, new VifCodeCombinableUnit(
                    new byte[] { 0x34 },
                    "/V",
                    new Dimension(-1, -2, 3, 0, 1)));
            // "/A" puts -1 in the current place only. It is paired later with "*s/A" at 0x38,
            // which adds a positive time exponent to the same value.
            result.Add(new byte[] { 0x35 }, new VifCodeCombinableUnit(
                    new byte[] { 0x35 },
                    "/A",
                    new Dimension(0, 0, 0, 0, -1)));
            // 0x36 to 0x38 use a leading "*" in the unit text and positive time exponents, so they
            // multiply by time where the entries above divide. "*s" alone is (0, 0, 1, 0, 0).
            result.Add(new byte[] { 0x36 }, new VifCodeCombinableUnit(
                    new byte[] { 0x36 },
                    "*s",
                    new Dimension(0, 0, 1, 0, 0)));
            // The sum of "*s" (0, 0, 1, 0, 0) and "/V" (-1, -2, 3, 0, 1) gives (-1, -2, 4, 0, 1).
            // The time exponent rises from 3 to 4 because the extra second adds to the three
            // already in the reciprocal volt.
            result.Add(new byte[] { 0x37 }, new VifCodeCombinableUnit(
                    new byte[] { 0x37 },
                    "*s/V",
                    new Dimension(-1, -2, 4, 0, 1)));
            // "*s" (0, 0, 1, 0, 0) plus "/A" (0, 0, 0, 0, -1) gives (0, 0, 1, 0, -1). This is the
            // last VifCodeCombinableUnit in the table; later units come only from replacement
            // entries.
            result.Add(new byte[] { 0x38 }, new VifCodeCombinableUnit(
                    new byte[] { 0x38 },
                    "*s/A",
                    new Dimension(0, 0, 1, 0, -1)));
            // 0x39 is the first replacement-unit entry. It has the same shape as 0x6a, 0x6b, 0x6e
            // and 0x6f: PhysicalQuantity.Time, the text "Date+Time" in all three unit positions,
            // factors of one, 0.0M, and MbusDataTypes.DatetimeTypes. The duration entries at 0x50
            // to 0x67 pass MbusDataTypes.Unknown instead.
            result.Add(new byte[] { 0x39 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x39 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionStartof,
                    "Date+Time",
                    decimal.One,
                    "Date+Time",
                    decimal.One,
                    0.0M,
                    "Date+Time",
                    MbusDataTypes.DatetimeTypes));
            // 0x3a to 0x3c are two-argument descriptions again, and they sit between the 0x39 date
            // entry and the single non-metric entry at 0x3d.
            result.Add(new byte[] { 0x3a }, new VifCodeCombinableDescription(
                    new byte[] { 0x3a },
                    () => Language.VIFCombinableDescriptionVIFcontainsuncorrectedunitinsteadofcorrectedunit));
            result.Add(new byte[] { 0x3b }, new VifCodeCombinableDescription(
                    new byte[] { 0x3b },
                    () => Language.VIFCombinableDescriptionaccumulationonlyifpositivecontributionsForwardflowcontribution));
            // 0x3b and 0x3c form a pair of contribution-direction descriptions. The absolute-count
            // counterpart appears in the two-byte block as 0xfc 0x10.
            result.Add(new byte[] { 0x3c }, new VifCodeCombinableDescription(
                    new byte[] { 0x3c },
                    () => Language.VIFCombinableDescriptionaccumulationofabsvalueonlyifnegativecontributionsBackwardflow));
            // 0x3d is the only VifCodeCombinableNonMetricUnit in the table, and the only entry
            // whose constructor receives nothing but its code array. No text, unit string or
            // Dimension is supplied here.
            result.Add(new byte[] { 0x3d }, new VifCodeCombinableNonMetricUnit(new byte[] { 0x3d }));
            // 0x3e is a plain two-argument description. Only its neighbour 0x3f adds a data type.
            result.Add(new byte[] { 0x3e }, new VifCodeCombinableDescription(
                    new byte[] { 0x3e },
                    () => Language.VIFCombinableDescriptionValueatbaseconditions));
            // 0x3f is the only description entry whose data type argument is something other than
            // MbusDataTypes.DatetimeTypes. Here it passes TypeC_UnsignedInteger, so the
            // three-argument constructor overload also serves non-date types.
            result.Add(new byte[] { 0x3f }, new VifCodeCombinableDescription(
                    new byte[] { 0x3f },
                    () => Language.VIFCombinableDescriptionOBISdeclarationdatatypeCfollowsincaseofbinarycoding,
                    MbusDataTypes.TypeC_UnsignedInteger));
            // 0x40 to 0x4f form the limit block. Bit 3 separates lower limits (0x40 to 0x47) from
            // upper limits (0x48 to 0x4f). For example, 0x40 and 0x48 differ only by 0x08 and read
            // the lower and the upper limit value.
            result.Add(new byte[] { 0x40 }, new VifCodeCombinableDescription(
                    new byte[] { 0x40 },
                    () => Language.VIFCombinableDescriptionlowerlimitvalue));
            // 0x41 and its upper counterpart 0x49 are exceed counters. They use the two-argument
            // form, so no data type is attached.
            result.Add(new byte[] { 0x41 }, new VifCodeCombinableDescription(
                    new byte[] { 0x41 },
                    () => Language.VIFCombinableDescriptionNrexceedsoflowerlimit));
            // Inside each half of the limit block, bit 0 selects begin or end and bit 2 selects
            // first or last. Tracing 0x42 (…0010), 0x43 (…0011), 0x46 (…0110) and 0x47 (…0111)
            // gives begin first, end first, begin last and end last. All four carry DatetimeTypes.
            result.Add(new byte[] { 0x42 }, new VifCodeCombinableDescription(
                    new byte[] { 0x42 },
                    () => Language.VIFCombinableDescriptionBeginoffirstlowerlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            // 0x43 differs from 0x42 only in bit 0, switching begin to end while keeping the same
            // DatetimeTypes argument.
            result.Add(new byte[] { 0x43 }, new VifCodeCombinableDescription(
                    new byte[] { 0x43 },
                    () => Language.VIFCombinableDescriptionEndoffirstlowerlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            // 0x44 and 0x45 are reserved and use the two-argument form. This leaves bit 2 set with
            // bit 1 clear unused in the lower-limit half; the upper half mirrors it at 0x4c and
            // 0x4d.
            result.Add(new byte[] { 0x44 }, new VifCodeCombinableDescription(
                    new byte[] { 0x44 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x45 }, new VifCodeCombinableDescription(
                    new byte[] { 0x45 },
                    () => Language.VIFCombinableDescriptionReserved));
            // 0x46 sets bit 2 on top of 0x42, turning first into last. That bit has the same
            // meaning in the duration block at 0x50 and beyond.
            result.Add(new byte[] { 0x46 }, new VifCodeCombinableDescription(
                    new byte[] { 0x46 },
                    () => Language.VIFCombinableDescriptionBeginoflastlowerlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            result.Add(new byte[] { 0x47 }, new VifCodeCombinableDescription(
                    new byte[] { 0x47 },
                    () => Language.VIFCombinableDescriptionEndoflastlowerlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            // 0x48 opens the upper-limit half. Each entry from here to 0x4f is its lower-limit
            // twin plus 0x08, with the same constructor form and data type.
            result.Add(new byte[] { 0x48 }, new VifCodeCombinableDescription(
                    new byte[] { 0x48 },
                    () => Language.VIFCombinableDescriptionupperlimitvalue));
            result.Add(new byte[] { 0x49 }, new VifCodeCombinableDescription(
                    new byte[] { 0x49 },
                    () => Language.VIFCombinableDescriptionNrexceedsofupperlimit));
            // 0x4a is 0x42 + 0x08: the same begin-of-first meaning, moved to the upper limit,
            // again with DatetimeTypes.
            result.Add(new byte[] { 0x4a }, new VifCodeCombinableDescription(
                    new byte[] { 0x4a },
                    () => Language.VIFCombinableDescriptionBeginoffirstupperlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            result.Add(new byte[] { 0x4b }, new VifCodeCombinableDescription(
                    new byte[] { 0x4b },
                    () => Language.VIFCombinableDescriptionEndoffirstupperlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            // 0x4c and 0x4d repeat the reserved gap of 0x44 and 0x45 in the upper half.
            result.Add(new byte[] { 0x4c }, new VifCodeCombinableDescription(
                    new byte[] { 0x4c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0x4d }, new VifCodeCombinableDescription(
                    new byte[] { 0x4d },
                    () => Language.VIFCombinableDescriptionReserved));
            // 0x4e and 0x4f end the limit block with the begin and end of the last upper-limit
            // exceed. They mirror 0x46 and 0x47 exactly, shifted by 0x08.
            result.Add(new byte[] { 0x4e }, new VifCodeCombinableDescription(
                    new byte[] { 0x4e },
                    () => Language.VIFCombinableDescriptionBeginoflastupperlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            result.Add(new byte[] { 0x4f }, new VifCodeCombinableDescription(
                    new byte[] { 0x4f },
                    () => Language.VIFCombinableDescriptionEndoflastupperlimitexceed,
                    MbusDataTypes.DatetimeTypes));
            // The durations from 0x50 to 0x67 come in groups of four, and the low two bits choose
            // the unit: 00 s, 01 min, 10 h, 11 d. The numbers in each entry fit seconds per coded
            // unit next to "s" and hours per coded unit next to "h". For seconds, that gives 1 and
            // 1/3600, written as 0.000277777777777778, which times 3600 gives 1.0000000000000008.
            result.Add(new byte[] { 0x50 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x50 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstlowerlimitexceed,
                    "s",
                    1M,
                    "s",
                    0.000277777777777778M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // For minutes, the numbers are 60 s and 1/60 h, the latter rounded to
            // 0.0166666666666667. Multiplying back by 60 gives 1.000000000000002, not exactly one,
            // because decimal cannot hold 1/60 exactly.
            result.Add(new byte[] { 0x51 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x51 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstlowerlimitexceed,
                    "min",
                    60M,
                    "s",
                    0.0166666666666667M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // For hours, the numbers are 3600 s and 1 h. This is the one group member whose hour
            // factor is exactly one.
            result.Add(new byte[] { 0x52 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x52 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstlowerlimitexceed,
                    "h",
                    3600M,
                    "s",
                    1M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // For days, the numbers are 86400 s and 24 h. In every duration entry the seconds
            // number divided by 3600 equals the hours number: 86400 / 3600 = 24. Any new duration
            // entry should keep that relation.
            result.Add(new byte[] { 0x53 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x53 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstlowerlimitexceed,
                    "d",
                    86400M,
                    "s",
                    24M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // Bit 2 moves from first to last, as in the limit block: 0x54 is 0x50 + 0x04, so the
            // seconds-to-days group repeats for the last lower-limit exceed with identical
            // numbers.
            result.Add(new byte[] { 0x54 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x54 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastlowerlimitexceed,
                    "s",
                    1M,
                    "s",
                    0.000277777777777778M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x55 repeats the minute numbers of 0x51. Only the description delegate differs
            // between these twin entries.
            result.Add(new byte[] { 0x55 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x55 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastlowerlimitexceed,
                    "min",
                    60M,
                    "s",
                    0.0166666666666667M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x56 repeats the hour numbers of 0x52 under the last-lower-limit description.
            result.Add(new byte[] { 0x56 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x56 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastlowerlimitexceed,
                    "h",
                    3600M,
                    "s",
                    1M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x57 closes the last-lower-limit group with the day numbers 86400 and 24.
            result.Add(new byte[] { 0x57 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x57 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastlowerlimitexceed,
                    "d",
                    86400M,
                    "s",
                    24M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // Bit 3 moves from lower to upper: 0x58 is 0x50 + 0x08, the first upper-limit exceed
            // in seconds. This matches the bit 3 meaning in 0x40 to 0x4f.
            result.Add(new byte[] { 0x58 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x58 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstupperlimitexceed,
                    "s",
                    1M,
                    "s",
                    0.000277777777777778M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x59 is the minute member of the first-upper-limit group, with 60 and
            // 0.0166666666666667.
            result.Add(new byte[] { 0x59 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x59 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstupperlimitexceed,
                    "min",
                    60M,
                    "s",
                    0.0166666666666667M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x5a is the hour member, with 3600 and 1.
            result.Add(new byte[] { 0x5a }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x5a },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstupperlimitexceed,
                    "h",
                    3600M,
                    "s",
                    1M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x5b is the day member, with 86400 and 24.
            result.Add(new byte[] { 0x5b }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x5b },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirstupperlimitexceed,
                    "d",
                    86400M,
                    "s",
                    24M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x5c has both bit 2 and bit 3 set: last and upper. It starts the fourth and final
            // limit-related duration group.
            result.Add(new byte[] { 0x5c }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x5c },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastupperlimitexceed,
                    "s",
                    1M,
                    "s",
                    0.000277777777777778M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            result.Add(new byte[] { 0x5d }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x5d },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastupperlimitexceed,
                    "min",
                    60M,
                    "s",
                    0.0166666666666667M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x5e is 0101 1110. Its low bits 10 select hours, so its numbers are 3600 and 1, like
            // 0x52, 0x56 and 0x5a.
            result.Add(new byte[] { 0x5e }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x5e },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastupperlimitexceed,
                    "h",
                    3600M,
                    "s",
                    1M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x5f ends the limit-related durations. The next two groups drop the lower and upper
            // qualifier but keep the same unit bits.
            result.Add(new byte[] { 0x5f }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x5f },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflastupperlimitexceed,
                    "d",
                    86400M,
                    "s",
                    24M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x60 to 0x63 are durations of first without a limit qualifier, and 0x64 to 0x67 the
            // matching durations of last, split again by bit 2. They reuse the seconds, minutes,
            // hours and days numbers from 0x50 unchanged.
            result.Add(new byte[] { 0x60 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x60 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirst,
                    "s",
                    1M,
                    "s",
                    0.000277777777777778M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x61 has the same minute numbers as every other code whose low bits are 01 in this
            // range.
            result.Add(new byte[] { 0x61 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x61 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirst,
                    "min",
                    60M,
                    "s",
                    0.0166666666666667M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            result.Add(new byte[] { 0x62 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x62 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirst,
                    "h",
                    3600M,
                    "s",
                    1M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x63 is the day member of the first-duration group.
            result.Add(new byte[] { 0x63 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x63 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoffirst,
                    "d",
                    86400M,
                    "s",
                    24M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x64 is 0x60 + 0x04, so bit 2 switches to last, as in both blocks above.
            result.Add(new byte[] { 0x64 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x64 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflast,
                    "s",
                    1M,
                    "s",
                    0.000277777777777778M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            result.Add(new byte[] { 0x65 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x65 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflast,
                    "min",
                    60M,
                    "s",
                    0.0166666666666667M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            result.Add(new byte[] { 0x66 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x66 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflast,
                    "h",
                    3600M,
                    "s",
                    1M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x67 is the last of 24 duration entries. Across all of them only the description
            // delegate and the seconds and hours numbers vary, while PhysicalQuantity.Time, "s",
            // 0.0M, "h" and MbusDataTypes.Unknown stay the same.
            result.Add(new byte[] { 0x67 }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x67 },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionDurationoflast,
                    "d",
                    86400M,
                    "s",
                    24M,
                    0.0M,
                    "h",
                    MbusDataTypes.Unknown));
            // 0x68 and 0x6c differ by bit 2 and are the lower and upper value-during-exceed
            // descriptions. In this block bit 2 separates lower from upper, not first from last as
            // it does in the duration groups.
            result.Add(new byte[] { 0x68 }, new VifCodeCombinableDescription(
                    new byte[] { 0x68 },
                    () => Language.VIFCombinableDescriptionValueduringlowerlimitexceed));
            // 0x69 and 0x6d are a second pair of plain descriptions, leakage values and overflow
            // values. Neither carries a data type.
            result.Add(new byte[] { 0x69 }, new VifCodeCombinableDescription(
                    new byte[] { 0x69 },
                    () => Language.VIFCombinableDescriptionLeakagevalues));
            // 0x6a, 0x6b, 0x6e and 0x6f follow the bit pattern of 0x42 to 0x47: bit 0 for begin or
            // end, bit 2 for first or last. They are built as replacement units with "Date+Time"
            // texts, unlike the description-kind limit timestamps.
            result.Add(new byte[] { 0x6a }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x6a },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionBeginoffirst,
                    "Date+Time",
                    decimal.One,
                    "Date+Time",
                    decimal.One,
                    0.0M,
                    "Date+Time",
                    MbusDataTypes.DatetimeTypes));
            // 0x6b differs from 0x6a only in bit 0 and in its delegate. Both arrays, all three
            // unit texts and the DatetimeTypes argument are the same.
            result.Add(new byte[] { 0x6b }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x6b },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionEndoffirst,
                    "Date+Time",
                    decimal.One,
                    "Date+Time",
                    decimal.One,
                    0.0M,
                    "Date+Time",
                    MbusDataTypes.DatetimeTypes));
            // 0x6c is the upper-limit partner of 0x68, 4 codes higher rather than 8.
            result.Add(new byte[] { 0x6c }, new VifCodeCombinableDescription(
                    new byte[] { 0x6c },
                    () => Language.VIFCombinableDescriptionValueduringupperlimitexceed));
            result.Add(new byte[] { 0x6d }, new VifCodeCombinableDescription(
                    new byte[] { 0x6d },
                    () => Language.VIFCombinableDescriptionOverflowValues));
            // 0x6e and 0x6f mirror 0x6a and 0x6b with bit 2 set, selecting last instead of first.
            result.Add(new byte[] { 0x6e }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x6e },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionBeginoflast,
                    "Date+Time",
                    decimal.One,
                    "Date+Time",
                    decimal.One,
                    0.0M,
                    "Date+Time",
                    MbusDataTypes.DatetimeTypes));
            // 0x6f is the final replacement-unit entry. There are 29 of them in total: 0x39, the
            // 24 durations and these four date entries, and all use PhysicalQuantity.Time.
            result.Add(new byte[] { 0x6f }, new VifCodeCombinableReplaceUnit(
                    new byte[] { 0x6f },
                    PhysicalQuantity.Time,
                    () => Language.VIFCombinableDescriptionEndoflast,
                    "Date+Time",
                    decimal.One,
                    "Date+Time",
                    decimal.One,
                    0.0M,
                    "Date+Time",
                    MbusDataTypes.DatetimeTypes));
            // The factor for 0x70 + n is 10 to the power (n − 6). For n = 0 that gives 1E-06; for
            // 0x73, n = 3 gives 0.001. Written this way, the eight entries from 0x70 to 0x77 cover
            // one to ten-millionths up to ten in steps of ten.
            result.Add(new byte[] { 0x70 }, new VifCodeCombinableFactor(
                    new byte[] { 0x70 },
                    1E-06M));
            result.Add(new byte[] { 0x71 }, new VifCodeCombinableFactor(
                    new byte[] { 0x71 },
                    1E-05M));
            result.Add(new byte[] { 0x72 }, new VifCodeCombinableFactor(
                    new byte[] { 0x72 },
                    0.0001M));
            result.Add(new byte[] { 0x73 }, new VifCodeCombinableFactor(
                    new byte[] { 0x73 },
                    0.001M));
            result.Add(new byte[] { 0x74 }, new VifCodeCombinableFactor(
                    new byte[] { 0x74 },
                    0.01M));
            result.Add(new byte[] { 0x75 }, new VifCodeCombinableFactor(
                    new byte[] { 0x75 },
                    0.1M));
            // 0x76 is n = 6, so its factor is 10⁰, written as decimal.One. Scaling by it leaves a
            // value unchanged.
            result.Add(new byte[] { 0x76 }, new VifCodeCombinableFactor(
                    new byte[] { 0x76 },
                    decimal.One));
            // 0x77 is n = 7, giving 10, the largest factor in the 0x70 run. The only larger
            // factor, 1000, is the separate entry at 0x7d.
            result.Add(new byte[] { 0x77 }, new VifCodeCombinableFactor(
                    new byte[] { 0x77 },
                    10M));
            // The constant for 0x78 + n is 10 to the power (n − 3): 0x78 gives 0.001 and 0x7b
            // gives 1. These four use VifCodeCombinableConstant rather than the factor type, even
            // though 0.001, 0.01 and 0.1 also appear as factors at 0x73 to 0x75.
            result.Add(new byte[] { 0x78 }, new VifCodeCombinableConstant(
                    new byte[] { 0x78 },
                    0.001M));
            result.Add(new byte[] { 0x79 }, new VifCodeCombinableConstant(
                    new byte[] { 0x79 },
                    0.01M));
            result.Add(new byte[] { 0x7a }, new VifCodeCombinableConstant(
                    new byte[] { 0x7a },
                    0.1M));
            // 0x7b is n = 3, so its constant is 10⁰, written as decimal.One, the highest value in
            // the constant run.
            result.Add(new byte[] { 0x7b }, new VifCodeCombinableConstant(
                    new byte[] { 0x7b },
                    decimal.One));
            // 0x7c is a description entry that sits between the constants and the 1000 factor. The
            // extension handling it names is not carried by anything in this entry beyond its
            // text.
            result.Add(new byte[] { 0x7c }, new VifCodeCombinableDescription(
                    new byte[] { 0x7c },
                    () => Language.VIFCombinableDescriptionExtensionoforthogonalVIFECodes));

            // 0x7d does not follow the 0x70 formula. It is a single factor of 1000 between two
            // description entries, and it is the ninth and last VifCodeCombinableFactor in the
            // table.
            result.Add(new byte[] { 0x7d }, new VifCodeCombinableFactor(
                    new byte[] { 0x7d },
                    1000M));

            // 0x7e and 0x7f are the last single-byte keys. No single-byte key exceeds 0x7f, so a
            // one-byte lookup of 0x80 or above, 0xfc included, finds no entry.
            result.Add(new byte[] { 0x7e }, new VifCodeCombinableDescription(
                    new byte[] { 0x7e },
                    () => Language.VIFCombinableDescriptionFuturevalue));
            // After 0x7f the table holds 128 single-byte entries: 64 descriptions, 21 units, 29
            // replacement units, 9 factors, 4 constants and 1 non-metric unit.
            result.Add(new byte[] { 0x7f }, new VifCodeCombinableDescription(
                    new byte[] { 0x7f },
                    () => Language.VIFCombinableDescriptionNextVIFEsanddataofthisblockaremanufacturerspecific));
            // additional VIF codes
            // 1100 'nn' xx     Reserved
            // 1101 'nn' xx     Reserved for alternate VIF-codes
            // 1110 'nn' xx     VIF-Code extension table selection
            // 1111 'nn' xx    Manufacturer specific VIF-Code extension table selection

            //    1111 1100 xx= Reserved for alternate VIF-codes
            // allocate space for the expected codes from 0 to 127 (0000 0000 B to 0111 1111 B)
            result.Add(new byte[] { 0xfc, 0x00 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x00 },
                    () => Language.VIFCombinableDescriptionReserved));
            // The two-byte keys start here. A lookup has to pass both bytes in one array, because
            // the lone prefix { 0xfc } has no key of its own. Only second bytes 0x00 to 0x7f are
            // present, so a key such as { 0xfc, 0x81 } has no entry.
            result.Add(new byte[] { 0xfc, 0x01 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x01 },
                    () => Language.VIFCombinableDescriptionatPhaseL1));
            // 0xfc 0x01 to 0xfc 0x03 name the three phases in order. 0xfc 0x04 names the neutral,
            // and 0xfc 0x05 to 0xfc 0x07 name phase pairs, each pairing a phase with the next one
            // cyclically.
            result.Add(new byte[] { 0xfc, 0x02 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x02 },
                    () => Language.VIFCombinableDescriptionatPhaseL2));
            result.Add(new byte[] { 0xfc, 0x03 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x03 },
                    () => Language.VIFCombinableDescriptionatPhaseL3));
            result.Add(new byte[] { 0xfc, 0x04 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x04 },
                    () => Language.VIFCombinableDescriptionatNeutralN));
            result.Add(new byte[] { 0xfc, 0x05 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x05 },
                    () => Language.VIFCombinableDescriptionbetweenPhaseL1andL2));
            result.Add(new byte[] { 0xfc, 0x06 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x06 },
                    () => Language.VIFCombinableDescriptionbetweenPhaseL2andL3));
            // 0xfc 0x07 closes the cycle back to L1, making it the last non-reserved code below
            // 0x10 in this block.
            result.Add(new byte[] { 0xfc, 0x07 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x07 },
                    () => Language.VIFCombinableDescriptionbetweenPhaseL3andL1));
            // 0xfc 0x08 to 0xfc 0x0f are all reserved. They still get individual entries so that
            // each two-byte code in the 0x00 to 0x7f range resolves.
            result.Add(new byte[] { 0xfc, 0x08 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x08 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x09 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x09 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x0a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x0a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x0b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x0b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x0c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x0c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x0d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x0d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x0e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x0e },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x0f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x0f },
                    () => Language.VIFCombinableDescriptionReserved));
            // 0xfc 0x10 is the only non-reserved two-byte code above 0xfc 0x07. It is the
            // absolute-count counterpart to the forward and backward codes 0x3b and 0x3c.
            result.Add(new byte[] { 0xfc, 0x10 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x10 },
                    () => Language.VIFCombinableDescriptionAccumulationofabsvalueforbothpositiveandnegativecontributionabsolutecount));
            // Every code from 0xfc 0x11 to 0xfc 0x7f, 111 entries in all, uses the same Reserved
            // text. Only the second byte changes from line to line.
            result.Add(new byte[] { 0xfc, 0x11 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x11 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x12 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x12 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x13 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x13 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x14 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x14 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x15 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x15 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x16 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x16 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x17 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x17 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x18 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x18 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x19 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x19 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x1a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x1a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x1b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x1b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x1c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x1c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x1d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x1d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x1e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x1e },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x1f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x1f },
                    () => Language.VIFCombinableDescriptionReserved));
            // The reserved run simply continues here; no code between 0xfc 0x11 and 0xfc 0x7f
            // carries a unit, factor or data type.
            result.Add(new byte[] { 0xfc, 0x20 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x20 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x21 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x21 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x22 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x22 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x23 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x23 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x24 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x24 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x25 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x25 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x26 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x26 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x27 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x27 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x28 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x28 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x29 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x29 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x2a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x2a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x2b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x2b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x2c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x2c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x2d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x2d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x2e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x2e },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x2f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x2f },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x30 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x30 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x31 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x31 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x32 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x32 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x33 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x33 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x34 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x34 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x35 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x35 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x36 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x36 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x37 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x37 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x38 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x38 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x39 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x39 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x3a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x3a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x3b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x3b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x3c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x3c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x3d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x3d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x3e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x3e },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x3f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x3f },
                    () => Language.VIFCombinableDescriptionReserved));
            // Halfway through the second-byte range the entries are still identical except for
            // their key and code bytes. A new meaning for one of these codes needs both arrays
            // left unchanged and only its delegate or entry kind replaced.
            result.Add(new byte[] { 0xfc, 0x40 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x40 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x41 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x41 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x42 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x42 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x43 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x43 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x44 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x44 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x45 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x45 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x46 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x46 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x47 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x47 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x48 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x48 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x49 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x49 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x4a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x4a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x4b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x4b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x4c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x4c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x4d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x4d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x4e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x4e },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x4f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x4f },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x50 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x50 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x51 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x51 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x52 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x52 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x53 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x53 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x54 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x54 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x55 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x55 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x56 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x56 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x57 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x57 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x58 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x58 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x59 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x59 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x5a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x5a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x5b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x5b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x5c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x5c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x5d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x5d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x5e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x5e },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x5f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x5f },
                    () => Language.VIFCombinableDescriptionReserved));
            // Each reserved entry passes the same Language member. The delegate is created per
            // entry, but it reads the same text whenever it is invoked.
            result.Add(new byte[] { 0xfc, 0x60 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x60 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x61 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x61 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x62 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x62 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x63 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x63 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x64 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x64 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x65 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x65 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x66 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x66 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x67 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x67 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x68 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x68 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x69 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x69 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x6a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x6a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x6b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x6b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x6c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x6c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x6d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x6d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x6e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x6e },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x6f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x6f },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x70 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x70 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x71 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x71 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x72 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x72 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x73 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x73 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x74 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x74 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x75 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x75 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x76 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x76 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x77 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x77 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x78 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x78 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x79 }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x79 },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x7a }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x7a },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x7b }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x7b },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x7c }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x7c },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x7d }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x7d },
                    () => Language.VIFCombinableDescriptionReserved));
            result.Add(new byte[] { 0xfc, 0x7e }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x7e },
                    () => Language.VIFCombinableDescriptionReserved));
            // 0xfc 0x7f is the 256th and final Add, which exactly fills the capacity given at
            // construction. The two-byte block holds 7 phase descriptions, 1 absolute-count
            // description and 120 reserved entries.
            result.Add(new byte[] { 0xfc, 0x7f }, new VifCodeCombinableDescription(
                    new byte[] { 0xfc, 0x7f },
                    () => Language.VIFCombinableDescriptionReserved));

            // The caller receives the dictionary together with its comparer. Later lookups with
            // byte arrays built from message data match as long as those arrays hold the same
            // bytes as a key.
            return result;
        }
    }
}
