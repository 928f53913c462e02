using System;
using System.Security.Cryptography;
using System.IO;
using System.IO.Compression;
using System.Text;



namespace Dradatia.Activation.Base
{
	/// <summary>
	/// Provides static cryptography functionality for the activation process
	/// </summary>
	public static class Crypto
	{
		#region PUBLIC

		/// <summary>
		/// Public static string that represents the hashing algorithm which is used for encoding the Activation request and license. This value must not be changed.
		/// </summary>
		public static readonly string HashAlgorithm = "SHA256";

		/// <summary>
		/// RSACryptoServiceProvider object, that represents the statically created public-private keypair
		/// </summary>
		public static RSACryptoServiceProvider Rsa = new RSACryptoServiceProvider(512);

		/// <summary>
		/// Public static string that represents the public key part of the RSA crypto service.
		/// </summary>
		public static string PubKey = Rsa.ToXmlString(false);
		#endregion

		#region PRIVATE
		/// <summary>
		/// Private backup of the private CSP key. XML-based string without any line breaks.
		/// </summary>
		static readonly string PrivateKey = Rsa.ToXmlString(true);
		#endregion

		#region SIGNING _ DATA - a certain amount of data is passed to this functions

		/// <summary>
		/// Creates a RSA signature of the given data using the passed RSA key and a SHA256 hashing algorithm <see cref="Crypto.HashAlgorithm"/>
		/// </summary>
		/// <param name="myRequest">Array of bytes. This is the object to be signed.</param>
		/// <param name="strPrivateKey">String represents a RSA key. Usually, this is the private key, i.e. the whole key pair, is passed to this function.</param>
		/// <returns>Array of bytes - the requested signature of the passed <paramref name="myRequest"/> object signed with the reference to <paramref name="strPrivateKey"/>.</returns>
		public static Byte[] SignData(Byte[] myRequest, string strPrivateKey)
		{
			// A new provider is loaded from the XML key on each call instead of using the shared
			// Rsa instance. The key string must include the private parameters, or signing fails.
			RSACryptoServiceProvider PubRSA = new RSACryptoServiceProvider();
			PubRSA.FromXmlString(strPrivateKey);

			// SignData hashes myRequest with SHA256 itself. VerifyData must use the same algorithm
			// name, or a valid signature is reported as false.
			Byte[] signature = PubRSA.SignData(myRequest, System.Security.Cryptography.CryptoConfig.MapNameToOID(HashAlgorithm));

			return signature;
		}
		/// <summary>
		/// Creates a RSA signature of the given data using the application-internal private key and a SHA256 hashing algorithm <see cref="Crypto.HashAlgorithm"/>
		/// </summary>
		/// <param name="myRequest">Array of bytes. This is the object to be signed.</param>
		/// <returns>Array of bytes - the requested signature of the passed <paramref name="myRequest"/> object signed with the application-internal private RSA-Key.</returns>
		public static Byte[] SignData(Byte[] myRequest)
		{
			return SignData(myRequest, PrivateKey);
		}
		#endregion


		#region SIGNING _ HASH - a hashed representation of the data is passed to this function

		/// <summary>
		/// Creates a RSA signature of the given hash using the passed RSA key and a SHA256 hashing algorithm <see cref="Crypto.HashAlgorithm"/>
		/// </summary>
		/// <param name="myHash">Array of bytes. This is the hashed representation of an object to be signed. The original object which is represented by this hash must be known at verification.</param>
		/// <param name="strPrivateKey">String represents a RSA key. Usually, this is the private key, i.e. the whole key pair, is passed to this function.</param>
		/// <returns>Array of bytes - the requested signature of the passed <paramref name="myHash"/> object signed with the reference to <paramref name="strPrivateKey"/>.</returns>
		public static Byte[] SignHash(Byte[] myHash, string strPrivateKey)
		{
			RSACryptoServiceProvider PubRSA = new RSACryptoServiceProvider();
			PubRSA.FromXmlString(strPrivateKey);

			// myHash must already be a SHA256 digest of 32 bytes. The OID only labels the digest
			// inside the signature; no second hash is computed.
			Byte[] signature = PubRSA.SignHash(myHash, System.Security.Cryptography.CryptoConfig.MapNameToOID(HashAlgorithm));

			return signature;
		}
	
		/// <summary>
		/// Creates a RSA signature of the given hash.
		/// </summary>
		/// <param name="myHash">Array of bytes. This is the hashed representation of an object to be signed with a SHA256 algorithm. The representation must be known at verification.</param>
		/// <returns>Array of bytes - the requested signature of the passed <paramref name="myHash"/> object signed with the application-internal private RSA-Key.</returns>
		public static Byte[] SignHash(Byte[] myHash)
		{
			return SignHash(myHash, PrivateKey);
		}
		#endregion


		#region VERIFY
		/// <summary>
		/// Verifies a given hash against a given RSA signature using the RSACryptoServiceProvider. The hashing algorithm used for creating the hash must be SHA256.
		/// </summary>
		/// <param name="mySignedHash">Byte Array. Represents the presumably signed hash.</param>
		/// <param name="myOwnHash">Byte Array. Represents the real hash of an object.</param>
		/// <param name="strPublicKey">String. represents the RSA Key response for verifying the hash.</param>
		/// <returns>True for success (signature matches own hash), false for failure (signature does not match own hash)</returns>
		public static bool VerifyHash(Byte[] mySignedHash, Byte[] myOwnHash, string strPublicKey)
		{
			RSACryptoServiceProvider PubRSA = new RSACryptoServiceProvider();
			PubRSA.FromXmlString(strPublicKey);

			Boolean result = false;
			// The provider takes the computed hash first and the received signature last, the
			// reverse of this method's parameter order.
			result = PubRSA.VerifyHash(myOwnHash, System.Security.Cryptography.CryptoConfig.MapNameToOID(HashAlgorithm), mySignedHash);

			return result;
		}
		/// <summary>
		/// PubKey comes from the key pair generated when this class is initialised. This overload
		/// therefore verifies signatures made with the parameterless SignHash in the same process.
		/// </summary>
		public static bool VerifyHash(Byte[] mySignedHash, Byte[] myOwnHash)
		{
			return VerifyHash(mySignedHash, myOwnHash, PubKey);
		}
		#endregion

		#region SIGNING-VERIFY (object level))
		/// <summary>
		/// Counterpart of SignData: myData is hashed again with SHA256 and checked against
		/// mySignedData. Only the public part of the key string is used.
		/// </summary>
		public static bool VerifyData(Byte[] mySignedData, Byte[] myData, string strPubKey)
		{
			RSACryptoServiceProvider PubRSA = new RSACryptoServiceProvider();
			PubRSA.FromXmlString(strPubKey);

			string strDigestAlg = System.Security.Cryptography.CryptoConfig.MapNameToOID(HashAlgorithm);

			Boolean result = PubRSA.VerifyData(myData, strDigestAlg, mySignedData);

			return result;
		}
		public static bool VerifyData(Byte[] mySignedData, Byte[] myData)
		{
			return VerifyData(mySignedData, myData, PubKey);
		}
		#endregion


		#region ZIP & UNZIP
		/// <summary>
		/// Deflates (zip) a String.
		/// </summary>
		/// <param name="str">The String to be zipped.</param>
		/// <returns>Byte array of the zipped object</returns>
		public static Byte[] Zip(string str)
		{
			// Unzip decodes with UTF-8 as well, so non-ASCII characters survive a round trip.
			Byte[] bytes = Encoding.UTF8.GetBytes(str);

			using (var msi = new MemoryStream(bytes))
			using (var mso = new MemoryStream())
			{
				// The GZipStream must be disposed before ToArray so it writes its final block and
				// footer. Even an empty string yields a non-empty array because of the gzip
				// header.
				using (var gs = new GZipStream(mso, CompressionMode.Compress))
				{
					msi.CopyTo(gs);
				}

				return mso.ToArray();
			}
		}

		/// <summary>
		/// Inflates (unzips) a byte array
		/// </summary>
		/// <param name="bytes">The byte array to be unzipped</param>
		/// <returns>String of the unzipped array</returns>
		public static String Unzip(Byte[] bytes)
		{
			using (var msi = new MemoryStream(bytes))
			using (var mso = new MemoryStream())
			{
				// Input that is not gzip data makes the read throw InvalidDataException.
				using (var gs = new GZipStream(msi, CompressionMode.Decompress))
				{
					gs.CopyTo(mso);
				}

				return Encoding.UTF8.GetString(mso.ToArray());
			}

		}

		#endregion ZIP & UNZIP
	}
}
