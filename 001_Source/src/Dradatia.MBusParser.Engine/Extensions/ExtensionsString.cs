/*
 * Text helpers for the parser cover hex parsing, line wrapping, wildcard-to-regex conversion, enum
 * parsing and bit descriptions. Every ToStringBitDescription overload ends in the byte-array one
 * with an out value, which draws the masked bits of a value and extracts them as a number. The
 * integer overloads supply bytes from BitConverter, so bit order follows the platform byte order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;

namespace Dradatia.MBusParser.Engine.Extensions.String
{
    public static class ExtensionsString
    {
        public static byte[] ToByteArray(this string hex)
        {
            // Non-hex characters are dropped first, so "0A-ff 1" becomes "0Aff1"; pairs are then
            // read and the odd trailing digit is ignored, giving {0x0A, 0xFF}.
            hex = Regex.Replace(hex, "[^a-fA-F0-9]+", "", RegexOptions.Compiled);

            int lengthOfHex = hex.Length;
            byte[] bytes = new byte[lengthOfHex / 2];
            for (int i = 0; i < lengthOfHex / 2; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Breaks the string into lines of length characters, joined with "\r\n" (no trailing break).
        /// </summary>
        public static string LineEvery(this string text, int length)
        {
            // The lookahead keeps a break off the end: with length 2, "abcdef" gives
            // "ab\r\ncd\r\nef".
            return Regex.Replace(text, "(.{" + length + "})(?!$)", "$1\r\n");
        }

        public static string WildcardToRegex(string pattern)
        {
            // Metacharacters are escaped, then escaped * and ? become .* and ., so "*.txt" becomes
            // "^.*\.txt$".
            return "^" + Regex.Escape(pattern).
            Replace("\\*", ".*").
            Replace("\\?", ".") + "$";
        }

        internal static string ToStringBitDescription(this string description, byte[] value, byte[] mask,out long maskedValue)
        {
            StringBuilder desc = new StringBuilder();
            int numberOfBits = 0;

            BitArray valueBitArray = new BitArray(value);
            BitArray maskBitArray = new BitArray(mask);

            // Bit i of a BitArray is bit i%8 of byte i/8, least significant first.
            if(valueBitArray.Count != maskBitArray.Count)
                throw new ParserException("ToStringBitDescription Error - Not allowed Mask - Mask must contain same amount of Bytes as Value");

            foreach (bool b in maskBitArray)
            {
                if (b == true)
                    numberOfBits++;
            }

            BitArray maskedBitArray = new BitArray(numberOfBits);

            if (numberOfBits > 64)
                throw new ParserException("Cannot mask values with more than 64 bits");

            // Walking down from the top index prints the most significant bit first and packs
            // masked bits from the top of maskedBitArray, keeping their order. Example: value
            // 0xB4, mask 0x3C prints "..11 01.. " (a space after each four bits) and extracts
            // 1101b = 13.
            int k = numberOfBits;
            for (int i = valueBitArray.Count - 1; i >= 0; i--)
            {
                if (maskBitArray[i])
                {
                    k--;
                    maskedBitArray[k] = valueBitArray[i];
                    if (valueBitArray[i])
                        desc.Append("1");
                    else
                        desc.Append("0");
                }
                else
                {
                    desc.Append(".");
                }

                if (i % 4 == 0)
                    desc.Append(" ");
            }

            // A single-bit mask is reported as a flag rather than a number.
            if (numberOfBits == 1)
            {
                if (maskedBitArray[0])
                    maskedValue = 1;
                else
                    maskedValue = 0;

                desc.AppendFormat(" {0}: {1}", description, maskedBitArray[0] ? "Set" : "Not Set");
            }
            else
            {
                Int32[] maskedValueArray = new Int32[2];
                // Bits 0-31 land in element 0 and bits 32-63 in element 1; the UInt32 casts stop
                // sign extension and XOR joins the non-overlapping halves, so the example ends
                // with " Status: 0x0D (13)" for description "Status".
                maskedBitArray.CopyTo(maskedValueArray, 0);
                maskedValue = (UInt32)maskedValueArray[1];
                maskedValue = maskedValue << 32;
                maskedValue = maskedValue ^ ((UInt32)maskedValueArray[0]);
                desc.AppendFormat(" {0}: 0x{1:X2} ({1})", description, maskedValue);
            }

            return desc.ToString();
        }

        internal static string ToStringBitDescription(this string description, UInt16 value, UInt16 mask)
        {
            long maskedValue;
            return description.ToStringBitDescription(BitConverter.GetBytes(value), BitConverter.GetBytes(mask), out maskedValue);
        }

        internal static string ToStringBitDescription(this string description, UInt32 value, UInt32 mask)
        {
            long maskedValue;
            return description.ToStringBitDescription(BitConverter.GetBytes(value), BitConverter.GetBytes(mask), out maskedValue);
        }

        internal static string ToStringBitDescription(this string description, UInt64 value, UInt64 mask)
        {
            long maskedValue;
            return description.ToStringBitDescription(BitConverter.GetBytes(value), BitConverter.GetBytes(mask), out maskedValue);
        }

        internal static string ToStringBitDescription(this string description, byte[] value, byte[] mask)
        {
            long maskedValue;
            return description.ToStringBitDescription(value, mask, out maskedValue);
        }

        internal static string ToStringBitDescription(this string description, byte value, byte mask)
        {
            long maskedValue;
            return description.ToStringBitDescription(new[] { value }, new[] { mask }, out maskedValue);
        }

        internal static string ToStringBitDescription(this string description, byte value, byte mask,out long maskedValue)
        {
            return description.ToStringBitDescription(new[] { value }, new[] { mask }, out maskedValue);
        }

        ///<summary>
        /// Converts a string to an enum (generic method).<br />
        /// Be careful with large enums! (with many enum items)<br />
        ///</summary>
        public static T ToEnum<T>(this string Text) where T : struct, IConvertible
        {
            // The generic constraint cannot require an enum, so it is checked here; parsing uses
            // the enum type's converter.
            if (!typeof(T).IsEnum)
                throw new ParserException("ToEnum only works for enumerations.");

            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(Text);
        }
    }
}
