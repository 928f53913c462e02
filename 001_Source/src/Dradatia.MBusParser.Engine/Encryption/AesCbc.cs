using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Dradatia.MBusParser.Engine.Encryption
{
    /// <summary>
    /// AES in CBC mode, and the AES-CMAC (RFC 4493) that is built on it.
    /// </summary>
    public static class AesCbc
    {
        /// <summary>
        /// Decrypts with AES-CBC.
        /// </summary>
        /// <returns>The plain bytes, or null if the key size, the length or the padding does not fit.</returns>
        public static byte[] decryptBytesToBytes_AES(byte[] cipherText, byte[] key, byte[] iv, PaddingMode padding)
        {
            return Transform(cipherText, key, iv, padding, false);
        }

        /// <summary>
        /// Encrypts with AES-CBC.
        /// </summary>
        /// <returns>The encrypted bytes, or null if the key size or the length does not fit.</returns>
        public static byte[] encryptBytesToBytes_AES(byte[] plainText, byte[] key, byte[] iv, PaddingMode padding)
        {
            return Transform(plainText, key, iv, padding, true);
        }

        /// <summary>
        /// Computes the 16 byte AES-CMAC of the data.
        /// </summary>
        /// <returns>The MAC, or null if the key size does not fit.</returns>
        public static byte[] AesCmac(byte[] key, byte[] data)
        {
            try
            {
                return MacUtilities.CalculateMac("AESCMAC", new KeyParameter(key), data);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static byte[] Transform(byte[] data, byte[] key, byte[] iv, PaddingMode padding, bool encrypt)
        {
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = padding;
                    aes.Key = key;
                    aes.IV = iv;
                    using (var transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                        return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
            catch (Exception e) when (e is CryptographicException || e is ArgumentException)
            {
                return null;
            }
        }
    }
}
