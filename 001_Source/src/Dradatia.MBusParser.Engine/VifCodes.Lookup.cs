/*
 * Static lookups into three VIF tables built once at type initialization: main codes, non-metric
 * codes and combinable codes. GetVifFromTable(byte[]) resolves a byte sequence by taking its
 * longest prefix found in the main table, then folding in each following longest-matching
 * combinable entry. Single-byte lookups mask the byte first, while the byte-array lookups of the
 * non-metric and combinable tables use keys as given; indexer lookups throw KeyNotFoundException
 * on a missing key.
 */
using System.Collections.Generic;
using System.Linq;
using Dradatia.MBusParser.Engine.Extensions.Byte;
using Dradatia.MBusParser.Engine.Extensions.Array;
using static Dradatia.MBusParser.Engine.VifCodes;
using Dradatia.Quantities;

namespace Dradatia.MBusParser.Engine
{
    ///<summary>
    /// Contains the Original VIF Table according to M-Bus Documentation
    /// </summary>
    internal partial class VifCodes
    {
        private static Dictionary<byte[], VifCode> _VifTable = CreateVifTable();

        private static Dictionary<byte[], VifCode> _VifTableNonMetric = CreateVifTableNonMetric();

        private static Dictionary<byte[], VifCodeCombinable> _VifCombinables = CreateVifCombinableTable();

        public static VifCode GetVifFromTable(byte myVif)
        {
            return _VifTable[new[] { myVif.MaskExtensionBit() }];
        }

        public static VifCode GetVifFromTable(byte[] myVif)
        {
            int virtualLengthOfMyVif = myVif.Length;
            int numberOfMaskedBytesAfterSearch = 0;
            int searchStart = 0;

            // Longest-prefix search: the candidate prefix shrinks one byte at a time and its last
            // extension bit is masked before each lookup.
            while (virtualLengthOfMyVif > 0 && !_VifTable.ContainsKey((myVif.SubArray(0, virtualLengthOfMyVif)).MaskLastExtensionBit()))
            {
                virtualLengthOfMyVif--;
            }

            // A sequence with no matching prefix, including an empty one, throws
            // ArgumentException.
            if (virtualLengthOfMyVif == 0)
                throw new System.ArgumentException("Non existend VifCode");

            VifCode foundVif = _VifTable[myVif.SubArray(0, virtualLengthOfMyVif).MaskLastExtensionBit()];
            searchStart = virtualLengthOfMyVif;
            numberOfMaskedBytesAfterSearch = myVif.Length - searchStart;

            // Each pass greedily takes the longest run after searchStart found among the
            // combinables and lets it wrap foundVif. For bytes [A, B, C] with [A, B] in the main
            // table and [C] combinable, the result is C's combineVif applied to the A-B code. If
            // no run matches, the count falls to 0 and the remaining bytes are left out.
            while (numberOfMaskedBytesAfterSearch > 0)
            {
                while (numberOfMaskedBytesAfterSearch > 0 && !_VifCombinables.ContainsKey(myVif.SubArray(searchStart, numberOfMaskedBytesAfterSearch).MaskLastExtensionBit()))
                {
                    numberOfMaskedBytesAfterSearch--;
                }

                if (numberOfMaskedBytesAfterSearch > 0)
                {
                    foundVif = _VifCombinables[myVif.SubArray(searchStart, numberOfMaskedBytesAfterSearch).MaskLastExtensionBit()].combineVif(foundVif);
                    searchStart += numberOfMaskedBytesAfterSearch;
                    numberOfMaskedBytesAfterSearch = myVif.Length - searchStart;
                }
            }

            return foundVif;
        }

        public static VifCode GetVifFromTable(IEnumerable<byte> myVif)
        {
            return GetVifFromTable(myVif.ToArray());
        }

        internal static VifCode CreateManufacturerSpecificVif(IEnumerable<byte> myVif)
        {
            return new VifCode(PhysicalQuantity.Undefined, myVif.ToArray(), VifDescription.Manufacturerspecific, "", MbusDataTypes.Unknown);
        }

        internal static VifCodeCombinable CreateUnknownVifCodeCombinable(IEnumerable<byte> myVifes)
        {
            // The description goes in as a delegate, so the Language text is fetched when the
            // delegate runs, not here.
            return new VifCodeCombinableDescription(myVifes.ToArray(), () => Language.VIFCombinableDescriptionNextVIFEsanddataofthisblockaremanufacturerspecific);
        }

        public static bool ExistsVifInTableNonMetric(byte myVif)
        {
            return _VifTableNonMetric.ContainsKey(new[] { myVif });
        }

        public static bool ExistsVifInTableNonMetric(byte[] myVif)
        {
            return _VifTableNonMetric.ContainsKey(myVif);
        }

        public static VifCode GetVifFromTableNonMetric(byte myVif)
        {
            return _VifTableNonMetric[new[] { myVif }];
        }

        public static VifCode GetVifFromTableNonMetric(byte[] myVif)
        {
            return _VifTableNonMetric[myVif];
        }

        public static VifCodeCombinable GetVifFromTableCombinables(byte myVif)
        {
            return _VifCombinables[new[] { myVif.MaskExtensionBit() }];
        }

        public static VifCodeCombinable GetVifFromTableCombinables(byte[] myVif)
        {
            return _VifCombinables[myVif];
        }

        public static VifCodeCombinable GetVifFromTableCombinables(IEnumerable<byte> myVif)
        {
            return GetVifFromTableCombinables(myVif.ToArray());
        }
    }
}
