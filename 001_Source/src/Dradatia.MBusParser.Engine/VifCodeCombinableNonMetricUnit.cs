/*
 * Swaps a code for its entry in the non-metric table when one exists, then appends this
 * extension's bytes.
 */
namespace Dradatia.MBusParser.Engine
{
    class VifCodeCombinableNonMetricUnit : VifCodeCombinable
    {
        public override VifCode combineVif(VifCode myVifCode)
        {
            VifCode nonMetricVifCode;
            // The lookup uses Vif, the original bytes, so extensions already combined into Vib do
            // not affect it. On a hit, the table entry replaces the incoming code entirely before
            // the bytes are appended.
            if (VifCodes.ExistsVifInTableNonMetric(myVifCode.Vif))
            {
                nonMetricVifCode = VifCodes.GetVifFromTableNonMetric(myVifCode.Vif);
            }
            else
            {
                nonMetricVifCode = myVifCode;
            }

            return base.combineVif(nonMetricVifCode);
        }

        public VifCodeCombinableNonMetricUnit(byte[] myVifes) : base(myVifes)
        {

        }
    }
}
