using System;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusType<T> : IMbusType
    {
        /// <summary>
        /// Error Code of the Mbus Type Class. See Enum MbusTypeError.
        /// </summary>
        public MbusTypeError Error { get; protected set; }

        /// <summary>
        /// Indicates if this MbusTypeClass has no valid Value
        /// </summary>
        public bool Invalid => Error != MbusTypeError.NoError;

        /// <summary>
        /// The Bytes which were the source for this datastructure
        /// </summary>
        public byte[] Bytes { get; protected set; }

        /// <summary>
        /// The Value as a string
        /// </summary>
        public string ValueAsString { get; protected set; }

        /// <summary>
        /// The Value
        /// </summary>
        public T Value { get; protected set; }

        /// <summary>
        /// The ToString Method generates so far only the .ValueAsString String
        /// </summary>
        /// <returns></returns>
        public override string ToString() => ValueAsString;

        /// <summary>
        /// Every subclass starts here. Error is NoValue, so Invalid stays true until a constructor
        /// finishes decoding. Subclasses that stop on a length check keep the empty string and the
        /// default Value.
        /// </summary>
        public MbusType()
        {
            Error = MbusTypeError.NoValue;
            ValueAsString = "";
            Value = default(T);
        }
    }
}
