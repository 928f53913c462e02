using System;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Dradatia.MBusParser.Engine.Encryption
{
    /// <summary>
    /// AES in counter mode (wM-Bus extended link layer, LoRaWAN payload).
    /// </summary>
    public static class AesCtr
    {
        /// <summary>
        /// Decrypts with AES-CTR, starting with the given 16 byte counter block.
        /// </summary>
        /// <returns>The plain bytes, or null if the key size or the counter does not fit.</returns>
        public static byte[] decryptBytesToBytes_AES(byte[] cipherText, byte[] key, byte[] counter)
        {
            try
            {
                var cipher = CipherUtilities.GetCipher("AES/CTR/NoPadding");
                cipher.Init(false, new ParametersWithIV(new KeyParameter(key), counter));
                return cipher.DoFinal(cipherText);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
