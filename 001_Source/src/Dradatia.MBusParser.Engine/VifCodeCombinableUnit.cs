/*
 * Appends a unit suffix to both the view unit and the base unit string, and can change the code's
 * physical quantity, before appending its bytes.
 */
using Dradatia.Quantities;

namespace Dradatia.MBusParser.Engine
{
    class VifCodeCombinableUnit : VifCodeCombinable
    {
        public string UnitExtension { get; private set; }
        public Dimension MutateDimension { get; private set; }

        public override VifCode combineVif(VifCode myVifCode)
        {
            myVifCode.ViewUnit += this.UnitExtension;
            myVifCode.BaseUnitString += this.UnitExtension;
            // NoDimension leaves the quantity unchanged. Any other value is multiplied with the
            // current dimension, and PhysicalQuantity.ByDimension looks up the quantity for that
            // product.
            if (this.MutateDimension != Dimension.NoDimension)
                myVifCode.PhysicalQuantity = PhysicalQuantity.ByDimension(myVifCode.PhysicalQuantity.Dimension * this.MutateDimension);
            
            return base.combineVif(myVifCode);
        }
        

        public VifCodeCombinableUnit(byte[] myVifes, string myUnitExtension, Dimension myMutateDimension) : base(myVifes)
        {
            this.UnitExtension = myUnitExtension;
            this.MutateDimension = myMutateDimension;
        }
    }
}
