/*
 * Wraps key bytes with a display name. Equality and hashing go by the bytes and ordering and
 * ToString go by the name, so sets and dictionaries treat two keys with equal bytes and different
 * names as one entry.
 */
using System;
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class TelegramKey : TelegramKeyAbstract
    {
        /// <summary>
        /// The name is the bytes written as hex text separated by spaces.
        /// </summary>
        public TelegramKey(byte[] key)
            : base(key.ToStringHex(" "), key)
        {
        }

        /// <summary>
        /// The same text serves as the name and, through ToByteArray, as the source of the bytes.
        /// </summary>
        public TelegramKey(string key)
            : base(key, key.ToByteArray())
        {
        }

        public TelegramKey(string name, string key)
            : base(name, key.ToByteArray())
        {
        }

        public TelegramKey(string name, byte[] key)
            : base(name, key)
        {
        }

        /// <summary>
        /// A 16 byte key is an AES-128 key, an 8 byte key a Prios key
        /// </summary>
        public TelegramKeyType Type => Key.Length == 16 ? TelegramKeyType.Aes128 : Key.Length == 8 ? TelegramKeyType.Prios : (TelegramKeyType)(-1);

        public bool Equals(TelegramKeyAbstract other)
        {
            if (other == null) return false;
            return _Comparer.Equals(Key, other.Key);
        }

        /// <summary>
        /// A string argument is compared with Name instead of the bytes; any other object falls
        /// back to byte comparison, which is false for anything that is not a key.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is string)
                return ((string)obj).Equals(Name);
            return Equals(obj as TelegramKeyAbstract);
        }

        public override int GetHashCode()
        {
            return _Comparer.GetHashCode(Key);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Uses string CompareTo on the names; an argument that is not a key, or a null own Name,
        /// gives 1.
        /// </summary>
        public override int CompareTo(object obj)
        {
            var other = obj as TelegramKeyAbstract;
            if (other != null && Name != null)
                return Name.CompareTo(other.Name);
            return 1;
        }

        private static readonly ByteArrayComparer _Comparer = new ByteArrayComparer();
    }
}
