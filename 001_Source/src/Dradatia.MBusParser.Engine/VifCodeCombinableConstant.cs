/*
 * Adds a fixed offset to both the base and group constants of a code, so converted values shift by
 * that amount, then appends its bytes through the base class.
 */
using System;

namespace Dradatia.MBusParser.Engine
{
    class VifCodeCombinableConstant : VifCodeCombinable
    {
        public decimal UnitConstantModifier { get; set; }

        public override VifCode combineVif(VifCode myVifCode)
        {
            // E.g. base constant 0 and modifier 5 make ToBaseUnit return raw·factor + 5.
            myVifCode.BaseUnitConstant += UnitConstantModifier;
			myVifCode.GroupUnitConstant += UnitConstantModifier;
			myVifCode.ViewUnit += String.Format("+{0} {1}", this.UnitConstantModifier, myVifCode.ViewUnit);

            return base.combineVif(myVifCode);
        }

        public VifCodeCombinableConstant(byte[] myVifes, decimal myUnitConstantModifier) : base(myVifes)
        {
            this.UnitConstantModifier = myUnitConstantModifier;
        }
    }
}
