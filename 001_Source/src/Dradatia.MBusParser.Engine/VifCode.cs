/*
 * Describes one M-Bus value-information code: its physical quantity, the raw VIF bytes, a display
 * description and unit, the data types it may carry, and linear factors and offsets that turn raw
 * numbers into a base unit or a group unit. The VifCodeCombinable classes take a copy of this
 * struct, change its fields and return it, so a caller must keep the returned value. The
 * description is built from an ordered chain of string delegates. Each time a part is added, the
 * whole chain is resolved into a cached string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;

using Dradatia.Quantities;
using Dradatia.MBusParser.Engine.Extensions;
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.Enum;

namespace Dradatia.MBusParser.Engine
{
    [Serializable()]
    public struct VifCode
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayPhysicalQuantityNameInDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private PhysicalQuantity _PhysicalQuantity;
        /// <summary>
        /// Keeps the bytes passed to the constructor; combineVif replaces only Vib, so this stays
        /// the primary code that VifCodeCombinableNonMetricUnit looks up.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private byte[] _Vif;
        /// <summary>
        /// Starts as the same array as _Vif and is replaced by a new, longer array each time an
        /// extension is combined in.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private byte[] _Vib;
        /// <summary>
        /// Ordered chain of description parts; it is not serialized, so after deserialization it is
        /// null and DescriptionString falls back to the cached _DescriptionString.
        /// </summary>
        [NonSerialized] private Func<String> _DescriptionStringFuncs;
        /// <summary>
        /// Last resolved description text, refreshed by AddDescriptionStringFunc.
        /// </summary>
        private String _DescriptionString;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _ViewUnit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _BaseUnitString;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private decimal _BaseUnitFactor;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private decimal _BaseUnitConstant;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private decimal _GroupUnitFactor;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private decimal _GroupUnitConstant;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _GroupUnitString;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private MbusDataTypes _AllowedDataTypes;

        /// <summary>
        /// Shows the full name followed, in parentheses, by Vib passed through ToStringHex with a
        /// space separator.
        /// </summary>
        public override string ToString()
        {
            return FullName + " (" + Vib.ToStringHex(" ") + ")";
        }

        #region FullName, PhsyicalQuantity, Vif, Vib, Description, ViewUnit 

        public bool DisplayPhysicalQuantityNameInDescription { get => _DisplayPhysicalQuantityNameInDescription; set => _DisplayPhysicalQuantityNameInDescription = value; }

        /// <summary>
        /// Adds the view unit in brackets only when it is not the empty string, e.g. description
        /// "Volume" with unit "m³" gives "Volume [m³]".
        /// </summary>
        public string FullName => Description + (ViewUnit != String.Empty ? " [" + ViewUnit + "]" : "");

        public PhysicalQuantity PhysicalQuantity { get => _PhysicalQuantity; set => _PhysicalQuantity = value; }
        public byte[] Vif { get => _Vif; set => _Vif = value; }
        public byte[] Vib { get => _Vib; set => _Vib = value; }

		/// <summary>
		/// Adds the delegate to the end of the multicast chain and at once resolves the whole chain
		/// into _DescriptionString. Delegates are immutable and this is a struct, so the longer
		/// chain belongs only to this copy.
		/// </summary>
		internal void AddDescriptionStringFunc(Func<string> descriptionFunc)
		{
			this._DescriptionStringFuncs += descriptionFunc;
			_DescriptionString = this.DescriptionString; //Resolve
		}

        /// <summary>
        /// Calls every delegate in the chain in the order added and concatenates their results,
        /// starting from the empty string; with no chain it returns the cached text.
        /// </summary>
        internal string DescriptionString
		{
			get
			{
				if (_DescriptionStringFuncs != null)
					return _DescriptionStringFuncs.GetInvocationList().Cast<Func<string>>().Aggregate(String.Empty, (current, func) => current + func());
				return _DescriptionString;
			}
		}

		/// <summary>
        /// The textual Description of a VifCode
        /// </summary>
        public string Description => ((DisplayPhysicalQuantityNameInDescription ? PhysicalQuantity.Name : "") + (DescriptionString != String.Empty ? DescriptionString : "")).TrimStart(null);

        public string ViewUnit { get => _ViewUnit; set => _ViewUnit = value; }

        #endregion

        #region Unit Converting

        public string BaseUnitString { get => _BaseUnitString; set => _BaseUnitString = value; }
        public decimal BaseUnitFactor { get => _BaseUnitFactor; set => _BaseUnitFactor = value; }
        public decimal BaseUnitConstant { get => _BaseUnitConstant; set => _BaseUnitConstant = value; }
        public decimal GroupUnitFactor { get => _GroupUnitFactor; set => _GroupUnitFactor = value; }
        public decimal GroupUnitConstant { get => _GroupUnitConstant; set => _GroupUnitConstant = value; }
        public string GroupUnitString { get => _GroupUnitString; set => _GroupUnitString = value; }

        #endregion

        public MbusDataTypes AllowedDataTypes { get => _AllowedDataTypes; set => _AllowedDataTypes = value; }


        /// <summary>
        /// Uses factor 1 and constant 0 for both conversions, so ToBaseUnit and ToGroupUnit return
        /// the raw value unchanged.
        /// </summary>
        internal VifCode(PhysicalQuantity myPhysicalQuantity, byte[] vib, VifDescription myDescription, String viewUnit, MbusDataTypes myAllowedDataTypes = MbusDataTypes.Unknown)
            : this(myPhysicalQuantity, vib, myDescription, viewUnit, 1, String.Empty, 1, 0, String.Empty, myAllowedDataTypes)
        {

        }
        /// <summary>
        /// Like the shortest overload but with a caller-given base factor and base unit string; the
        /// group factor stays 1 and its constant 0.
        /// </summary>
        internal VifCode(PhysicalQuantity myPhysicalQuantity, byte[] vib, VifDescription myDescription, String viewUnit, decimal baseUnitFactor, String baseUnitString, MbusDataTypes myAllowedDataTypes = MbusDataTypes.Unknown)
            : this(myPhysicalQuantity, vib, myDescription, viewUnit, baseUnitFactor, baseUnitString, 1, 0, String.Empty, myAllowedDataTypes)
        {

        }
        /// <summary>
        /// The call to this() zero-fills every field first, which the struct needs before
        /// AddDescriptionStringFunc can be called on it.
        /// </summary>
        internal VifCode(PhysicalQuantity myPhysicalQuantity, byte[] vib, VifDescription myDescription, String viewUnit,
            decimal baseUnitFactor,
            String baseUnitString, decimal groupUnitFactor, decimal groupUnitConstant, String groupUnitString,
            MbusDataTypes allowedDataTypes = MbusDataTypes.Unknown)
			: this()
        {
            PhysicalQuantity = myPhysicalQuantity;
            // Vif and Vib start as the same array reference.
            Vif = vib;
            Vib = vib;
            AddDescriptionStringFunc(() => myDescription.ToStringTranslated());                      
            // When the translated description is empty, Description shows the physical quantity's
            // name in its place.
            DisplayPhysicalQuantityNameInDescription = this.DescriptionString == String.Empty; //Resolve
            ViewUnit = viewUnit;

            BaseUnitString = baseUnitString;
            BaseUnitFactor = baseUnitFactor;
            // The base offset starts at zero; extensions such as VifCodeCombinableConstant change
            // it later.
            BaseUnitConstant = 0;
            GroupUnitFactor = groupUnitFactor;
            GroupUnitConstant = groupUnitConstant;
            GroupUnitString = groupUnitString;
            AllowedDataTypes = allowedDataTypes;
        }

        #region Convert
        /// <summary>
        /// Linear scaling of the raw number: with factor 0.001 and constant 0, a raw 1500 gives
        /// 1.5.
        /// </summary>
        public decimal ToBaseUnit(IMbusTypeNumeric myValue)
		{
            return myValue.ValueAsDecimal * BaseUnitFactor + BaseUnitConstant;
		}

        /// <summary>
        /// Same linear form, using the group factor and group constant.
        /// </summary>
        public decimal ToGroupUnit(IMbusTypeNumeric myValue)
        {
            return myValue.ValueAsDecimal * GroupUnitFactor + GroupUnitConstant;
        }

        /// <summary>
        /// Converts a value from this code's group scale to destUnit's. Both codes must share the
        /// same physical quantity, or an ApplicationException is thrown. With source factor 1000,
        /// destination factor 1 and both constants 0, 2.5 becomes (2.5·1000 + 0 − 0) / 1 = 2500.
        /// </summary>
        public decimal ToUnit(decimal value, VifCode destUnit)
		{
            if (this.PhysicalQuantity != destUnit.PhysicalQuantity)
                throw new ApplicationException($"Unit Conversion Exception: a value of Unittype '{this.PhysicalQuantity} [{this.FullName}]' cannot be converted to '{destUnit.PhysicalQuantity} [{destUnit.FullName}]'");

            decimal newValue = value;
            // A zero group factor on either side throws, since the destination factor is the
            // divisor.
            if (destUnit.GroupUnitFactor != 0 && this.GroupUnitFactor != 0)
                newValue = (value * this.GroupUnitFactor + this.GroupUnitConstant - destUnit.GroupUnitConstant) / destUnit.GroupUnitFactor;
            else
                throw new ApplicationException($"Unit Conversion Exception: a value of Unittype '{this.PhysicalQuantity} [{this.FullName}]' cannot be converted to '{destUnit.PhysicalQuantity} [{destUnit.FullName}]' because the Source or Destination GroupUnitFactor ({this.GroupUnitFactor}, {destUnit.GroupUnitFactor}) is zero.");


            return newValue;
		}

        #endregion
    }
}
