/*
 * Replaces a code's physical quantity, view unit and every conversion value with its own. When the
 * code already shows a description, it also extends that description so the old meaning stays
 * readable. It then appends its bytes and combines allowed data types through the base class.
 */
using System;

using Dradatia.Quantities;

namespace Dradatia.MBusParser.Engine
{
    class VifCodeCombinableReplaceUnit : VifCodeCombinable
    {
        public string ViewUnit { get; private set; }
        public PhysicalQuantity PhysicalQuantity { get; private set; }
        public Func<String> DescriptionExtensionFunc { get; private set; }

        public override string ToString()
        {
            return DescriptionExtensionFunc();
        }

        public override VifCode combineVif(VifCode myVifCode)
        {
            // Captured before the swap so the description delegate below names the old quantity,
            // not the new one.
            var oldPhysicalQuantity = myVifCode.PhysicalQuantity;
            myVifCode.PhysicalQuantity = this.PhysicalQuantity;
            myVifCode.ViewUnit = this.ViewUnit;

            //for conversion
            myVifCode.BaseUnitString = this.BaseUnitString;
            // These values are overwritten rather than adjusted, so factors or offsets set by
            // earlier extensions are replaced here.
            myVifCode.BaseUnitFactor = this.BaseUnitFactor;
            myVifCode.BaseUnitConstant = this.BaseUnitConstant;
            myVifCode.GroupUnitString = this.GroupUnitString;
            myVifCode.GroupUnitFactor = this.GroupUnitFactor;
            myVifCode.GroupUnitConstant = this.GroupUnitConstant;

            // Text is added only when the code already shows something: its own description or the
            // quantity name in its place. Otherwise Description stays empty. If the code showed
            // quantity name Q, the result reads Q, then " - ", then this extension's text.
            if (myVifCode.DescriptionString != String.Empty || myVifCode.DisplayPhysicalQuantityNameInDescription)
            {
                if (myVifCode.DisplayPhysicalQuantityNameInDescription)
				{
                    myVifCode.AddDescriptionStringFunc(() => oldPhysicalQuantity.Name);
                    // Cleared because the old name is now part of the text, and the new quantity's
                    // name must not be prefixed to it.
                    myVifCode.DisplayPhysicalQuantityNameInDescription = false;
                }
                
                myVifCode.AddDescriptionStringFunc(() => " - ");
                myVifCode.AddDescriptionStringFunc(this.DescriptionExtensionFunc);
            }

            return base.combineVif(myVifCode);
        }


        /// <summary>
        /// There is no parameter for the base offset, which is always 0; the allowed data types go
        /// to the base class.
        /// </summary>
        public VifCodeCombinableReplaceUnit(byte[] myVifes, PhysicalQuantity myPhysicalQuantity, Func<String> descriptionExtensionFunc, string viewUnit, decimal baseUnitFactor, String baseUnitString, decimal groupUnitFactor, decimal groupUnitConstant, String groupUnitString, MbusDataTypes allowedDataTypes = MbusDataTypes.Unknown) : base(myVifes, allowedDataTypes)
        {
            this.PhysicalQuantity = myPhysicalQuantity;
            this.DescriptionExtensionFunc = descriptionExtensionFunc;           
            this.ViewUnit = viewUnit;

            this.BaseUnitString = baseUnitString;
            this.BaseUnitFactor = baseUnitFactor;
            this.BaseUnitConstant = 0;
            this.GroupUnitFactor = groupUnitFactor;
            this.GroupUnitConstant = groupUnitConstant;
            this.GroupUnitString = groupUnitString; 
        }
        
        public string BaseUnitString { get; private set; }
        public decimal BaseUnitFactor { get; private set; }
        public int BaseUnitConstant { get; private set; }

        public decimal GroupUnitFactor { get; private set; }   
        public decimal GroupUnitConstant { get; private set; }    
        public string GroupUnitString { get; private set; }
    }
}
