using System;
using System.Collections;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// Comparer to enable sorting of filenames based on more human taste (handling of numbers). 
    /// Source: https://stackoverflow.com/questions/248603/natural-sort-order-in-c-sharp/248616
    /// </summary>
    public class AlphanumComparatorFast : IComparer
    {
        public int Compare(object x, object y)
        {
            // Non-string arguments compare as equal, so they keep no defined order among
            // themselves.
            if (!(x is string s1))
            {
                return 0;
            }

            if (!(y is string s2))
            {
                return 0;
            }

            var len1 = s1.Length;
            var len2 = s2.Length;
            var marker1 = 0;
            var marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                var ch1 = s1[marker1];
                var ch2 = s2[marker2];

                // Some buffers we can build up characters in for each chunk.
                var space1 = new char[len1];
                var loc1 = 0;
                var space2 = new char[len2];
                var loc2 = 0;

                // Walk through all following characters that are digits or
                // characters in BOTH strings starting at the appropriate marker.
                // Collect char arrays.
                do
                {
                    space1[loc1++] = ch1;
                    marker1++;

                    if (marker1 < len1)
                    {
                        ch1 = s1[marker1];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                do
                {
                    space2[loc2++] = ch2;
                    marker2++;

                    if (marker2 < len2)
                    {
                        ch2 = s2[marker2];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                // If we have collected numbers, compare them numerically.
                // Otherwise, if we have strings, compare them alphabetically.
                var str1 = new string(space1);
                var str2 = new string(space2);

                int result;

                // Compared numerically only when both chunks are digits; otherwise a
                // culture-sensitive string compare is used.
                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    result = CompareNumericChunks(str1, str2);
                }
                else
                {
                    result = str1.CompareTo(str2);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // When all chunks match, the shorter string sorts first. "a1" and "a01" compare equal
            // chunk by chunk, then length 2 beats 3.
            return len1 - len2;
        }

        private static int CompareNumericChunks(string a, string b)
        {
            // The '\0' padding is trimmed, then leading zeros. After that a longer digit run is
            // the larger number, with no parse or overflow. "9" against "10" gives 1 vs 2 digits,
            // so 9 comes first. "000" becomes empty.
            var n1 = a.TrimEnd('\0').TrimStart('0');
            var n2 = b.TrimEnd('\0').TrimStart('0');
            if (n1.Length != n2.Length)
            {
                return n1.Length.CompareTo(n2.Length);
            }

            return string.CompareOrdinal(n1, n2);
        }
    }
}
