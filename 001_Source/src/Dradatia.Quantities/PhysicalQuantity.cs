/*
 * Defines a fixed set of named physical quantities, each tied to a Dimension and given localized
 * name and description text through delegates. A nested dictionary, built by reflection over the
 * public static PhysicalQuantity fields, maps each Dimension to its quantity. Multiplying or
 * dividing quantities combines their Dimensions and looks the result up in that table. A Dimension
 * missing from the table gets a placeholder quantity on first lookup. Equality and hashing use
 * only the Dimension.
 */
using Dradatia.MBusParser.Engine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.Quantities {

    [Serializable]
    public class PhysicalQuantity {

        /// <summary>
        /// Lookup table from Dimension to the matching PhysicalQuantity; its constructor is
        /// private, so the only instance is the static one built from the declared fields.
        /// </summary>
        public class PhysicalQuantities : Dictionary<Dimension, PhysicalQuantity> {

            private PhysicalQuantities(Dictionary<Dimension, PhysicalQuantity> d) {
                foreach (var item in d) {
                    Add(item.Key, item.Value);
                }
            }

            /// <summary>
            /// Reads every public static field whose declared type is exactly PhysicalQuantity, so
            /// declaring a new such field adds it to the table. ToDictionary throws if two fields
            /// have equal Dimensions, which would fail type initialization. The fields are read
            /// with a null target because they are static, and they must already be set, so no
            /// outer field initializer may touch this table.
            /// </summary>
            private static PhysicalQuantities CreatePhysicalQuantitiesTable() => new PhysicalQuantities(typeof(PhysicalQuantity)
                .GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField)
                .Where(f => f.FieldType == typeof(PhysicalQuantity))
                .ToDictionary(f => ((PhysicalQuantity)f.GetValue(default)).Dimension, f => (PhysicalQuantity)f.GetValue(default)));

            /// <summary>
            /// Built once, when the nested type is first used.
            /// </summary>
            private static readonly PhysicalQuantities _ByDimension = CreatePhysicalQuantitiesTable();
            public static PhysicalQuantities ByDimension => _ByDimension;

            /// <summary>
            /// Hides the base indexer instead of throwing KeyNotFoundException: an unknown
            /// Dimension gets an "unknown" quantity, which is stored in the shared table and
            /// returned again on later lookups. Code that reaches the table as a plain Dictionary
            /// uses the base indexer and still throws.
            /// </summary>
            public new PhysicalQuantity this[Dimension dimension] {
                get {
                    if (!ContainsKey(dimension))
                        Add(dimension, new PhysicalQuantity(() => Language.PhysicalQuantityUnknown, () => string.Empty, dimension));
                    return base[dimension];
                }
            }
        }

        /// <summary>
        /// Each field below is evaluated once, at type initialization, and ends up in the table
        /// keyed by its Dimension.
        /// </summary>
        public static readonly PhysicalQuantity None = new PhysicalQuantity(() => Language.PhysicalQuantityNone, () => string.Empty, new Dimension(0, 0, 0, 0, 0));
        public static readonly PhysicalQuantity Length = new PhysicalQuantity(() => Language.PhysicalQuantityLength, () => string.Empty, new Dimension(0, 1));
        public static readonly PhysicalQuantity Area = new PhysicalQuantity(() => Language.PhysicalQuantityArea, () => string.Empty, new Dimension(0, 2));
        public static readonly PhysicalQuantity Volume = new PhysicalQuantity(() => Language.PhysicalQuantityVolume, () => string.Empty, new Dimension(0, 3));
        public static readonly PhysicalQuantity Time = new PhysicalQuantity(() => Language.PhysicalQuantityTime, () => string.Empty, new Dimension(0, 0, 1));
        public static readonly PhysicalQuantity MassDensity = new PhysicalQuantity(() => Language.PhysicalQuantityMassDensity, () => string.Empty, new Dimension(1, -3));
        public static readonly PhysicalQuantity AreaDensity = new PhysicalQuantity(() => Language.PhysicalQuantityAreaDensity, () => string.Empty, new Dimension(1, -2));
        public static readonly PhysicalQuantity LinearDensity = new PhysicalQuantity(() => Language.PhysicalQuantityLinearDensity, () => string.Empty, new Dimension(1, -1));
        public static readonly PhysicalQuantity Speed = new PhysicalQuantity(() => Language.PhysicalQuantitySpeed, () => string.Empty, new Dimension(0, 1, -1));
        public static readonly PhysicalQuantity Acceleration = new PhysicalQuantity(() => Language.PhysicalQuantityAcceleration, () => string.Empty, new Dimension(0, 1, -2));
        public static readonly PhysicalQuantity Power = new PhysicalQuantity(() => Language.PhysicalQuantityPower, () => string.Empty, new Dimension(1, 2, -3));
        public static readonly PhysicalQuantity VolumeFlow = new PhysicalQuantity(() => Language.PhysicalQuantityVolumeFlow, () => string.Empty, new Dimension(0, 3, -1));
        public static readonly PhysicalQuantity Temperature = new PhysicalQuantity(() => Language.PhysicalQuantityTemperature, () => string.Empty, new Dimension(0, 0, 0, 1));
        public static readonly PhysicalQuantity Pressure = new PhysicalQuantity(() => Language.PhysicalQuantityPressure, () => string.Empty, new Dimension(1, -1, -2));
        public static readonly PhysicalQuantity Energy = new PhysicalQuantity(() => Language.PhysicalQuantityEnergy, () => string.Empty, new Dimension(1, 2, -2));
        /// <summary>
        /// The only quantity here with a non-empty description.
        /// </summary>
        public static readonly PhysicalQuantity SpecificEnergy = new PhysicalQuantity(() => Language.PhysicalQuantitySpecificEnergy, () => Language.PhysicalQuantitySpecificEnergyDescription, new Dimension(0, 2, -2));
        public static readonly PhysicalQuantity Frequency = new PhysicalQuantity(() => Language.PhysicalQuantityFrequency, () => string.Empty, new Dimension(0, 0, -1));
        public static readonly PhysicalQuantity Voltage = new PhysicalQuantity(() => Language.PhysicalQuantityVoltage, () => string.Empty, new Dimension(1, 2, -3, 0, -1));
        public static readonly PhysicalQuantity Current = new PhysicalQuantity(() => Language.PhysicalQuantityCurrent, () => string.Empty, new Dimension(0, 0, 0, 0, 1));
        public static readonly PhysicalQuantity HeatFluxDensity = new PhysicalQuantity(() => Language.PhysicalQuantityHeatFluxDensity, () => string.Empty, new Dimension(1, 0, -3));
        public static readonly PhysicalQuantity HeatCapacity = new PhysicalQuantity(() => Language.PhysicalQuantityHeatCapacity, () => string.Empty, new Dimension(1, 2, -2, -1));
        public static readonly PhysicalQuantity ThermalConductivity = new PhysicalQuantity(() => Language.PhysicalQuantityThermalConductivity, () => string.Empty, new Dimension(1, 1, -3, -1));
        public static readonly PhysicalQuantity SpecificHeatCapacity = new PhysicalQuantity(() => Language.PhysicalQuantitySpecificHeatCapacity, () => string.Empty, new Dimension(0, 2, -2, -1));
        public static readonly PhysicalQuantity Mass = new PhysicalQuantity(() => Language.PhysicalQuantityMass, () => string.Empty, new Dimension(1, 0, 0));
        public static readonly PhysicalQuantity MassFlow = new PhysicalQuantity(() => Language.PhysicalQuantityMassFlow, () => string.Empty, new Dimension(1, 0, -1));
        public static readonly PhysicalQuantity HeatCoefficient = new PhysicalQuantity(() => Language.PhysicalQuantityHeatCoefficient, () => string.Empty, new Dimension(1, 0, -3, -1));
        public static readonly PhysicalQuantity Force = new PhysicalQuantity(() => Language.PhysicalQuantityForce, () => string.Empty, new Dimension(1, 1, -2));
        public static readonly PhysicalQuantity Undefined = new PhysicalQuantity(() => Language.PhysicalQuantityUndefined, () => string.Empty, Dimension.UndefinedDimension);

        /// <summary>
        /// Both delegates are called once here so that _Name and _Description hold a copy of the
        /// text for serialization.
        /// </summary>
        private PhysicalQuantity(Func<string> nameFunc, Func<string> descriptionFunc, Dimension dimension = default(Dimension)) {
            _NameFunc = nameFunc;
            _Name = nameFunc();
            _DescriptionFunc = descriptionFunc;
            _Description = descriptionFunc();
            Dimension = dimension;
        }

        private string _Description;

        /// <summary>
        /// Delegates are not serialized, so after deserialization this is null and Description
        /// falls back to the cached _Description.
        /// </summary>
        [NonSerialized]
        private Func<string> _DescriptionFunc;

        [NonSerialized]
        private Func<string> _NameFunc;
        /// <summary>
        /// Calls the delegate each time, so the text follows later changes to Language; it uses the
        /// cached value only when the delegate is null.
        /// </summary>
        public string Description => _DescriptionFunc?.Invoke() ?? _Description;

        public override string ToString() => $"{Name} {Dimension}";

        private string _Name;
        /// <summary>
        /// Same fallback as Description: live text from the delegate, otherwise the copy taken in
        /// the constructor.
        /// </summary>
        public string Name => _NameFunc?.Invoke() ?? _Name;

        public Dimension Dimension { get; }

        /// <summary>
        /// Combines the two Dimensions and returns whatever quantity the table holds for the
        /// result. For example, if Length's Dimension times Length's Dimension equals Area's,
        /// Length * Length returns the Area instance. A result with no declared quantity yields the
        /// "unknown" placeholder.
        /// </summary>
        public static PhysicalQuantity operator *(PhysicalQuantity x, PhysicalQuantity y) {
            var result = x.Dimension * y.Dimension;
            return PhysicalQuantities.ByDimension[result];
        }

        /// <summary>
        /// Works like multiplication, with the Dimension quotient as the key.
        /// </summary>
        public static PhysicalQuantity operator /(PhysicalQuantity x, PhysicalQuantity y) {
            var result = x.Dimension / y.Dimension;
            return PhysicalQuantities.ByDimension[result];
        }

        /// <summary>
        /// Handles nulls without throwing: null == null is true, and null == any instance is false.
        /// </summary>
        public static bool operator ==(PhysicalQuantity x, PhysicalQuantity y) {
            return x?.Equals(y) ?? ReferenceEquals(y, null);
        }

        /// <summary>
        /// Compares only Dimensions, so an instance rebuilt by deserialization equals the declared
        /// field with the same Dimension.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as PhysicalQuantity;
            return other != null ? Dimension.Equals(other.Dimension) : false;
        }

        /// <summary>
        /// Matches Equals, so quantities with equal Dimensions hash alike and work as keys.
        /// </summary>
        public override int GetHashCode() {
            return Dimension.GetHashCode();
        }

        public static bool operator !=(PhysicalQuantity x, PhysicalQuantity y) {
            return !(x?.Equals(y) ?? ReferenceEquals(y, null));
        }

        /// <summary>
        /// Shortcut to the table's indexer, so it never throws for an unknown Dimension and may add
        /// a placeholder entry.
        /// </summary>
        public static PhysicalQuantity ByDimension(Dimension dimension) {
            return PhysicalQuantities.ByDimension[dimension];
        }
    }
}
