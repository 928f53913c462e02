/*
 * Scales a code by a multiplier before appending its bytes.
 */
using System;

namespace Dradatia.MBusParser.Engine
{
    class VifCodeCombinableFactor : VifCodeCombinable
    {
        public decimal UnitFactorModifier { get; set; }

        public override VifCode combineVif(VifCode myVifCode)
        {
            // Both factors are multiplied, so stacked factor extensions compound: base factor 1
            // with modifiers 10 and then 0.1 ends at 1.
            myVifCode.BaseUnitFactor *= UnitFactorModifier;
            myVifCode.GroupUnitFactor *= UnitFactorModifier;
			// The view unit records the multiplier as text, e.g. "m³" becomes "m³*10"; ToString
			// shows the same suffix.
			myVifCode.ViewUnit += String.Format("*{0}", UnitFactorModifier);

            return base.combineVif(myVifCode);
        }

        public override string ToString()
        {
            return String.Format("*{0}", UnitFactorModifier);
        }

        public VifCodeCombinableFactor(byte[] myVifes, decimal myUnitFactorModifier) : base(myVifes)
        {
            this.UnitFactorModifier = myUnitFactorModifier;
        }
    }
}
