/*
 * Backs a dialog for adding a telegram key. Each time the key name or hex value is set, the code
 * cleans the value, validates it and tries it on the listed telegrams that still wait for a key,
 * then stores the outcome in Valid, ValidationInfo and CurrentKeyCheck. CheckKey builds a
 * throwaway parser that holds only the candidate key, in the Prios or AES slot according to the
 * key type, and counts how many waiting frames it decrypts. AddKey later files the key into the
 * matching settings table.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Dradatia.Applications.AMBILLeasyReader.Properties;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.Applications.AMBILLeasyReader
{
    internal class AddKeyModel : NotifyPropertyChangedBase
    {
        public AddKeyModel(AppModel model)
        {
            AppModel = model;
        }

        public string InfoText
        {
            get
            {
                // Counts the items whose status is EnterKey. The null-conditional chain falls back
                // to 0 when the model or list is missing. With 10 items and 1 waiting, the
                // singular text is formatted with (10, 1).
                var encryptedCount = AppModel?.MbusList?.OriginalList?.Count(i => i.Status == ListViewItemMbus.enuStatus.EnterKey) ?? 0;
                var totalCount = AppModel?.MbusList?.OriginalList?.Count ?? 0;
                return encryptedCount == 1
                    ? string.Format(Language.AddKeyInfoTextSingular, totalCount, encryptedCount)
                    : string.Format(Language.AddKeyInfoTextPlural, totalCount, encryptedCount);
            }
        }

        private AppModel AppModel { get; }

        /// <summary>
        /// Converts characters from clipboard into usable hex characters
        /// </summary>
        private static string CleanKey(string value)
        {
            // Convert to only valid hex characters.
            var hexKey = Regex.Replace(value, @"[^a-fA-F0-9]+", "", RegexOptions.Compiled);

            // If the string is longer than 32, cut it off.
            if (hexKey.Length > 32) hexKey = hexKey.Substring(0, 32);

            // For example, "00-11 22:33" becomes "00112233". The result never exceeds 32
            // characters, the longer of the two lengths CheckKey accepts.
            return hexKey;
        }

        private Dradatia.MBusParser.Engine.TelegramKey Key { get; set; }

        private string _TelegramKeyName = "";

        public string TelegramKeyName
        {
            get => _TelegramKeyName;
            set
            {
                // The name is stored first, and then the whole check reruns with the current
                // value, so the result always reflects both fields together.
                SetField(ref _TelegramKeyName, value);

                var keyCheck = CheckKey(TelegramKeyValue, value);
                CurrentKeyCheck = keyCheck;
                ValidationInfo = keyCheck.ValidationInfo;
                Valid = keyCheck.Valid;
            }
        }

        public string ResultText => CurrentKeyCheck?.ValidationInfo;

        private string _TelegramKeyValue = "";

        public string TelegramKeyValue
        {
            get => _TelegramKeyValue;
            set
            {
                var cleanedKey = CleanKey(value);
                // The field keeps the cleaned form, so CheckKey's length test only ever sees hex
                // digits.
                SetField(ref _TelegramKeyValue, cleanedKey);

                var keyCheck = CheckKey(cleanedKey, TelegramKeyName);
                    CurrentKeyCheck = keyCheck;
                ValidationInfo = keyCheck.ValidationInfo;
                Valid = keyCheck.Valid;
            }
        }

        private KeyCheck _CurrentKeyCheck;

        private KeyCheck CurrentKeyCheck
        {
            set
            {
                SetField(ref _CurrentKeyCheck, value);
                // ResultText has no field of its own and is read from CurrentKeyCheck, so its
                // change has to be announced here explicitly.
                OnPropertyChanged(() => ResultText);
            }
            get => _CurrentKeyCheck;
        }

        /// <summary>
        /// This is an immutable outcome of one check. Failed checks carry zero for both counts.
        /// </summary>
        public class KeyCheck
        {
            public bool Valid { get; }
            public string ValidationInfo { get; }
            public int CountOfMetersDecryptedWithKey { get; }
            public int CountOfMetersEncryptedBefore { get; }

            public KeyCheck(bool valid, string validationInfo, int countOfMetersDecryptedWithKey,
                int countOfMetersEncryptedBefore)
            {
                Valid = valid;
                ValidationInfo = validationInfo;
                CountOfMetersDecryptedWithKey = countOfMetersDecryptedWithKey;
                CountOfMetersEncryptedBefore = countOfMetersEncryptedBefore;
            }
        }

        private KeyCheck CheckKey(string keyValue, string keyName)
        {
            var validationInfo = new StringBuilder();
            KeyCheck result;
            // Only 16 or 32 hex characters pass. A 20-character value reports the incomplete error
            // with 20. The name error can be added on top, so both messages may appear together.
            if ((keyValue.Length != 32) && (keyValue.Length != 16))
                validationInfo.AppendLine(string.Format(Language.AddKeyIncompleteError, keyValue.Length));

            if (keyName.Length == 0) validationInfo.AppendLine(Language.AddKeyNoNameError);

            if (validationInfo.Length > 0)
                result = new KeyCheck(false, validationInfo.ToString(), 0, 0);
            else
                try
                {
                    var key = new Dradatia.MBusParser.Engine.TelegramKey(keyValue.ToByteArray())
                        {Name = keyName};

                    // A key already present in the AES key table ends the check as invalid before
                    // any frame is tried.
                    if (AppModel.AppSettings.AesKeyTable.Keys.Contains(key))
                    {
                        validationInfo.AppendLine(Language.AddKeyKeyAlreadyExistsError);
                        result = new KeyCheck(false, validationInfo.ToString(), 0, 0);
                        return result;
                    }

                    // find telegrams which cannot be decrypted with any existing key and try this key on them.
                    var encryptedFrames = AppModel.MbusList.OriginalList.Where(i =>
                            i.Status == ListViewItemMbus.enuStatus.EnterKey)
                        .Select(i => i.Telegram.FrameRaw.ToByteArray()); // raw frames, which cannot be decrypted with any other, existing key

                    var encryptedFramesCount = 0;
                    var successfulyDecryptedFrames = 0;
                    Dradatia.MBusParser.Engine.Parser parser;
                    // The candidate key goes into the first table for Aes128 or the second for
                    // Prios, and the other table is empty. Any other type throws, and the catch
                    // below turns that exception into an invalid result.
                    switch (key.Type)
                    {
                        case TelegramKeyType.Prios:
                            parser = new Dradatia.MBusParser.Engine.Parser(new ParserParameters(new Dradatia.Logging.DummyLog(),
                                new TelegramKeyTable(),
                                new TelegramKeyTable(new[] {key}),
                                AppModel.Parser.Parameters.FormatFrameTable, null));
                            break;
                        case TelegramKeyType.Aes128:
                            parser = new Dradatia.MBusParser.Engine.Parser(new ParserParameters(new Dradatia.Logging.DummyLog(),
                                new TelegramKeyTable(new[] {key}),
                                new TelegramKeyTable(),
                                AppModel.Parser.Parameters.FormatFrameTable, null));
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    // The Where/Select query is lazy and runs only here. Each raw frame is counted
                    // and then dissected by the trial parser.
                    foreach (var framesRaw in encryptedFrames)
                    {
                        encryptedFramesCount++;
                        var node = parser.WmbusDissector.Dissect(framesRaw);
                        // A frame counts as decrypted when the dissected telegram no longer
                        // reports Encrypted. If the cast fails, the exception ends in the catch
                        // block.
                        if (!((NodeTelegram)node).MbusData.Encrypted)
                        {
                            successfulyDecryptedFrames++;
                        }
                    }

                    // With 5 waiting frames and 3 decrypted, 2 remain, and both texts take their
                    // plural forms. The result is valid even when nothing was decrypted.
                    var remainingEncryptedFrames = encryptedFramesCount - successfulyDecryptedFrames;
                    var successText = successfulyDecryptedFrames == 1
                        ? string.Format(Language.AddKeyResultDecryptTextSingular, successfulyDecryptedFrames)
                        : string.Format(Language.AddKeyResultDecryptTextPlural, successfulyDecryptedFrames);
                    var unsuccessText = remainingEncryptedFrames == 1
                        ? string.Format(Language.AddKeyResultRemainingTextSingular, remainingEncryptedFrames)
                        : string.Format(Language.AddKeyResultRemainingTextPlural, remainingEncryptedFrames);
                    validationInfo.AppendLine($"{successText} {unsuccessText}");
                    result = new KeyCheck(true, validationInfo.ToString(), successfulyDecryptedFrames,
                        encryptedFramesCount);
                }
                catch (Exception ex)
                {
                    // Any failure, such as from key construction, hex conversion or dissection,
                    // becomes an invalid result whose message is the exception text.
                    validationInfo.AppendLine(ex.Message);
                    result = new KeyCheck(false, validationInfo.ToString(), 0, 0);
                }

            return result;
        }

        public bool Valid { get; private set; }

        public string ValidationInfo { get; private set; }

        public TelegramKeyType TelegramKeyType { get; set; }

        /// <summary>
        /// The arguments are used as given and CheckKey is not run again. The key type picks the
        /// settings table, and any unsupported length throws with the byte count in the message.
        /// </summary>
        public void AddKey(string keyName, string keyValue)
        {
            var key = new Dradatia.MBusParser.Engine.TelegramKey(keyName, keyValue.ToByteArray());
            switch (key.Type)
            {
                case TelegramKeyType.Prios:
                    AppModel.AppSettings.PriosKeyTable.AddKey(key);
                    break;
                case TelegramKeyType.Aes128:
                    AppModel.AppSettings.AesKeyTable.AddKey(key);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Cannot add keys with length of '{key.Key.Length}' bytes.");
            }
        }

        public bool ValidateKey(string keyValue)
        {
            return false;
        }
    }
}
