/*
 * Splits a byte buffer into frames for several telegram formats. Each Tokenizer subclass's
 * GetToken reads bytes from a start position and returns one token, or returns false to end the
 * scan. A token is marked valid for a recognized frame and invalid for skipped bytes or
 * unrecognized records. GetTokens repeats the call and moves the start by each token's length, so
 * every format decides both what it emits and where the next attempt begins. Tokenizers holds one
 * shared instance per format in public static fields, which AllTokenizers collects by reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dradatia.MBusParser.Engine.Extensions.Array;

namespace Dradatia.MBusParser.Engine
{
    public abstract class Tokenizer
    {
        public abstract bool GetToken(byte[] data, int startPos, out Token token);

        public virtual string Name => GetType().Name;

        /// <summary>
        /// Each call starts where the previous token ended, so GetToken must return at least one
        /// byte to make progress. The sequence ends at the first false, and bytes left after that
        /// produce no token.
        /// </summary>
        public IEnumerable<Token> GetTokens(byte[] data, int startPos = 0)
        {
            var currentPos = startPos;
            Token token;
            while (GetToken(data, currentPos, out token))
            {
                yield return token;
                currentPos += token.Data.Length;
            }
        }
    }

    public class Tokenizers
    {
        public static IEnumerable<Tokenizer> AllTokenizers()
        {
            // Only fields whose declared type accepts a Tokenizer pass IsAssignableFrom, so an
            // entry declared with a subclass type would be skipped; the query is lazy.
            var publicStaticFields = typeof(Tokenizers).GetFields(BindingFlags.Public | BindingFlags.Static);
            var tokenizers = publicStaticFields
                .Where(f => f.FieldType.IsAssignableFrom(typeof (Tokenizer)))
                .Select(f => (Tokenizer) f.GetValue(typeof (Tokenizers)));
            return tokenizers;
        }

        public static readonly Tokenizer Amber = new TokenizerAmber();
        public static readonly Tokenizer Engelmann = new TokenizerEngelmann();
        public static readonly Tokenizer Diehl = new TokenizerDiehl();
        public static readonly Tokenizer Mbus = new TokenizerMbus();
        public static readonly Tokenizer Wmbus = new TokenizerWmbus();
        public static readonly Tokenizer WmbusCrc = new TokenizerWmbusCrc();
        public static readonly Tokenizer Rac = new TokenizerRac();
        public static readonly Tokenizer RdcBinary = new TokenizerRdcBinary();
        public static readonly Tokenizer None = new TokenizerNone();

        private class TokenizerNone : Tokenizer
        {
            /// <summary>
            /// Returns the whole remainder as one valid token and false once nothing remains, so
            /// GetTokens yields at most one token.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                token = null;
                var pos = data.Length;
                if (pos > startPos)
                {
                    token = new Token(data, startPos, pos) { isValid = true};
                    return true;
                }
                return false;
            }
        }

        private class TokenizerMbus : Tokenizer
        {
            /// <summary>
            /// Bytes before the next 104 come back as one invalid token; with no 104 left the scan
            /// stops and the tail is dropped. At a 104 the frame needs at least 8 bytes, the same
            /// length byte at offsets 1 and 2, 104 again at offset 3, and 22 at offset length + 5.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                token = null;
                var pos = data.GetOccurance((byte)104, startPos);
                if (pos > startPos)
                {
                    token = new Token(data, startPos, pos);
                    return true;
                }
                if (pos < 0)
                {
                    return false;
                }
                if (data.Length < startPos + 8)
                    return false;
                if (data[startPos + 1] != data[startPos + 2])
                    return getInvalidTokenMbus(data, startPos, ref token);
                if (data[startPos + 3] != 104)
                    return getInvalidTokenMbus(data, startPos, ref token);

                // Example: length byte 3 puts the end byte at start + 8, giving a valid 9-byte
                // token. An end index beyond the buffer stops the scan as an incomplete frame.
                pos = startPos + data[startPos + 1] + 5;
                if (data.Length <= pos)
                    return false;
                if (data[pos] != 22)
                    return getInvalidTokenMbus(data, startPos, ref token);

                token = new Token(data, startPos, pos + 1) {isValid = true};
                return true;
            }

            /// <summary>
            /// Resynchronises by cutting an invalid token up to the next 104 after the current one;
            /// with none left, false ends the scan.
            /// </summary>
            private static bool getInvalidTokenMbus(byte[] bytData, int StartPos, ref Token myToken)
            {
                var pos = bytData.GetOccurance((byte)104, StartPos + 1);
                if (pos > StartPos)
                {
                    myToken = new Token(bytData, StartPos, pos);
                    return true;
                }
                return false;
            }
        }

        private class TokenizerAmber : Tokenizer
        {
            /// <summary>
            /// Unlike the Mbus tokenizer, a remainder with no 255 in it comes back as one invalid
            /// token instead of being dropped.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                token = null;

                var pos = data.GetOccurance((byte)255, startPos);
                if (pos > startPos)
                {
                    token = new Token(data, startPos, pos);
                    return true;
                }

                if (pos < 0)
                {
                    if (data.Length - startPos > 0 )
                    {
                        token = new Token(data, startPos, data.Length);
                        return true;
                    }
                    return false;
                }

                // we have a single, hopefully valid? amber token
                if (data.Length < startPos + 3)
                    return false;
                // The byte at offset 2 is the length: length 5 gives pos = start + 8 and a valid
                // 9-byte token. The frame is accepted only if it ends the buffer or the next byte
                // is 255; otherwise the bytes up to the next 255 become an invalid token.
                pos = startPos + 1 + data[startPos + 2] + 2;
                if (data.Length <= pos)
                    return false;
                if (data.Length > pos + 1 && data[pos + 1] != 255)
                {
                    pos = data.GetOccurance((byte) 255, startPos + 1);
                    if (pos > startPos)
                    {
                        token = new Token(data, startPos, pos);
                        return true;
                    }
                    return false;
                }

                token = new Token(data, startPos, pos + 1) {isValid = true};
                return true;
            }
        }

        private class TokenizerEngelmann : Tokenizer
        {
            /// <summary>
            /// A 62 at the start is a one-byte valid token. Otherwise frames start at 104, with the
            /// length at offset 1 and 22 at start + length + 2, so length 4 gives a valid 7-byte
            /// token. A failed end byte cuts an invalid token up to the next 104; no 104 or a short
            /// buffer ends the scan.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                token = null;
                var pos = data.GetOccurance((byte)62, startPos);
                if (pos == startPos)
                {
                    token = new Token(data, startPos, pos + 1) {isValid = true};
                    return true;
                }

                pos = data.GetOccurance((byte)104, startPos);
                if (pos > startPos)
                {
                    token = new Token(data, startPos, pos);
                    return true;
                }
                if (pos < 0)
                {
                    return false;
                }
                if (data.Length < startPos + 3)
                    return false;
                pos = startPos + data[startPos + 1] + 2;
                if (data.Length <= pos)
                    return false;
                if (data[pos] != 22)
                {
                    pos = data.GetOccurance((byte)104, startPos + 1);
                    if (pos > startPos)
                    {
                        token = new Token(data, startPos, pos);
                        return true;
                    }
                    return false;
                }

                token = new Token(data, startPos, pos + 1) {isValid = true};
                return true;
            }

        }


        private class TokenizerDiehl : Tokenizer
        {
            /// <summary>
            /// A leading 34 or 17 followed by 0 is a two-byte invalid token. Otherwise the first
            /// byte must be 17, and the token spans byte 1's value plus 12 bytes, so 20 gives 32.
            /// Any other first byte or a short buffer ends the scan without resynchronising.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                token = null;

                if (data.Length < startPos + 2)
                    return false;

                if ((data[startPos] == 34 || data[startPos] == 17) && data[startPos + 1] == 0)
                {
                    token = new Token(data, startPos, startPos + 2) { isValid = false };
                    return true;
                }

                if (data[startPos] != 17)
                    return false;
                var pos = startPos + 2 + data[startPos + 1] + 10;
                if (data.Length < pos)
                    return false;
                token = new Token(data, startPos, pos) { isValid = true };
                return true;
            }
        }




        private class TokenizerWmbus : Tokenizer
        {
            /// <summary>
            /// The first byte counts the bytes after it, so the valid token is that value plus one:
            /// 10 gives 11 bytes. A token reaching past the buffer ends the scan.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                var pos = startPos;
                token = null;
                if (!(data.Length > startPos))
                    return false;
                while (data.Length > pos && data[pos] < 0)
                {
                    pos++;
                }
                if (pos > startPos)
                {
                    token = new Token(data, startPos, pos);
                    return true;
                }
                pos = startPos + data[startPos];
                if (!(data.Length > pos))
                    return false;

                token = new Token(data, startPos, pos + 1) {isValid = true};
                return true;
            }
        }

        private class TokenizerWmbusCrc: Tokenizer
        {
            /// <summary>
            /// Leading bytes below 12 are gathered into one invalid token, up to the first byte of
            /// 12 or more.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                var pos = startPos;
                token = null;
                if (!(data.Length > startPos)) return false;

                while ((data.Length > pos) && (data[pos] < 12))
                {
                    pos++;
                }

                if (pos > startPos)
                {
                    token = new Token(data, startPos, pos);
                    return true;
                }

                var crcBytesPerBlock = 2;
                // (L + 6) / 16 + 1 counts the blocks, each adding 2 CRC bytes. L = 30 gives 3
                // blocks, pos = start + 36 and a 37-byte token; L = 12 gives 2 blocks and 17
                // bytes.
                pos = startPos + data[startPos] + crcBytesPerBlock * ((data[startPos] + 6)/16 + 1); // position of last block CRC

                if (!(data.Length > pos)) return false;

                token = new Token(data, startPos, pos + 1) { isValid = true }; 
                return true;
            }
        }

    private class TokenizerRac : Tokenizer
        {
            /// <summary>
            /// The two-byte invalid record (34 or 17, then 0) is checked before the size test.
            /// Otherwise at least 255 bytes must remain and start with 01 FE FF 10, or the scan
            /// ends.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                token = null;

                if (!(data.Length > startPos)) return false;

                if ((data.Length >= startPos + 2) && (data[startPos] == 34 || data[startPos] == 17) && data[startPos + 1] == 0)
                {
                    token = new Token(data, startPos, startPos + 2) { isValid = false };
                    return true;
                }
                else if (!(data.Length >= startPos + 255)) return false;

                var rac = data.SubArray(startPos, 4);
                var racResult = new byte[] { 0x01, 0xFE, 0xFF, 0x10 };
                var comparer = new ByteArrayComparer();

                if (!comparer.Equals(rac, racResult)) return false;


                var pos = startPos + 255;
                // The block is returned even when the check fails, so GetTokens still moves past
                // it. isValid becomes true only when Crc16.Compute over all 255 bytes returns 0.
                token = new Token(data, startPos, pos) {isValid = false};

                ushort validationResult = Crc16.Compute(Crc16.MBusPolynomial, 0, token.Data);
            
                token.isValid = (validationResult == 0);

                return true;
            }
        }


        private class TokenizerRdcBinary: Tokenizer
        {
            /// <summary>
            /// A record is a 0x01 byte, a 4-byte length read with BitConverter, then that many
            /// bytes; telLen adds the 5 header bytes, so a stored length of 20 gives a 25-byte
            /// token.
            /// </summary>
            public override bool GetToken(byte[] data, int startPos, out Token token)
            {
                token = null;

                if (!(data.Length > startPos + 5)) return false; // vollständiger 32 Bit Wert sichergestellt

                if (!(data[startPos] == 0x01)) return false;

                var telLen = System.BitConverter.ToInt32(data, startPos + 1) + 5; //Little Endian erwartet
                var pos = startPos + telLen;

                // A telLen below 5 rejects negative stored lengths, and a record longer than the
                // remaining bytes ends the scan.
                if (telLen < 5 || data.Length - startPos < telLen) return false;

                token = new Token(data, startPos, pos) { isValid = true };
                return true;
            }
        }
    }
}
