using Dradatia.Logging;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Extensions.Enum;
using Dradatia.MBusParser.Engine.Receiver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;

namespace Dradatia.Applications.AMBILLeasyReader
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/AppConfiguration.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/AppConfiguration.xsd", IsNullable = false)]
    public class AppSettings : System.ComponentModel.INotifyPropertyChanged
    {
        public static readonly AppSettings DefaultSettings = GetDefaultSettings();

        private string receiverPortField;

        private int receiverDeviceField;

        private bool enableLoggingField;

        private AppSettingsDetectMode detectModeField;

        private string aesKeysField;

        private string priosKeysField;

        public string Path { get; set; }

        [XmlIgnore]
        public ILog Log { get; set; }

        public AppSettings()
        {
        }

        public AppSettings(AppSettings originalSettings)
        {
            CopyFrom(originalSettings);
        }

        [XmlIgnore]
        public static List<Tuple<string, int>> ReceiverDevices
        {
            get
            {
                List<Tuple<string, int>> receivers = new List<Tuple<string, int>>();

                foreach (ReceiverType state in Enum.GetValues(typeof(ReceiverType)))
                {
                    receivers.Add(new Tuple<string, int>(state.ToStringTranslated(), (int)state));
                }
                return receivers;
            }
        }

        [XmlIgnore]
        public static List<Tuple<string, string>> ReceiverPorts
        {
            get
            {
                List<Tuple<string, string>> receivers = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("COM1:", "COM1"),
                    new Tuple<string, string>("COM2:", "COM2"),
                    new Tuple<string, string>("COM3:", "COM3"),
                    new Tuple<string, string>("COM4:", "COM4"),
                    new Tuple<string, string>("COM5:", "COM5"),
                    new Tuple<string, string>("COM6:", "COM6"),
                    new Tuple<string, string>("COM7:", "COM7"),
                    new Tuple<string, string>("COM8:", "COM8"),
                    new Tuple<string, string>("COM9:", "COM9"),
                    new Tuple<string, string>("COM10:", "COM10"),
                    new Tuple<string, string>("COM11:", "COM11"),
                    new Tuple<string, string>("COM12:", "COM12"),
                    new Tuple<string, string>("COM13:", "COM13"),
                    new Tuple<string, string>("COM14:", "COM14"),
                    new Tuple<string, string>("COM15:", "COM15"),
                    new Tuple<string, string>("COM16:", "COM16"),
                    new Tuple<string, string>("COM17:", "COM17"),
                    new Tuple<string, string>("COM18:", "COM18"),
                    new Tuple<string, string>("COM19:", "COM19"),
                    new Tuple<string, string>("COM20:", "COM20"),
                    new Tuple<string, string>("COM21:", "COM21"),
                    new Tuple<string, string>("COM22:", "COM22"),
                    new Tuple<string, string>("COM23:", "COM23"),
                    new Tuple<string, string>("COM24:", "COM24"),
                    new Tuple<string, string>("COM25:", "COM25"),
                    new Tuple<string, string>("COM26:", "COM26"),
                    new Tuple<string, string>("COM27:", "COM27"),
                    new Tuple<string, string>("COM28:", "COM28"),
                    new Tuple<string, string>("COM29:", "COM29"),
                    new Tuple<string, string>("COM30:", "COM30"),
                    new Tuple<string, string>("COM31:", "COM31"),
                    new Tuple<string, string>("COM32:", "COM32"),
                    new Tuple<string, string>("COM33:", "COM33"),
                    new Tuple<string, string>("COM34:", "COM34"),
                    new Tuple<string, string>("COM35:", "COM35"),
                    new Tuple<string, string>("COM36:", "COM36"),
                    new Tuple<string, string>("COM37:", "COM37"),
                    new Tuple<string, string>("COM38:", "COM38"),
                    new Tuple<string, string>("COM39:", "COM39"),
                    new Tuple<string, string>("COM40:", "COM40"),
                    new Tuple<string, string>("COM41:", "COM41"),
                    new Tuple<string, string>("COM42:", "COM42"),
                    new Tuple<string, string>("COM43:", "COM43"),
                    new Tuple<string, string>("COM44:", "COM44"),
                    new Tuple<string, string>("COM45:", "COM45"),
                    new Tuple<string, string>("COM46:", "COM46"),
                    new Tuple<string, string>("COM47:", "COM47"),
                    new Tuple<string, string>("COM48:", "COM48"),
                    new Tuple<string, string>("COM49:", "COM49")
                };
                return receivers;
            }
        }

        [XmlIgnore]
        public TelegramKeyTable AesKeyTable { get; private set; } = TelegramKeyTable.CreateKeyTableWithDefaultAesKeys();

        [XmlIgnore]
        public TelegramKeyTable PriosKeyTable { get; private set; } = TelegramKeyTable.CreateKeyTableWithDefaultPriosKeys();

        [XmlIgnore]
        public ReceiverInformation ReceiverInformation
        {
            get => new ReceiverInformation(this.ReceiverPort, (ReceiverType)this.ReceiverDevice);
            set
            {
                if (DetectMode != AppSettingsDetectMode.DeviceSelect && DetectMode != AppSettingsDetectMode.Automatic) return;
                if (value == null)
                {
                    this.ReceiverPort = "";
                    this.ReceiverDevice = 0;
                }
                else
                {
                    this.ReceiverPort = value.Channel;
                    this.ReceiverDevice = (int)value.ReceiverType;
                    RaisePropertyChanged(nameof(ReceiverInformation));
                }
            }
        }

        public static bool HasSettingsSaved(string strPath, ILog myLog, string keyPassword, out AppSettings settings)
        {
            settings = LoadSettings(strPath, myLog, keyPassword);
            return settings != null;
        }

        public static AppSettings LoadSettings(string strPath, ILog myLog, string keyPassword)
        {
            AppSettings settings = null;
            try
            {
                settings = DeserializeFromFile(strPath, keyPassword, myLog);
            }
            catch (Exception e)
            {
                myLog.Error("Error while loading settings from {0}", e, strPath);
            }
            return settings;

        }
        public static AppSettings GetDefaultSettings()
        {
            return GetDefaultSettings("", null);
        }

        public static AppSettings GetDefaultSettings(string strPath, ILog myLog)
        {
            var settings = new AppSettings
            {
                ReceiverDevice = 0,
                ReceiverPort = "COM1",
                DetectMode = AppSettingsDetectMode.Automatic,
                Log = myLog,
                AesKeyTable = TelegramKeyTable.CreateKeyTableWithDefaultAesKeys(),
                PriosKeyTable = TelegramKeyTable.CreateKeyTableWithDefaultPriosKeys()
            };

            return settings;
        }

        public void SaveSettings(string strPath, string keyPassword)
        {
            if (!Directory.GetParent(strPath).Exists) Directory.GetParent(strPath).Create();
            SerializeToFile(strPath, keyPassword);
        }

        private string SerializeToString(string keyPassword)
        {
            var serializer = new XmlSerializer(typeof(AppSettings));
            AesKeys = Convert.ToBase64String(AesKeyTable.Serialize(keyPassword).ToArray());
            PriosKeys = Convert.ToBase64String(PriosKeyTable.Serialize(keyPassword).ToArray());
            var sw = new System.IO.StringWriter();
            serializer.Serialize(sw, this);
            return sw.ToString();
        }
        private void SerializeToFile(string path, string keyPassword)
        {
            var serializer = new XmlSerializer(typeof(AppSettings));
            AesKeys = Convert.ToBase64String(AesKeyTable.Serialize(keyPassword).ToArray());
            PriosKeys = Convert.ToBase64String(PriosKeyTable.Serialize(keyPassword).ToArray());
            var sw = new StreamWriter(path);
            serializer.Serialize(sw, this);
            serializer = null;
            sw.Dispose();
            GC.Collect();
        }

        private static AppSettings DeserializeFromFile(string strPath, string keyPassword, ILog log)
        {
            XmlSerializer settingsSerializer = null;
            StreamReader streamReader = null;
            AppSettings mySettings = null;
            try
            {
                settingsSerializer = new XmlSerializer(typeof(AppSettings));
                streamReader = new StreamReader(strPath, Encoding.GetEncoding("iso-8859-1"));
                mySettings = (AppSettings)settingsSerializer.Deserialize(streamReader);
                mySettings.Log = log;
                TelegramKeyTable aesKeyTable = TelegramKeyTable.CreateKeyTableWithDefaultAesKeys();
                if (TelegramKeyTable.Deserialize(Convert.FromBase64String(mySettings.AesKeys ?? string.Empty), out TelegramKeyTable loadedAesKeyTable, keyPassword))
                {
                    loadedAesKeyTable.MergeFrom(aesKeyTable);
                }
                else
                {
                    loadedAesKeyTable = TelegramKeyTable.CreateKeyTableWithDefaultAesKeys();
                }
                TelegramKeyTable priosKeyTable = TelegramKeyTable.CreateKeyTableWithDefaultPriosKeys();
                if (TelegramKeyTable.Deserialize(Convert.FromBase64String(mySettings.PriosKeys ?? string.Empty), out TelegramKeyTable loadedPriosKeyTable, keyPassword))
                {
                    loadedPriosKeyTable.MergeFrom(priosKeyTable);
                }
                else
                {
                    loadedPriosKeyTable = priosKeyTable;
                }
                mySettings.AesKeyTable = loadedAesKeyTable;
                mySettings.PriosKeyTable = loadedPriosKeyTable;
            }
            catch (Exception e)
            {
                mySettings?.Log?.Error("Error when deserializing settings from '{0}'.", e, strPath);
            }
            finally
            {
                settingsSerializer = null;
                streamReader?.Dispose();
                GC.Collect();
                if (mySettings != null)
                    mySettings.Path = strPath;
            }
            return mySettings;
        }
        internal void CopyFrom(AppSettings mySettings)
        {
            EnableLogging = mySettings.EnableLogging;
            ReceiverDevice = mySettings.ReceiverDevice;
            ReceiverPort = mySettings.ReceiverPort;
            DetectMode = mySettings.DetectMode;
            Path = mySettings.Path;
            Log = mySettings.Log;
            AesKeys = mySettings.AesKeys;
            PriosKeys = mySettings.PriosKeys;
            AesKeyTable = mySettings.AesKeyTable;
            PriosKeyTable = mySettings.PriosKeyTable;
        }

        public string ReceiverPort
        {
            get => receiverPortField;
            set
            {
                receiverPortField = value;
                RaisePropertyChanged(nameof(ReceiverPort));
            }
        }

        public int ReceiverDevice
        {
            get => receiverDeviceField;
            set
            {
                receiverDeviceField = value;
                RaisePropertyChanged(nameof(ReceiverDevice));
            }
        }

        public bool EnableLogging
        {
            get => enableLoggingField;
            set
            {
                enableLoggingField = value;
                RaisePropertyChanged(nameof(EnableLogging));
            }
        }

        public AppSettingsDetectMode DetectMode
        {
            get => detectModeField;
            set
            {
                detectModeField = value;
                RaisePropertyChanged(nameof(DetectMode));
            }
        }

        public string AesKeys
        {
            get => aesKeysField;
            set
            {
                aesKeysField = value;
                RaisePropertyChanged(nameof(AesKeys));
            }
        }
        public string PriosKeys
        {
            get => priosKeysField;
            set
            {
                priosKeysField = value;
                RaisePropertyChanged(nameof(PriosKeys));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
