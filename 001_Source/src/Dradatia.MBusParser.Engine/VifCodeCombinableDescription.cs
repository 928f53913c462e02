/*
 * Appends its own text to a code's description, separated by a comma and a space, then adds its
 * bytes through the base class.
 */
using System;

namespace Dradatia.MBusParser.Engine
{
    class VifCodeCombinableDescription : VifCodeCombinable
    {
        public Func<String> DescriptionFunc { get; private set; }

        public override VifCode combineVif(VifCode myVifCode)
        {
            // The separator goes in first, so the chain resolves as previous text, ", ", then this
            // text. The delegate itself is stored, so it is called again whenever
            // DescriptionString is read.
            myVifCode.AddDescriptionStringFunc(() => ", ");     
            myVifCode.AddDescriptionStringFunc(this.DescriptionFunc);

            return base.combineVif(myVifCode);
        }

        public override string ToString()
        {
            return this.DescriptionFunc();
        }

        public VifCodeCombinableDescription(byte[] myVifes, Func<String> descriptionFunc) : this(myVifes, descriptionFunc, MbusDataTypes.Unknown) { }

        public VifCodeCombinableDescription(byte[] myVifes, Func<String> descriptionFunc, MbusDataTypes myAllowedTypes) : base(myVifes, myAllowedTypes)
        {
            this.DescriptionFunc = descriptionFunc;
        }
    }
}
