/*
 * Tests the crypto helpers and MultiLookup against fixed data: AES-CMAC and AES-CTR against the
 * published test vectors, an AES-CBC round trip, and the cases where each helper returns null
 * instead of throwing.
 */
using System.Linq;
using System.Security.Cryptography;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Encryption;
using Dradatia.MBusParser.Engine.Extensions.String;
using Xunit;

namespace Dradatia.Tests
{
    public class EngineSupportTests
    {
        // NIST SP 800-38A / RFC 4493 key and plain text
        private static readonly byte[] Key = "2b7e151628aed2a6abf7158809cf4f3c".ToByteArray();
        private static readonly byte[] Plain = ("6bc1bee22e409f96e93d7e117393172a ae2d8a571e03ac9c9eb76fac45af8e51"
            + "30c81c46a35ce411e5fbc1191a0a52ef f69f2445df4f9b17ad2b417be66c3710").ToByteArray();
        private static readonly byte[] PlaceholderKey = "<AES_KEY_OMS_1>".ToByteArray();

        [Fact]
        public void AesCmacMatchesRfc4493ForAPartialAndAFullLastBlock()
        {
            // Forty bytes end 8 bytes into the third block, so the partial last block is padded;
            // the full 64 bytes take the complete-last-block path.
            Assert.Equal("dfa66747de9ae63030ca32611497c827".ToByteArray(), AesCbc.AesCmac(Key, Plain.Take(40).ToArray()));
            Assert.Equal("51f0bebf7e3b9d92fc49741779363cfe".ToByteArray(), AesCbc.AesCmac(Key, Plain));
            Assert.Null(AesCbc.AesCmac(PlaceholderKey, Plain));
        }

        [Fact]
        public void AesCtrCountsOverAByteBoundaryAsNistF5AndGivesNullForAPlaceholderKey()
        {
            var counter = "f0f1f2f3f4f5f6f7f8f9fafbfcfdfeff".ToByteArray();
            var cipher = ("874d6191b620e3261bef6864990db6ce 9806f66b7970fdff8617187bb9fffdff"
                + "5ae4df3edbd5d35e5b4f09020db03eab 1e031dda2fbe03d1792170a0f3009cee").ToByteArray();

            // The counter ends in FF, so stepping to the next block carries into the byte before
            // it; decryption must carry the same way to get Plain back.
            Assert.Equal(Plain, AesCtr.decryptBytesToBytes_AES(cipher, Key, counter));
            // With PlaceholderKey the call returns null rather than throwing.
            Assert.Null(AesCtr.decryptBytesToBytes_AES(cipher, PlaceholderKey, counter));
        }

        [Fact]
        public void AesCbcGivesNullWhenDecryptionCannotBeDone()
        {
            var iv = new byte[16];
            // With a zero IV and PaddingMode.None, the 16 zero bytes encrypt to exactly one block.
            var cipher = AesCbc.encryptBytesToBytes_AES(new byte[16], Key, iv, PaddingMode.None);

            Assert.Equal(new byte[16], AesCbc.decryptBytesToBytes_AES(cipher, Key, iv, PaddingMode.None));
            Assert.Null(AesCbc.decryptBytesToBytes_AES(cipher, PlaceholderKey, iv, PaddingMode.None));
            // Fifteen bytes are not a whole block, and under PKCS7 the decrypted zeros are no
            // valid padding; both cases give null.
            Assert.Null(AesCbc.decryptBytesToBytes_AES(cipher.Take(15).ToArray(), Key, iv, PaddingMode.None));
            Assert.Null(AesCbc.decryptBytesToBytes_AES(cipher, Key, iv, PaddingMode.PKCS7));
        }

        [Fact]
        public void MultiLookupKeepsAValueAddedTwiceUnderOneKeyOnce()
        {
            // The duplicate frame under key 1 is kept once, and the values keep the order they
            // were added in.
            var lookup = new MultiLookup<ushort, string> { { 1, "frame" }, { 1, "frame" }, { 1, "other" } };

            Assert.Equal(new[] { "frame", "other" }, lookup[1]);
            // A key that was never added gives an empty sequence, not an exception.
            Assert.Empty(lookup[2]);
        }
    }
}
