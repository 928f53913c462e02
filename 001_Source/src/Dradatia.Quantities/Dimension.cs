/*
 * Holds a physical dimension as five integer exponents plus a flag marking it undefined.
 * Multiplying adds the exponents and dividing subtracts them, and an undefined operand makes
 * either result undefined. Equality and the hash both cover all six fields, and ToString prints
 * only the non-zero exponents.
 */
using System;
using System.Linq;

namespace Dradatia.Quantities {

    /// <summary>
    /// The dimension of a physical quantity: the exponents of mass, length, time, temperature and current.
    /// </summary>
    [Serializable]
    public struct Dimension {

        /// <summary>
        /// All exponents are zero and the flag is false, so this equals default(Dimension).
        /// </summary>
        public static readonly Dimension NoDimension = new Dimension(0, 0);

        /// <summary>
        /// The dimension of a quantity that is not known; a product or quotient with it is undefined too.
        /// </summary>
        public static readonly Dimension UndefinedDimension = new Dimension(0, 0, 0, 0, 0, true);

        private readonly int _Mass, _Length, _Time, _Temperature, _Current;
        /// <summary>
        /// Kept apart from the exponents so that an undefined dimension, whose exponents are all
        /// zero, still differs from NoDimension.
        /// </summary>
        private readonly bool _Undefined;

        public Dimension(int mass, int length, int time = 0, int temperature = 0, int current = 0) : this(mass, length, time, temperature, current, false) { }

        private Dimension(int mass, int length, int time, int temperature, int current, bool undefined) {
            _Mass = mass;
            _Length = length;
            _Time = time;
            _Temperature = temperature;
            _Current = current;
            _Undefined = undefined;
        }

        public static Dimension operator *(Dimension x, Dimension y) {
            // Example: length (0,1) times area (0,2) gives (0,3), a volume.
            return x._Undefined || y._Undefined ? UndefinedDimension
                : new Dimension(x._Mass + y._Mass, x._Length + y._Length, x._Time + y._Time, x._Temperature + y._Temperature, x._Current + y._Current);
        }

        public static Dimension operator /(Dimension x, Dimension y) {
            // Example: volume (0,3) over time (0,0,1) gives (0,3,-1), printed as "[L^3 T^-1]".
            return x._Undefined || y._Undefined ? UndefinedDimension
                : new Dimension(x._Mass - y._Mass, x._Length - y._Length, x._Time - y._Time, x._Temperature - y._Temperature, x._Current - y._Current);
        }

        public static bool operator ==(Dimension x, Dimension y) => x.Equals(y);

        public static bool operator !=(Dimension x, Dimension y) => !x.Equals(y);

        public override bool Equals(object obj) {
            // The flag is compared too, so UndefinedDimension never equals NoDimension.
            return obj is Dimension other && _Undefined == other._Undefined && _Mass == other._Mass && _Length == other._Length
                && _Time == other._Time && _Temperature == other._Temperature && _Current == other._Current;
        }

        public override int GetHashCode() => (_Mass, _Length, _Time, _Temperature, _Current, _Undefined).GetHashCode();

        /// <summary>
        /// The exponents that are not 0, e.g. "[L^3 T^-1]".
        /// </summary>
        public override string ToString() {
            if (_Undefined)
                return "[?]";
            var exponents = new[] { ("M", _Mass), ("L", _Length), ("T", _Time), ("Θ", _Temperature), ("I", _Current) };
            // A dimensionless value has no non-zero exponent and prints as "[]".
            return "[" + string.Join(" ", exponents.Where(e => e.Item2 != 0).Select(e => $"{e.Item1}^{e.Item2}")) + "]";
        }
    }
}
