/*
 * Base for VIF extensions. Its combineVif flags the last byte of the code's Vib as extended,
 * appends this extension's own bytes and combines the allowed data types. Subclasses first change
 * units, factors or the description, and then call this base.
 */
using System.Collections.Generic;
using System.Linq;
using Dradatia.MBusParser.Engine.Extensions;

namespace Dradatia.MBusParser.Engine
{
    class VifCodeCombinable
    {
        public byte[] Vifes { get; private set; }
        public MbusDataTypes AllowedMbusTypes { get; private set; }
        public override string ToString()
        {
            return GetType().Name;
        }

        public virtual VifCode combineVif(VifCode myVifCode)
        {
            List<byte> newVif = new List<byte>(myVifCode.Vib);
            // Sets bit 7, the M-Bus extension bit, on the current last byte; e.g. Vib {0x13} with
            // Vifes {0x3C} becomes {0x93, 0x3C}. An empty Vib makes the index −1 and throws.
            newVif[newVif.Count - 1] |= 0x80;
            newVif.AddRange(this.Vifes);

            myVifCode.Vib = newVif.ToArray();
            // Allowed types are combined by bitwise AND with this extension's mask.
            myVifCode.AllowedDataTypes &= this.AllowedMbusTypes;

            return myVifCode;
        }

        public VifCodeCombinable(byte[] myVifes) : this(myVifes, MbusDataTypes.Unknown) { }

        public VifCodeCombinable(byte[] myVifes, MbusDataTypes myAllowedMbusTypes)
        {
            this.Vifes = myVifes;
            this.AllowedMbusTypes = myAllowedMbusTypes;
        }
    }
}
