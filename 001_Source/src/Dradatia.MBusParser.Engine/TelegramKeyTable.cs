/*
 * Keeps a set of keys identified by their bytes, plus per-meter assignments and per-manufacturer
 * usage counts that decide which keys KeysFor offers first. Serialize writes a header record
 * followed by one record per key: the plain name, then the key bytes encrypted with AES-CBC under
 * a key and IV derived by PBKDF2 from name plus password. Deserialize reverses this and rejects
 * input whose first record does not decrypt to the header key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Dradatia.MBusParser.Engine.Encryption;
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class TelegramKeyTable
    {
        /// <summary>
        /// Uses TelegramKey's byte-based Equals and GetHashCode, so two keys with the same bytes
        /// occupy one slot whatever their names.
        /// </summary>
        public HashSet<TelegramKey> Keys { get; } = new HashSet<TelegramKey>();

        /// <summary>
        /// Raised when a key is added
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<KeyEventArgs> KeyAdded;

        public class KeyEventArgs : EventArgs
        {
            public TelegramKey Key { get; }

            public KeyEventArgs(TelegramKey key)
            {
                Key = key;
            }
        }

        public TelegramKeyTable()
        {
        }

        public TelegramKeyTable(IEnumerable<TelegramKey> keys)
        {
            foreach (var key in keys)
                AddKey(key);
        }

        /// <summary>
        /// Adds the keys of another table that this one does not hold
        /// </summary>
        public void MergeFrom(TelegramKeyTable other)
        {
            foreach (var key in other.Keys.Where(k => !Keys.Contains(k)))
                AddKey(key);
        }

        /// <summary>
        /// Sums, over all manufacturers, the count recorded for this key; FirstOrDefault yields a
        /// default pair with Value 0 where a manufacturer lacks the key. Example: two references
        /// under one manufacturer and one under another give 3.
        /// </summary>
        public int GetUsageCount(TelegramKey key) =>
	        _ManufacturerKeys.Sum(s => s.Value.FirstOrDefault(k => k.Key.Equals(key)).Value);

	    public Dictionary<MeterId, TelegramKey> MeterKeys { get; } = new Dictionary<MeterId, TelegramKey>();

        /// <summary>
        /// Adds the key straight to Keys without raising KeyAdded, then overwrites the meter's
        /// assignment. The manufacturer count grows by one on every call, including repeat calls
        /// for the same meter and key.
        /// </summary>
        public void AddMeterKeyReference(MeterId meterId, TelegramKey key)
        {
            if (!Keys.Contains(key)) 
                Keys.Add(key);
            MeterKeys[meterId] = key;
            Dictionary<TelegramKey, int> meterKeys;
            if (_ManufacturerKeys.ContainsKey(meterId.Manufacturer))
                meterKeys = _ManufacturerKeys[meterId.Manufacturer];
            else
            {
                meterKeys = new Dictionary<TelegramKey, int>();
                _ManufacturerKeys.Add(meterId.Manufacturer, meterKeys);
            }

            if (meterKeys.ContainsKey(key))
                meterKeys[key]++;
            else
                meterKeys.Add(key, 1);
        }

        /// <summary>
        /// Removing first makes the new object, and its name, replace an existing key with equal
        /// bytes, because HashSet.Add would otherwise keep the old one. KeyAdded fires in both
        /// cases.
        /// </summary>
        public void AddKey(TelegramKey key)
        {
            if (Keys.Contains(key))
                Keys.Remove(key);

            Keys.Add(key);
            KeyAdded?.Invoke(this, new KeyEventArgs(key));
        }

        /// <summary>
        /// Only Keys changes; MeterKeys and the manufacturer counts keep their references, so
        /// KeysFor can still yield the removed key through them.
        /// </summary>
        public void RemoveKey(TelegramKey key)
        {
            if (Keys.Contains(key))
                Keys.Remove(key);
        }

        /// <summary>
        /// Maps a manufacturer to each key's reference count and is filled only by
        /// AddMeterKeyReference.
        /// </summary>
        private readonly Dictionary<string, Dictionary<TelegramKey, int>> _ManufacturerKeys = new Dictionary<string, Dictionary<TelegramKey, int>>();

        /// <summary>
        /// Lazily yields keys to try for a meter in this order: its assigned key, then that
        /// manufacturer's keys by descending count, then every other key in Keys. returnedKeys
        /// stops repeats; the last loop needs no bookkeeping because Keys is a set.
        /// </summary>
        internal IEnumerable<TelegramKey> KeysFor(MeterId meterId)
        {
            var returnedKeys = new HashSet<TelegramKey>();
            if (MeterKeys.ContainsKey(meterId))
            {
                returnedKeys.Add(MeterKeys[meterId]);
                yield return MeterKeys[meterId];
            }
            if (_ManufacturerKeys.ContainsKey(meterId.Manufacturer))
            {
                foreach (var keyValuePair in _ManufacturerKeys[meterId.Manufacturer].OrderByDescending(k => k.Value))
                {
                    if (!returnedKeys.Contains(keyValuePair.Key))
                    {
                        returnedKeys.Add(keyValuePair.Key);
                        yield return keyValuePair.Key;
                    }
                }
            }
            foreach (var key in Keys)
            {
                if (!returnedKeys.Contains(key))
                {
                    yield return key;
                }
            }
        }

        public static TelegramKeyTable CreateKeyTableWithDefaultAesKeys()
        {
            var table = new TelegramKeyTable();
            table.AddKey(new TelegramKey("Dradatia OMS", "<AES_KEY_OMS_1>".ToByteArray()));
            table.AddKey(new TelegramKey("Diehl OMS Key2", "<AES_KEY_OMS_2>".ToByteArray()));
            table.AddKey(new TelegramKey("Diehl France OMS Key", "<AES_KEY_OMS_3>".ToByteArray()));
            table.AddKey(new TelegramKey("Integra Metering OMS", "<AES_KEY_OMS_4>".ToByteArray()));
            table.AddKey(new TelegramKey("Elster", "<AES_KEY_OMS_5>".ToByteArray()));
            table.AddKey(new TelegramKey("GWF", "<AES_KEY_OMS_6>".ToByteArray()));
            table.AddKey(new TelegramKey("16xFF", "FFFF FFFF FFFF FFFF FFFF FFFF FFFF FFFF".ToByteArray()));
            table.AddKey(new TelegramKey("16x00", "0000 0000 0000 0000 0000 0000 0000 0000".ToByteArray()));
            return table;
        }

        public static TelegramKeyTable CreateKeyTableWithDefaultPriosKeys()
        {
            var table = new TelegramKeyTable();
            table.AddKey(new TelegramKey("Dradatia", "<PRIOS_KEY_1>".ToByteArray()));
            table.AddKey(new TelegramKey("Hydrometer Key2", "<PRIOS_KEY_2>".ToByteArray()));
            return table;
        }

        /// <summary>
        /// The salt is shared by Serialize and Deserialize; changing it makes every table written
        /// earlier undecryptable.
        /// </summary>
        private static readonly byte[] AesSalt = Encoding.ASCII.GetBytes("RPASHO2015");

        /// <summary>
        /// Deserialize compares the first decrypted record with these bytes, so a record that
        /// decrypts to other bytes is rejected as a bad header.
        /// </summary>
        private static readonly TelegramKey FileHeaderKey = new TelegramKey("AesKeyTableV1", "0000 0000 0000 0000 0000 0000 0000 0001".ToByteArray());

        /// <summary>
        /// The method is lazy, so no encryption or renaming happens until the result is enumerated.
        /// Records after the header follow HashSet enumeration order.
        /// </summary>
        public IEnumerable<byte> Serialize(string userPassword = "")
        {
            var data = EncryptKey(userPassword, FileHeaderKey);
            foreach (var b in data)
                yield return b;
            foreach (var key in Keys)
            {
                foreach (var b in EncryptKey(userPassword, key))
                    yield return b;
            }
        }

        /// <summary>
        /// Returns one newline-terminated record as UTF-8. The separator strip renames the passed
        /// key object itself, not a copy.
        /// </summary>
        private static IEnumerable<byte> EncryptKey(string userPassword, TelegramKey key)
        {
            // remove ; \r \n
            key.Name = string.Join("", key.Name.Split(";\r\n".ToCharArray()));
            // use name and pw for pbkdf2
            string passhash = key.Name + userPassword;
            // Name plus password feeds PBKDF2 with the fixed salt, so each key gets its own AES
            // key and IV, and the plain name is needed again to decrypt.
            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(passhash, AesSalt);

            byte[] aesKey = pbkdf2.GetBytes(16);
            // The second GetBytes continues the same derived stream, so DecryptKey must request
            // key and IV in the same order.
            byte[] aesIV = pbkdf2.GetBytes(16);

            // encrypt with AES in CBC mode
            var aesEncrypted = AesCbc.encryptBytesToBytes_AES(key.Key, aesKey, aesIV, PaddingMode.PKCS7);
            // add as str hex code
            string encrypted = aesEncrypted.ToStringHex(" ");
            string content = $"{key.Name};{encrypted}\n";
            return Encoding.UTF8.GetBytes(content);

        }


        /// <summary>
        /// Splits the input at each newline byte and decrypts every record. The first record must
        /// match FileHeaderKey's bytes or false is returned; later records, including another
        /// header, go through AddKey. Empty input returns true with an empty table, and a malformed
        /// record throws from DecryptKey.
        /// </summary>
        public static bool Deserialize(IEnumerable<byte> sourceBytes, out TelegramKeyTable aesKeyTable, string userPassword = "")
        {
            bool isHeaderValid = false;
            aesKeyTable = new TelegramKeyTable();

            var SplitChar = Encoding.UTF8.GetBytes("\n")[0];
            while (sourceBytes.Any())
            {
                var myBytes = sourceBytes.TakeWhile(b => b != SplitChar).ToArray();

                // Skipping one extra byte drops the newline; after the last record the input is
                // exhausted and the loop ends.
                sourceBytes = sourceBytes.Skip(myBytes.Length + 1);

                var dkey = DecryptKey(userPassword, myBytes);

                if (!isHeaderValid && dkey.Equals(FileHeaderKey))
                    isHeaderValid = true;
                else
                {
	                if (!isHeaderValid)
		                return false; // bad header
					aesKeyTable.AddKey(dkey);
				}
            }
            return true;
        }

        /// <summary>
        /// The plain name stored in the record rebuilds the same PBKDF2 key and IV. A record with
        /// fewer than two ";"-separated parts, such as an empty line, throws ApplicationException.
        /// </summary>
        private static TelegramKey DecryptKey(string userPassword, byte[] myBytes)
        {
            var expression = Encoding.UTF8.GetString(myBytes.ToArray());
            var parts = expression.Split(";".ToCharArray());

            if (parts.Length < 2)
                throw new ApplicationException("Could not load Key");

            var plainName = parts[0];
            var cryptedKey = parts[1];

            var cryptedBytes = cryptedKey.ToByteArray();

            // use name and pw for pbkdf2
            string passhash = plainName + userPassword;

            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(passhash, AesSalt);
            byte[] aesKey = pbkdf2.GetBytes(16);
            byte[] aesIV = pbkdf2.GetBytes(16);

            // decrypt with AES in CBC mode
            var plainBytes = AesCbc.decryptBytesToBytes_AES(cryptedBytes, aesKey, aesIV, PaddingMode.PKCS7);
            var telegramKey = new TelegramKey(plainName, plainBytes);

            return telegramKey;
        }
    }
}
