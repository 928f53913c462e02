/*
 * Equates byte arrays by content, so arrays with equal bytes act as one key in hashed collections.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Compares byte arrays by their content.
    /// </summary>
    public class ByteArrayComparer : IEqualityComparer<byte[]>
    {
        public static bool AreEqual(byte[] left, byte[] right)
        {
            // The same reference, including two nulls, is equal; a single null is not.
            return left == right || (left != null && right != null && left.SequenceEqual(right));
        }

        public bool Equals(byte[] left, byte[] right)
        {
            return AreEqual(left, right);
        }

        public int GetHashCode(byte[] bytes)
        {
            // {1, 2} hashes to (17*31+1)*31+2 = 16370; null gives 0.
            return bytes?.Aggregate(17, (hash, b) => hash * 31 + b) ?? 0;
        }
    }
}
