/*
 * Dissects the wireless M-Bus transport-layer header variants (long, short, none, Prios, Realdata)
 * into child nodes of a telegram tree, fills the telegram's MbusData fields, and returns a
 * DecryptorFunc closure instead of decrypting at once. Each Dissect method creates its header
 * nodes with fixed lengths in the header's byte order, reads the configuration field's low nibble
 * as the encryption mode, and builds the IV or key-derivation input from header bytes. When the
 * returned closure runs, it tries every key that the Parameters key tables hold for the meter. On
 * success it swaps in the plain bytes, records the key against the meter, and hands back the node
 * to parse next.
 */
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.Byte;
using Dradatia.MBusParser.Engine.Extensions.String;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Holds only the parser parameters, which supply the key tables and the log; all telegram
    /// state lives in the nodes and their Telegram.MbusData.
    /// </summary>
    internal class MbusTransportLayerHeaderDissector
    {
        #region Properties

        /// <summary>
        /// Prefix bytes for key-derivation input; Kenc is the first byte of the data that mode 7
        /// feeds to AES-CMAC to derive the session key.
        /// </summary>
        private enum DerivationConstant : byte
        {
            Kenc = 0x00, Kmac = 0x01, Lenc = 0x10, Lmac = 0x11
        }

        /// <summary>
        /// Supplies AesKeyTable (used for modes 5 and 7), PriosKeyTable (used for Prios and
        /// Realdata) and Log; the key tables are read and also updated when a key fits.
        /// </summary>
        private ParserParameters Parameters { get; set; }

        #endregion Properties

        #region Constructor

        internal MbusTransportLayerHeaderDissector(ParserParameters parameters)
        {
            Parameters = parameters;
        }

        #endregion Constructor
        #region Internal Methods
        /// <summary>
        /// Long frame format as defined in section 7.2.2 of document
        /// EN 13757-3_Mbus_Transport_und_Application_Layer_2011.pdf
        /// </summary>
        internal DecryptorFunc DissectLongHeader(Node myParentNode)
        {

            // Takes 12 header bytes in order (4 ID, 2 manufacturer, 1 version, 1 device type, 1
            // access number, 1 status, 2 configuration) before branching on the encryption mode,
            // so any change to one length shifts every later field.
            Node myNode;

            //4 bytes identification
            myNode = myParentNode.CreateChildNode("Identification", "Identification", 4, "Identification", "");
            //Interpret bytes as BCD
            byte[] IdBytes = myNode.RawDataRelevant.ToArray();
            // The ID is BCD and the leading zeros are trimmed, e.g. "00012345" becomes "12345"; an
            // all-zero ID becomes "", which later makes GetMeterIdOf use the link-layer identity
            // instead.
            myParentNode.Telegram.MbusData.MeterAddress = new MbusTypeA_Bcd(IdBytes).ToString()
                .TrimStart(new char[] { '0' });
            myNode.Interpreted = myParentNode.Telegram.MbusData.MeterAddress;


            //2 bytes Manufacturing
            myNode = myParentNode.CreateChildNode("M-Field", "M-Field", 2, "M-Field", "");
            byte[] M_Field = myNode.RawDataRelevant.ToArray();
            // The raw M-Field bytes are also kept for the mode 5 IV, so they must not be altered
            // here.
            myParentNode.Telegram.MbusData.Manufacturer = DecodeISO646bytes2string(M_Field);
            myNode.Interpreted = myParentNode.Telegram.MbusData.Manufacturer;

            //1 byte version
            myNode = myParentNode.CreateChildNode("Version", "Version", 1, "Version", v => string.Format("0x{0}", v[0].ToString("X2")));
            // Kept in a local as well because the mode 5 IV needs the version byte after myNode
            // has moved on.
            byte versionByte = myNode.RawDataRelevant[0];
            myParentNode.Telegram.MbusData.Version = versionByte;

            //1 byte DeviceType
            myNode = myParentNode.CreateChildNode("Devicetype", "Devicetype", 1, "Devicetype", "");
            byte typeByte = myNode.RawDataRelevant[0];
            myParentNode.Telegram.MbusData.Devicetype = (Devicetype)typeByte;
            myNode.Interpreted = string.Format("0x{0:X2} - {1}", typeByte, myParentNode.Telegram.MbusData.Devicetype); ;

            //1 byte Access Number (usually coded as frame count)
            myNode = myParentNode.CreateChildNode("AccessNr", "AccessNr", 1, "AccessNr", an => an[0].ToString("X2"));
            // The access number is read only into a local; it fills the last eight bytes of the
            // mode 5 IV.
            byte AccessNrByte = myNode.RawDataRelevant[0];

            //1 byte Status as defined in section 7.2.5 of /EN 13757-3/
            myNode = myParentNode.CreateChildNode("Status", "Status", 1, "STS", "");
            myParentNode.Telegram.MbusData.Status = (MbusStatuses)myNode.RawDataRelevant.First();
            myNode.Interpreted = string.Format("0x{0:X2} - {1}", myNode.RawDataRelevant.First(), myParentNode.Telegram.MbusData.Status);
            // Adds one child node per status bit group under the status node.
            DissectStatusByte(myNode);

            //2 Bytes Configuration field as defined in section 7.2.6 of /EN 13757-3/
            myNode = myParentNode.CreateChildNode("Configuration", "Configuration", 2, "Configuration", "");
            DissectConfigurationField(myNode);

            // The low nibble of the second configuration byte selects the encryption mode, e.g.
            // configuration bytes 0x30 0x05 give mode 5.
            switch (myNode.RawDataRelevant[1] & 0x0f)
            {
                case 0x00:  //No encryption at all
                    myNode = myParentNode.CreateChildNode("APLUnencrypted", "APL-Data", myParentNode.RemainingFreeLength, "Application layer data", string.Format("{0} bytes", myParentNode.RemainingFreeLength));
                    myParentNode.Telegram.MbusData.Encrypted = false;
                    // Unencrypted: the closure has nothing to decrypt and just returns the
                    // remaining application-layer node with success.
                    return delegate (out Node n) { myParentNode.Telegram.MbusData.Encrypted = false; n = myNode; return true; };

                case 0x05:
                    //Encryption Mode 5 is AES encryption where all bytes of the Application layer are encrypted      
                    List<byte> myIV = new List<byte>(16);
                    //Manufacturer and ID-Number
                    myIV.AddRange(M_Field);
                    // The IV comes out as 2 manufacturer + 4 ID + 1 version + 1 device type + 8
                    // access-number bytes = 16 bytes, the AES block size.
                    myIV.AddRange(IdBytes);
                    //Version, Devicetype
                    myIV.Add(versionByte);
                    myIV.Add(typeByte);
                    myIV.AddRange(new byte[] { AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte });

                    // The byte count is the high nibble of the first configuration byte left in
                    // place, so it is always a multiple of 16: 0x30 & 0xF0 = 48 bytes.
                    int encryptByteCount = (myNode.RawDataRelevant[0] & 0xF0);

                    if (encryptByteCount == 0)
                    {
                        //handle exceptional case that actually no bytes are encrypted, 
                        //this happens if telegrams are sent aperiodically of fixed data records
                        myParentNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Info, "The configuration field indicated an encrypted part, but the indicated length is 0 bytes.");
                        // With no encrypted part, the rest of the parent is exposed directly as
                        // plain data records.
                        myNode = myParentNode.CreateChildNode("DataRecords", "DataRecords", myParentNode.RemainingFreeLength, "", "");
                        myParentNode.Telegram.MbusData.Encrypted = false;
                        return delegate (out Node n) { n = myNode; return true; };
                    }
                    else
                    {
                        //Create Node that holds encrypted part and add the decryption by key table as action
                        if (encryptByteCount > myParentNode.RemainingFreeLength)
                        {
                            myParentNode.Remark =
                                new NodeRemark(
                                    NodeRemark.NodeRemarkLevel.Error,
                                    $"The indicated length of the encrypted part ({encryptByteCount} bytes) exceeds the remaining length of the data ({myParentNode.RemainingFreeLength})");
                            myParentNode.Interpreted = "Corrupt Encryption Length detected!";
                            // Clamps the length so the child node cannot run past the parent, e.g.
                            // an indicated 64 bytes with 50 remaining gives a 50-byte node, and
                            // the parent carries an error remark.
                            encryptByteCount = myParentNode.RemainingFreeLength;
                        }

                        myNode = myParentNode.CreateChildNode("EncryptedPart", "EncryptedPart", encryptByteCount);
                        // The closure captures myNode and the IV list; decryption runs only when a
                        // caller invokes it.
                        return delegate (out Node n)
                        {
                            n = myNode;
                            // myNode is passed by ref: on success the helper replaces it with the
                            // "Decrypted" child, so n points at the plain data and not at the
                            // encrypted container.
                            if (TryDecryptOmsTelegramWithKeyTable(ref myNode, myIV.ToArray()))
                            {
                                n = myNode;
                                return true;
                            }
                            else
                                return false;
                        };

                    }
                case 0x07:
                    // Read before myNode is reassigned, because the next line moves myNode to the
                    // extension byte.
                    encryptByteCount = (myNode.RawDataRelevant[0] & 0xF0);
                    //Enhanced encryption according to /EN13757-7 section 6.2.3/
                    myNode = myParentNode.CreateChildNode("ConfigurationExtension", "ConfigurationExtension", 1, "ConfigurationExtension", "");
                    // Mode 7 carries one extra configuration-extension byte after the
                    // configuration field, which is dissected before the encrypted part starts.
                    ConfigurationFieldExtensionMode7.Dissect(myNode);
                    //Compute 'Enc-Data' to be used for calculation of the initialization vector
                    List<byte> kencdata = new List<byte>(16);
                    kencdata.Add((byte)DerivationConstant.Kenc);
                    // The derivation input is Kenc, then the bytes of the node registered as
                    // "AFL.MCR" in the telegram, then the 4 ID bytes, then seven bytes of value 7;
                    // a missing "AFL.MCR" entry would fail here.
                    kencdata.AddRange(myNode.Telegram["AFL.MCR"].RawDataRelevant);
                    kencdata.AddRange(IdBytes);
                    kencdata.AddRange(new byte[] { 7, 7, 7, 7, 7, 7, 7 });

                    if (encryptByteCount > myParentNode.RemainingFreeLength)
                    {
                        // Unlike mode 5, this clamp only writes to the console and leaves no
                        // remark on the node.
                        Console.WriteLine("Corrupt Encryption Length detected!");
                        encryptByteCount = myParentNode.RemainingFreeLength;
                    }

                    myNode = myParentNode.CreateChildNode("EncryptedPart", "EncryptedPart", encryptByteCount);
                    return delegate (out Node n)
                    {
                        n = myNode;
                        // The closure tries each key through CMAC derivation; n always stays the
                        // encrypted-part node, whose contents are replaced on success.
                        if (TryDecryptOmsTelegramWithKeyTableMode7(myNode, kencdata.ToArray()))
                            return true;
                        else
                            return false;
                    };
                case 0x01:
                case 0x02:
                case 0x03:
                case 0x04:
                    // Modes 1 to 4 end dissection with an exception instead of returning a
                    // decryptor.
                    throw new ParserNotSupportedException(string.Format("This Encryption Mode for WMBus is not supported: '{0}'", myNode.RawDataRelevant[1] & 0x0f));
                default:
                    // Other modes (6 and 8 to 15) are tolerated here: a warning is placed on the
                    // configuration node and the remaining bytes are treated as plain records.
                    myNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Warning, "Unknown encryption mode - treating as unencrypted");
                    myNode.Interpreted = "Unknown encryption mode - treating as unencrypted";

                    myNode = myParentNode.CreateChildNode("DataRecords", "DataRecords", myParentNode.RemainingFreeLength, "", "");
                    myParentNode.Telegram.MbusData.Encrypted = false;
                    return delegate (out Node n) { n = myNode; return true; };
            }
        }


        /// <summary>
        /// Short frame format as defined in section 7.2.3 of document
        /// EN 13757-3_Mbus_Transport_und_Application_Layer_2011.pdf
        /// </summary>
        internal DecryptorFunc DissectShortHeader(Node myParentNode)
        {
            // The short header has no meter identity of its own, so the IV and derivation input
            // take the manufacturer and address from the data link layer nodes "DLL.M-Field" and
            // "DLL.A-Field".
            Node myNode;
            //1 byte Access Number(usually coded as frame count)
            myNode = myParentNode.CreateChildNode("AccessNr", "AccessNr", 1, "AccessNr", an => "0x" + an[0].ToString("X2"));
            byte AccessNrByte = myNode.RawDataRelevant[0];

            //1 byte Status as defined in section 7.2.5 of /EN 13757-3/
            myNode = myParentNode.CreateChildNode("Status", "Status", 1, "STS", "");
            myParentNode.Telegram.MbusData.Status = (MbusStatuses)myNode.RawDataRelevant.First();
            // The status is cast back to byte so the hex text shows the stored value.
            myNode.Interpreted = string.Format("0x{0:X2} - {1}", (byte)myParentNode.Telegram.MbusData.Status, myParentNode.Telegram.MbusData.Status);
            DissectStatusByte(myNode);

            //2 Bytes Configuration field as defined in section 7.2.6 of /EN 13757-3/
            myNode = myParentNode.CreateChildNode("Configuration", "Configuration", 2, "Configuration", "");
            DissectConfigurationField(myNode);

            // Same mode nibble as in the long header, but every mode other than 0, 5 and 7 throws.
            switch (myNode.RawDataRelevant[1] & 0x0f)
            {
                case 0x00:  //No encryption at all
                    myNode = myParentNode.CreateChildNode("APLUnencrypted", "APL-Data", myParentNode.RemainingFreeLength, "Application layer data", string.Format("{0} bytes", myParentNode.RemainingFreeLength));
                    myParentNode.Telegram.MbusData.Encrypted = false;
                    return delegate (out Node n) { myParentNode.Telegram.MbusData.Encrypted = false; n = myNode; return true; };

                case 0x05:
                    //Encryption Mode 5 is AES encryption where all bytes of the Payload are encrypted     
                    //The IV is computed from the DLL's manufacturer and address fields,
                    //followed by the Access Nr repeated eight times
                    List<byte> myIV = new List<byte>(16);
                    //Manufacturer and ID-Number
                    myIV.AddRange(myParentNode.Telegram["DLL.M-Field"].RawDataRelevant);
                    // The IV here is the DLL manufacturer bytes, then the DLL address bytes, then
                    // eight copies of the access number.
                    myIV.AddRange(myParentNode.Telegram["DLL.A-Field"].RawDataRelevant);
                    //Eight times the Access Nr
                    myIV.AddRange(new byte[] { AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte, AccessNrByte });

                    // High nibble of the first configuration byte, so the length is a multiple of
                    // 16 (0x20 gives 32 bytes).
                    int encryptByteCount = (myNode.RawDataRelevant[0] & 0xF0);

                    if (encryptByteCount == 0)
                    {
                        //handle exceptional case that actually no bytes are encrypted, 
                        //this happens if telegrams are sent aperiodically of fixed data records
                        myNode = myParentNode.CreateChildNode("APLUnencrypted", "APL-Data", myParentNode.RemainingFreeLength, "", "");
                        myParentNode.Telegram.MbusData.Encrypted = false;
                        return delegate (out Node n) { n = myNode; return true; };
                    }
                    else
                    {
                        //Create Node that holds encrypted part and add the decryption by key table as action
                        if (encryptByteCount > myParentNode.RemainingFreeLength)
                        {
                            Console.WriteLine("Corrupt Encryption Length detected!");
                            // Clamps to what remains of the parent so the child node stays inside
                            // it.
                            encryptByteCount = myParentNode.RemainingFreeLength;
                        }

                        myNode = myParentNode.CreateChildNode("EncryptedPart", "EncryptedPart", encryptByteCount, "", "");
                        return delegate (out Node n)
                        {
                            n = myNode;
                            // As in the long header, the ref call swaps myNode for the "Decrypted"
                            // child when a key fits.
                            if (TryDecryptOmsTelegramWithKeyTable(ref myNode, myIV.ToArray()))
                            {
                                n = myNode;
                                return true;
                            }
                            else
                                return false;
                        };

                    }
                case 0x07:
                    // Read before myNode is moved to the extension byte.
                    encryptByteCount = (myNode.RawDataRelevant[0] & 0xF0);
                    //Enhanced encryption according to /EN13757-7 section 6.2.3/
                    myNode = myParentNode.CreateChildNode("ConfigurationExtension", "ConfigurationExtension", 1, "ConfigurationExtension", "");
                    ConfigurationFieldExtensionMode7.Dissect(myNode);
                    //Compute 'Enc-Data' to be used for calculation of the initialization vector
                    List<byte> kencdata = new List<byte>(16);
                    kencdata.Add((byte)DerivationConstant.Kenc);
                    kencdata.AddRange(myNode.Telegram["AFL.MCR"].RawDataRelevant);
                    // Only the first 4 bytes of the DLL address are used, matching the 4 ID bytes
                    // used by the long header.
                    kencdata.AddRange(myNode.Telegram["DLL.A-Field"].RawDataRelevant.GetRange(0, 4));
                    kencdata.AddRange(new byte[] { 7, 7, 7, 7, 7, 7, 7 });

                    if (encryptByteCount > myParentNode.RemainingFreeLength)
                    {
                        Console.WriteLine("Corrupt Encryption Length detected!");
                        encryptByteCount = myParentNode.RemainingFreeLength;
                    }

                    myNode = myParentNode.CreateChildNode("EncryptedPart", "EncryptedPart", encryptByteCount);
                    return delegate (out Node n)
                    {
                        n = myNode;
                        // Each key is run through CMAC derivation; n stays the encrypted-part
                        // node.
                        if (TryDecryptOmsTelegramWithKeyTableMode7(myNode, kencdata.ToArray()))
                            return true;
                        else
                            return false;
                    };

                case 0x01:
                case 0x02:
                case 0x03:
                case 0x04:
                case 0x06:
                default:
                    // Every mode not handled above ends dissection with an exception.
                    throw new ParserNotSupportedException(string.Format("This Encryption Mode for WMBus is not supported: '{0}'", myNode.RawDataRelevant[1] & 0x0f));
            }
        }

        /// <summary>
        /// No frame format as defined in section 7.2.1 of document
        /// EN 13757-3_Mbus_Transport_und_Application_Layer_2011.pdf
        /// </summary>
        internal DecryptorFunc DissectNoHeader(Node myParentNode)
        {
            // Nothing is consumed when the method is called; the application-layer node spanning
            // all remaining bytes is created only when the closure runs, and it always reports
            // success.
            return delegate (out Node n) { myParentNode.Telegram.MbusData.Encrypted = false; n = new Node(myParentNode, "ApplicationLayer", "Application Layer", myParentNode.NextFreeChildStartPos, myParentNode.RemainingFreeLength); myParentNode.AddChild(n); return true; };
        }

        /// <summary>
        /// Dissects the PRIOS telegram specific status and alarm information bytes.
        /// </summary>
        internal DecryptorFunc DissectPriosHeader(Node myParentNode)
        {

            // Reads three alarm bytes and a VIF byte in that order, and treats everything after
            // them as encrypted. Flags go into MbusData and summary text is added to each alarm
            // byte node.
            MbusTelegram mbusData = myParentNode.Telegram.MbusData;
            //Dissect AlarmByte1
            Node myNode = myParentNode.CreateChildNode("AlarmByte1", "Prios.AlarmByte1", 1, "Alarm Byte 1", "");

            // Bit layout of alarm byte 1: 0x80 general alarm, 0x70 emission counter (shown only),
            // 0x0F transmission-rate exponent.
            byte AlarmByte = myNode.RawDataRelevant[0];

            //Dissect General Alarm
            myNode = new Node(myNode, "Prios.GeneralAlarm", "Prios.GeneralAlarm", 0, 1, "GeneralAlarm", "General Alarm".ToStringBitDescription(AlarmByte, 0x80), 1);
            // Each bit node is created under the byte node and myNode then moves to it, so later
            // code reaches the byte node through myNode.Parent.
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x80) > 0)
            {
                mbusData.GeneralAlarm = true;
                myNode.Parent.Interpreted += "General Alarm detected! ";
            }

            //Dissect Emission Counter
            myNode = new Node(myNode.Parent, "Prios.EmissionCounter", "Prios.EmissionCounter", 0, 1, "EmissionCounter", "EmissionCounter".ToStringBitDescription(AlarmByte, 0x70), 2);
            myNode.Parent.AddChild(myNode);

            //Dissect Transmission Rate
            int TransmissionRate = (int)(4 * (Math.Pow(2, (AlarmByte & 0x0f))));
            string TransmissionRateString = string.Format("TransmissionRate: {0} seconds", TransmissionRate);
            myNode = new Node(myNode.Parent, "Prios.TransmissionRate", "Prios.TransmissionRate", 0, 1, "TransmissionRate", TransmissionRateString.ToStringBitDescription(AlarmByte, 0x0f), 5);
            myNode.Parent.Interpreted += TransmissionRateString;
            myNode.Parent.AddChild(myNode);
            mbusData.SendInterval = TransmissionRate.ToString();

            // dissect alarm byte 2
            myNode = myParentNode.CreateChildNode("AlarmByte2", "Prios.AlarmByte2", 1, "Alarm Byte 2", "");
            // Alarm byte 2 layout: 0x80 current leak, 0x40 earlier leak, 0x20 meter blocked, 0x1F
            // battery lifetime in half years.
            AlarmByte = myNode.RawDataRelevant[0];

            // dissect leak detected
            myNode = new Node(myNode, "Prios.LeakDetected", "Prios.LeakDetected", 0, 1, "Leak Detected", "Leak Detected".ToStringBitDescription(AlarmByte, 0x80), 1);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x80) > 0)
            {
                mbusData.LeakCurrent = true;
                myNode.Parent.Interpreted += "Leak detected! ";
            }

            // dissect leak previously detected
            myNode = new Node(myNode.Parent, "Prios.LeakDetectedHist", "Prios.LeakDetectedHist", 0, 1, "Leak previously detected", "Leak previously detected".ToStringBitDescription(AlarmByte, 0x40), 2);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x40) > 0)
            {
                mbusData.LeakHistoric = true;
                myNode.Parent.Interpreted += "Leak previously detected! ";
            }

            // dissect meter blocked
            myNode = new Node(myNode.Parent, "Prios.MeterBlocked", "Prios.MeterBlocked", 0, 1, "Meter blocked", "Meter blocked".ToStringBitDescription(AlarmByte, 0x20), 3);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x20) > 0)
            {
                mbusData.MeterBlocked = true;
                myNode.Parent.Interpreted += "Meter blocked! ";
            }

            // dissect battery lifetime
            double estimatedBatteryLifeTimeInYears = (AlarmByte & 0x1F) / 2.0;
            string batteryLifeTimeString = string.Format("Battery Lifetime: {0} years", estimatedBatteryLifeTimeInYears);
            myNode = new Node(myNode.Parent, "Prios.BatteryLifetime", "Prios.BatteryLifetime", 0, 1, "Battery Lifetime", batteryLifeTimeString.ToStringBitDescription(AlarmByte, 0x1f), 4);
            myNode.Parent.AddChild(myNode);
            myNode.Parent.Interpreted += batteryLifeTimeString;
            // Stored as years times twelve and truncated, so 10.5 years becomes 126.
            mbusData.BatteryLifetime = (int)(estimatedBatteryLifeTimeInYears * 12);


            // dissect alarm byte 3
            myNode = myParentNode.CreateChildNode("AlarmByte3", "Prios.AlarmByte3", 1, "Alarm Byte 3", "");
            // Alarm byte 3 holds eight single-bit flags from 0x80 down to 0x01, each with its own
            // node; the 0x10 bit only adds text.
            AlarmByte = myNode.RawDataRelevant[0];

            // dissect reverse flow
            myNode = new Node(myNode, "Prios.ReverseFlow", "Prios.ReverseFlow", 0, 1, "Reverse Flow", "Reverse flow".ToStringBitDescription(AlarmByte, 0x80), 1);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x80) > 0)
            {
                mbusData.ReverseFlow = true;
                myNode.Parent.Interpreted += "Reverse flow! ";
            }


            // dissect underflow
            myNode = new Node(myNode.Parent, "Prios.UnderFlow", "Prios.UnderFlow", 0, 1, "Under Flow", "Under flow".ToStringBitDescription(AlarmByte, 0x40), 2);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x40) > 0)
            {
                mbusData.Underflow = true;
                myNode.Parent.Interpreted += "Under flow! ";
            }

            // dissect overflow
            myNode = new Node(myNode.Parent, "Prios.OverFlow", "Prios.OverFlow", 0, 1, "Over Flow", "Over flow".ToStringBitDescription(AlarmByte, 0x20), 3);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x20) > 0)
            {
                mbusData.ExcessFlow = true;
                myNode.Parent.Interpreted += "Over flow! ";
            }

            // dissect reserved
            myNode = new Node(myNode.Parent, "Prios.Reserved", "Prios.Reserved", 0, 1, "Reserved", "Reserved".ToStringBitDescription(AlarmByte, 0x10), 4);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x10) > 0)
                myNode.Parent.Interpreted += "Reserved bit set! ";

            // dissect magnetic fraud
            myNode = new Node(myNode.Parent, "Prios.MagneticFraud", "Prios.MagneticFraud", 0, 1, "Magnetic Fraud detected", "Magnetic Fraud detected".ToStringBitDescription(AlarmByte, 0x08), 5);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x08) > 0)
            {
                mbusData.MagFraudCurrent = true;
                myNode.Parent.Interpreted += "Magnetic fraud detected! ";
            }

            // dissect magnetic fraud historic
            myNode = new Node(myNode.Parent, "Prios.MagneticFraudHist", "Prios.MagneticFraudHist", 0, 1, "Magnetic fraud previously detected", "Magnetic fraud previously detected".ToStringBitDescription(AlarmByte, 0x04), 6);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x04) > 0)
            {
                mbusData.MagFraudHistoric = true;
                myNode.Parent.Interpreted += "Magnetic fraud previously detected! ";
            }

            // dissect mechanical fraud
            myNode = new Node(myNode.Parent, "Prios.MechanicalFraud", "Prios.MechanicalFraud", 0, 1, "Mechanical fraud detected", "Mechanical fraud detected".ToStringBitDescription(AlarmByte, 0x02), 7);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x02) > 0)
            {
                mbusData.MechFraudCurrent = true;
                myNode.Parent.Interpreted += "Mechanical fraud detected! ";
            }

            // dissect mechanical fraud historic
            myNode = new Node(myNode.Parent, "Prios.MechanicalFraudHist", "Prios.MechanicalFraudHist", 0, 1, "Mechanical fraud previously detected", "Mechanical fraud previously detected".ToStringBitDescription(AlarmByte, 0x01), 8);
            myNode.Parent.AddChild(myNode);
            if ((AlarmByte & 0x01) > 0)
            {
                mbusData.MechFraudHistoric = true;
                myNode.Parent.Interpreted += "Mechanical fraud previously detected!";
            }

            // dissect VIF
            myNode = myParentNode.CreateChildNode("VIF", "Prios.VIF", 1, "VIF", "");
            // The VIF byte is shown as hex, as decimal and as the full name of its VIF code.
            myNode.Interpreted = string.Format("0x{0:X2} ({0}) - {1} ", myNode.RawDataRelevant[0], myNode.RawDataRelevant[0].ToVifCode().FullName);

            // set node containing encrypted part
            myNode = myParentNode.CreateChildNode("EncryptedPart", "Encrypted Part", myParentNode.RemainingFreeLength);
            // Everything after the VIF is the encrypted part; the closure returns the Prios
            // key-table result and always hands back this node.
            return delegate (out Node n) { n = myNode; return TryDecryptPriosTelegramWithKeyTable(myNode); };

        }

        /// <summary>
        /// Dissects the header of a Realdata telegram.
        /// </summary>
        internal DecryptorFunc DissectRealdataHeader(Node myParentNode)
        {
            // Realdata uses 1 emission-counter byte, 1 status byte and 2 configuration bytes, and
            // then checks the total length before marking the rest as encrypted.
            Node myNode;

            //1 byte emission counter
            myParentNode.CreateChildNode("Realdata.EmissionCounter", "Realdata.EmissionCounter", 1, "EmissionCounter", ec => string.Format("0x{0}", ec[0].ToString("X2")));

            //1 byte status
            myNode = myParentNode.CreateChildNode("Status", "Status", 1, "Status Byte", "");
            myParentNode.Telegram.MbusData.Status = (MbusStatuses)myNode.RawDataRelevant[0];
            myNode.Interpreted = string.Format("0x{0:X2}: {1}", myNode.RawDataRelevant[0], myParentNode.Telegram.MbusData.Status);

            //2 bytes configuration field
            myNode = myParentNode.CreateChildNode("Configuration", "Configuration", 2, "Configuration", "");
            DissectConfigurationField(myNode);

            // The first configuration byte must equal the parent's byte count minus 5; e.g. 0x14
            // (20) requires a 25-byte parent, otherwise the frame is rejected as not Realdata.
            if (myNode.RawDataRelevant[0] + 5 != myParentNode.RawDataRelevant.Count)
                throw new ParserException("Tried to handle a non-realdata frame as realdata!");

            // set node containing encrypted part
            myNode = myParentNode.CreateChildNode("EncryptedPart", "Encrypted Part", myParentNode.RemainingFreeLength, "", "");
            // The closure decrypts with the Prios key table and always returns the encrypted-part
            // node in n.
            return delegate (out Node n) { n = myNode; return TryDecryptRealdataTelegramWithKeyTable(myNode); };
        }
        #endregion Internal Methods

        #region Private Methods
        /// <summary>
        /// Unpacks three 5-bit letters from a little-endian 16-bit value; input shorter than 2
        /// bytes gives "".
        /// </summary>
        private static string DecodeISO646bytes2string(byte[] myBytes)
        {
            string ret = string.Empty;
            if (myBytes.Length < 2) return ret;

            // Example: bytes 0x21 0x04 give 0x0421 = 1057; 1057 % 32 = 1, (1057 / 32) % 32 = 1,
            // 1057 / 1024 = 1, and adding 64 to each gives "AAA". A field of 0 yields '@'.
            int m_int = myBytes[1] * 0x100 + myBytes[0];
            int c_IDENT = m_int % 32;
            int c_IDENT2 = (m_int / 32) % 32;
            int c_IDENT3 = (m_int / (32 * 32)) % 32;
            ret = new string(new char[] { (char)(c_IDENT3 + 64), (char)(c_IDENT2 + 64), (char)(c_IDENT + 64) });

            return ret;
        }

        private static void DissectStatusByte(Node myParentNode)
        {
            // Anything other than exactly one byte only sets an error text and adds no bit nodes.
            if (myParentNode.RawDataRelevant.Count != 1)
            {
                myParentNode.Interpreted = "ERROR Status Byte Data too long";
                return;
            }

            Node node;
            byte StatusByte = myParentNode.RawDataRelevant[0];

            // Bits 0x80, 0x40 and 0x20 are manufacturer-specific, 0x10 is temporary error, 0x08
            // permanent error, 0x04 power low, and 0x03 is the application status.
            node = new Node(myParentNode, myParentNode.NodeId + ".ManufacturerSpecific3", "Specific to manufacturer", 0, 1, "Specific to manufacturer", ("Specific to manufacturer").ToStringBitDescription(StatusByte, 0x80), 1);
            myParentNode.AddChild(node);
            node = new Node(myParentNode, myParentNode.NodeId + ".ManufacturerSpecific2", "Specific to manufacturer", 0, 1, "Specific to manufacturer", ("Specific to manufacturer").ToStringBitDescription(StatusByte, 0x40), 2);
            myParentNode.AddChild(node);
            node = new Node(myParentNode, myParentNode.NodeId + ".ManufacturerSpecific1", "Specific to manufacturer", 0, 1, "Specific to manufacturer", ("Specific to manufacturer").ToStringBitDescription(StatusByte, 0x20), 3);
            myParentNode.AddChild(node);
            node = new Node(myParentNode, myParentNode.NodeId + ".TemporaryError", "Temporary Error", 0, 1, "Temporary Error", ("Temporary Error").ToStringBitDescription(StatusByte, 0x10), 4);
            myParentNode.AddChild(node);
            node = new Node(myParentNode, myParentNode.NodeId + ".PermanentError", "Permanent Error", 0, 1, "Permanent Error", ("Permanent Error").ToStringBitDescription(StatusByte, 0x08), 5);
            myParentNode.AddChild(node);
            node = new Node(myParentNode, myParentNode.NodeId + ".PowerLow", "Power low", 0, 1, "Power low", ("Power low").ToStringBitDescription(StatusByte, 0x04), 6);
            myParentNode.AddChild(node);

            // Example: status 0x05 sets power low (0x04) and gives an application status of 1,
            // decoded as "Application Busy".
            int FunctionField = StatusByte & 0x03;
            node = new Node(myParentNode, myParentNode.NodeId + ".ApplicationStatus", "ApplicationStatus", 0, 1, "ApplicationStatus", ("ApplicationStatus").ToStringBitDescription(StatusByte, 0x03) + " = " + DecodeStatusApplicationError(FunctionField), 7);
            myParentNode.AddChild(node);
        }

        /// <summary>
        /// Maps the two application-status bits to text; the input is masked to 0..3 by the caller.
        /// </summary>
        private static string DecodeStatusApplicationError(int FunctionField)
        {
            string ret = "";

            switch (FunctionField)
            {
                case 0: ret = "No Error"; break;
                case 1: ret = "Application Busy"; break;
                case 2: ret = "Any Application Error"; break;
                case 3: ret = "Reserved"; break;
                default: ret = "ERROR: unknown GeneralError Code"; break;
            }

            return ret;
        }

        /// <summary>
        /// A configuration field that is not exactly two bytes only gets an error text; a valid one
        /// is dissected by ConfigurationField, which is constructed with the node.
        /// </summary>
        private static void DissectConfigurationField(Node myParentNode)
        {
            if (myParentNode.RawDataRelevant.Count != 2)
            {
                myParentNode.Interpreted = "ERROR Signature Byte Data has non-expected length";
                return;
            }
            ConfigurationField cField = new ConfigurationField(myParentNode);
        }

        /// <summary>
        /// Tries every AES key known for the meter with the given IV until one decrypts the node's
        /// bytes to content starting with 0x2F 0x2F. On success the node's bytes are replaced, an
        /// AES-Check child and a Decrypted child (and possibly a FillerBytes child) are added, and
        /// the ref argument is redirected to the Decrypted child.
        /// </summary>
        private bool TryDecryptOmsTelegramWithKeyTable(ref Node myNode, byte[] myIV)
        {
            byte[] decryptedTelegram;

            //Compute the length of the content
            int contentLength = myNode.Length;

            // The key lookup uses the meter identity from MbusData, falling back to the link-layer
            // identity.
            MeterId idFromTelegram = GetMeterIdOf(myNode);

            // The failure text is written first so that, if no key fits, it stays as the node's
            // text and is copied into the remark.
            myNode.Interpreted = "Decryption of " + contentLength + " bytes failed. Wrong key? ";

            int keyCounter = 0;
            foreach (TelegramKey key in Parameters.AesKeyTable.KeysFor(idFromTelegram))
            {
                keyCounter++;
                // ToArray is called per key so each attempt works on the original encrypted bytes,
                // which stay untouched until a key fits.
                if (DecryptOmsTelegram(myNode.RawDataRelevant.ToArray(), key.Key, myIV, out decryptedTelegram))
                {
                    myNode.Telegram.MbusData.Encrypted = false;
                    myNode.Telegram.MbusData.Key = key;
                    // Records the fitting key against this meter in the AES key table.
                    Parameters.AesKeyTable.AddMeterKeyReference(idFromTelegram, key);

                    //Debug
                    Parameters.Log.Debug("Found key {0}, after {1} attempts.", key.Name, keyCounter);
                    myNode.Interpreted = string.Format("Decrypted {0} bytes with key '{1}'. IV: '{2}'", contentLength, key.Name,
                        myIV.ToStringHex(" "));
                    // The node keeps its position and length but now holds the plain bytes, so the
                    // child nodes created next read decrypted data.
                    myNode.RawDataRelevant = new List<byte>(decryptedTelegram);

                    //Add a test that verifies the decrypted telegram
                    myNode.CreateChildNode("AES-Check", "AES-Check", 2, "AES-Check", chk => (chk[0] == 0x2f && chk[1] == 0x2f) ? "OK: 0x2f2f" : "Failed" + chk[0].ToString("x2") + chk[1].ToString("x2"));

                    //Must skip all trailing 0x2F
                    int n = contentLength;
                    // Scans back from the end over trailing 0x2F bytes, but never past the end of
                    // the AES-Check child. Example: 32 bytes whose last three are 0x2F, with data
                    // starting at 2, give a Decrypted child of 27 bytes and a FillerBytes child of
                    // 3 bytes at position 29.
                    int firstDataPos = myNode.NextFreeChildStartPos;

                    while (n > firstDataPos && myNode.RawDataRelevant[n - 1] == 0x2f)
                        n--;
                    int paddfrom = n;
                    Node myDecrNode = myNode.CreateChildNode("Decrypted", "Decrypted bytes", paddfrom - myNode.NextFreeChildStartPos);
                    if (paddfrom < contentLength)
                        myNode.AddChild(new Node(myNode, "FillerBytes", "Filler bytes", paddfrom, contentLength - paddfrom));

                    // Hands the Decrypted child back through the ref argument; the captured myNode
                    // in the calling closure then points at it.
                    myNode = myDecrNode;
                    return true;
                }
            }

            Parameters.Log.Debug("Decryption of {0} failed after {1} attempts.", idFromTelegram.IdString, keyCounter);
            myNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Info, myNode.Interpreted);

            return false;
        }

        /// <summary>
        /// Mode 7 variant: for each key, a session key is derived as the AES-CMAC of the derivation
        /// input, and the node is decrypted with that key and an all-zero 16-byte IV.
        /// </summary>
        private bool TryDecryptOmsTelegramWithKeyTableMode7(Node myNode, byte[] kencdata)
        {
            byte[] decryptedTelegram;
            byte[] cmac;

            //Compute the length of the content
            int contentLength = myNode.Length;

            MeterId idFromTelegram = GetMeterIdOf(myNode);

            myNode.Interpreted = "Decryption of " + contentLength + " bytes failed. Wrong key? ";

            int keyCounter = 0;
            foreach (TelegramKey key in Parameters.AesKeyTable.KeysFor(idFromTelegram))
            {
                keyCounter++;
                // The input is cloned for each key so every CMAC call starts from the same
                // unchanged derivation bytes.
                cmac = Encryption.AesCbc.AesCmac(key.Key, (byte[])kencdata.Clone());
                if (DecryptOmsTelegram(myNode.RawDataRelevant.ToArray(), cmac, new byte[16], out decryptedTelegram))
                {
                    myNode.Telegram.MbusData.Encrypted = false;
                    myNode.Telegram.MbusData.Key = key;
                    Parameters.AesKeyTable.AddMeterKeyReference(idFromTelegram, key);

                    //Debug
                    Parameters.Log.Debug("Found key {0}, after {1} attempts.", key.Name, keyCounter);
                    myNode.Interpreted = string.Format("Decrypted {0} bytes with key '{1}' ({2}). ", contentLength, key.Name, cmac.ToStringHex(" "));
                    // Only the AES-Check child is added here; unlike mode 5, no trailing 0x2F
                    // bytes are split off, and the node itself is not replaced.
                    myNode.RawDataRelevant = new List<byte>(decryptedTelegram);

                    //Add a test that verifies the decrypted telegram
                    myNode.CreateChildNode("AES-Check", "AES-Check", 2, "AES-Check", chk => (chk[0] == 0x2f && chk[1] == 0x2f) ? "OK: 0x2f2f" : "Failed" + chk[0].ToString("x2") + chk[1].ToString("x2"));
                    return true;
                }
            }

            Parameters.Log.Debug("Decryption of {0} failed after {1} attempts.", idFromTelegram.IdString, keyCounter);
            myNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Info, myNode.Interpreted);

            return false;
        }
        /// <summary>
        /// Decrypts a Realdata part with the Prios key table; the cipher needs the 15 bytes before
        /// the node, so it works on a wider slice of the complete telegram.
        /// </summary>
        private bool TryDecryptRealdataTelegramWithKeyTable(Node myNode)
        {
            byte[] decryptedBytes;

            // The slice starts 15 bytes before the node's absolute start and spans its length plus
            // those 15 bytes, so the node must start at absolute position 15 or later.
            byte[] myTelegram = myNode.RawDataComplete.ToArray().SubArray(myNode.AbsStartPos - 15, myNode.Length + 15);

            myNode.Interpreted = "Decryption of " + myNode.Length + " bytes failed. Wrong key? ";

            MeterId idFromTelegram = GetMeterIdOf(myNode);
            int keyCounter = 0;
            foreach (TelegramKey key in Parameters.PriosKeyTable.KeysFor(idFromTelegram))
            {
                keyCounter++;
                if (DecryptRealDataTelegram(myTelegram, key.Key, out decryptedBytes))
                {
                    myNode.Telegram.MbusData.Encrypted = false;
                    myNode.Telegram.MbusData.Key = key;
                    Parameters.PriosKeyTable.AddMeterKeyReference(idFromTelegram, key);

                    //Debug
                    Parameters.Log.Debug("Found key {0}, after {1} attempts.", key.Name, keyCounter);

                    // Drops the 15 leading bytes again, so the node receives exactly its own
                    // length in plain bytes.
                    myNode.RawDataRelevant = new List<byte>(decryptedBytes.SubArray(15, decryptedBytes.Length - 15));
                    myNode.Interpreted = string.Format("Decrypted {0} bytes with key '{1}'. ", myNode.Length, key.Name);
                    return true;
                }
            }

            Parameters.Log.Debug("Decryption of {0} failed after {1} attempts.", idFromTelegram.IdString, keyCounter);
            myNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Info, myNode.Interpreted);
            return false;
        }
        /// <summary>
        /// Same as the Realdata path, but uses the Prios decrypt, which also checks the first plain
        /// byte, and adds a one-byte check node.
        /// </summary>
        private bool TryDecryptPriosTelegramWithKeyTable(Node myNode)
        {
            byte[] decryptedBytes;

            // Includes the 15 preceding bytes that the cipher uses to seed its state.
            byte[] myTelegram = myNode.RawDataComplete.ToArray().SubArray(myNode.AbsStartPos - 15, myNode.Length + 15);

            myNode.Interpreted = "Decryption of " + myNode.Length + " bytes failed. Wrong key? ";

            MeterId idFromTelegram = GetMeterIdOf(myNode);
            int keyCounter = 0;
            foreach (TelegramKey key in Parameters.PriosKeyTable.KeysFor(idFromTelegram))
            {
                keyCounter++;
                if (DecryptPriosTelegram(myTelegram, key.Key, out decryptedBytes))
                {
                    myNode.Telegram.MbusData.Encrypted = false;
                    myNode.Telegram.MbusData.Key = key;
                    Parameters.PriosKeyTable.AddMeterKeyReference(idFromTelegram, key);

                    //Debug
                    Parameters.Log.Debug("Found key {0}, after {1} attempts.", key.Name, keyCounter);
                    // Strips the 15 header bytes so only the node's own plain bytes remain.
                    myNode.RawDataRelevant = new List<byte>(decryptedBytes.SubArray(15, decryptedBytes.Length - 15));
                    myNode.Interpreted = string.Format("Decrypted {0} bytes with key '{1}'. ", myNode.Length, key.Name);

                    // The check node covers the node's first plain byte, which
                    // DecryptPriosTelegram already required to be 0x4B.
                    myNode.CreateChildNode("DecryptionCheck", "Decryption check", 1, "Indicates successfull desecryption", chk => (chk[0] == 0x4B ? "0x4B: OK" : chk[0].ToString("X2") + ": FAILED"));
                    return true;
                }
            }

            myNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Info, myNode.Interpreted);
            Parameters.Log.Debug("Decryption of {0} failed after {1} attempts.", idFromTelegram.IdString, keyCounter);
            return false;
        }

        /// <summary>
        /// Uses the long-header identity when MeterAddress is non-empty; otherwise it uses the
        /// link-layer fields, which also covers an all-zero ID trimmed to "".
        /// </summary>
        private static MeterId GetMeterIdOf(Node myNode)
        {
            MbusTelegram mbus = myNode.Telegram.MbusData;
            if (mbus.MeterAddress != "")
                return new MeterId(mbus.Devicetype, mbus.Manufacturer, (byte)mbus.Version, mbus.MeterAddress);
            else
                return new MeterId(mbus.LinkDevicetype, mbus.LinkManufacturer, (byte)mbus.LinkVersion, mbus.LinkMeterAddress);
        }

        /// <summary>
        /// Returns true only when the output starts with 0x2F 0x2F. AES-CBC runs without padding,
        /// so the input length must fit the block size.
        /// </summary>
        private static bool DecryptOmsTelegram(byte[] bytEncryptedTelegram, byte[] bytKey, byte[] bytIv, out byte[] bytDecryptedTelegram)
        {
            // One byte or none cannot hold the check bytes and counts as failure.
            if (bytEncryptedTelegram.Length < 2)
            {
                bytDecryptedTelegram = bytEncryptedTelegram;
                return false;
            }

            // Bytes that already start with 0x2F 0x2F are returned unchanged as success, so the
            // first key tried is the one recorded.
            if (bytEncryptedTelegram[0] == 0x2f && bytEncryptedTelegram[1] == 0x2f)
            {
                bytDecryptedTelegram = bytEncryptedTelegram;
                return true;
            }

            // The result may be null, which the check below treats as failure.
            bytDecryptedTelegram = Encryption.AesCbc.decryptBytesToBytes_AES(bytEncryptedTelegram, bytKey, bytIv, System.Security.Cryptography.PaddingMode.None);

            return (bytDecryptedTelegram != null && bytDecryptedTelegram.Length >= 2 && (bytDecryptedTelegram[0] == 0x2f) && (bytDecryptedTelegram[1] == 0x2f));
        }

        /// <summary>
        /// Keystream cipher on a buffer whose first 15 bytes are header. An empty key only checks
        /// whether byte 15 is already 0x4B. Otherwise the key must be 8 bytes and the buffer at
        /// least 25 bytes, and every byte from 15 on is XORed with 8 bits taken from a 32-bit shift
        /// register.
        /// </summary>
        private static bool DecryptRealDataTelegram(byte[] bytEncryptedTelegram, byte[] bytKey, out byte[] bytDecryptedTelegram)
        {
            bytDecryptedTelegram = bytEncryptedTelegram;
            // With an empty key, byte 15 is read without a length check, so the buffer must hold
            // at least 16 bytes.
            if(bytKey.Length == 0){
                if (bytEncryptedTelegram[15] == 0x4b)
                {
                    //Telegram already plain
                    bytDecryptedTelegram = bytEncryptedTelegram;
                    return true;
                }
                else
                    return false;
            }

            // Any key length other than 0 or 8 is rejected.
            if (bytKey.Length != 8)
                return false;

            //Since PRIOS telegram keys represented in a different byte order that the byte order
            //of the parameter bytKey, we need to reverse the order of key bytes here.
            bytKey = bytKey.Reverse().ToArray();

            if (bytEncryptedTelegram.Length < 25)
                return false;

            bytDecryptedTelegram = new byte[bytEncryptedTelegram.Length];

            //First copy the M-Bus data link layer header unencrypted
            for (int i = 0; i < 15; i++)
            {
                bytDecryptedTelegram[i] = bytEncryptedTelegram[i];
            }

            // k is the register state, s holds each big-endian word read from the header, and v
            // collects the keystream byte.
            uint myk0, k, s, v;

            //The key used in the function will be saved to k
            myk0 = BitConverter.ToUInt32(bytKey, 4);
            // After the reversal, BitConverter reads two 32-bit words in the platform's byte
            // order, and the register starts as their XOR.
            k = BitConverter.ToUInt32(bytKey, 0);
            k ^= myk0;

            //Use bytes 2 to 5 compute initial pn
            s = (uint)(bytEncryptedTelegram[2] << 24 | bytEncryptedTelegram[3] << 16 | bytEncryptedTelegram[4] << 8 | bytEncryptedTelegram[5]);
            // Header bytes 2 to 13 form three big-endian words, each XORed into the register, so
            // the same key gives a different stream for each header.
            k ^= s;

            //Continue using bytes 6 to 9 to compute initial pn
            s = (uint)(bytEncryptedTelegram[6] << 24 | bytEncryptedTelegram[7] << 16 | bytEncryptedTelegram[8] << 8 | bytEncryptedTelegram[9]);
            k ^= s;

            //And continue using bytes 10 to and including 13 to compute initial pn
            s = (uint)(bytEncryptedTelegram[10] << 24 | bytEncryptedTelegram[11] << 16 | bytEncryptedTelegram[12] << 8 | bytEncryptedTelegram[13]);
            k ^= s;

            //Decryption function
            int myLength = bytDecryptedTelegram.Length - 15;

            // Each byte from index 15 on uses the next 8 register steps.
            for (int i = 15; i < (15 + myLength); i++)
            {
                v = 0;
                // Each step computes a feedback bit as the XOR of register bits 1, 2, 11 and 31,
                // shifts the register left and inserts that bit at bit 0. The same bit is also
                // shifted into v.
                for (int j = 0; j < 8; j++)
                {
                    bool shifty = false;

                    if ((k & (1u << 1)) != 0)
                    {
                        shifty = !shifty;
                    }

                    if ((k & (1u << 2)) != 0)
                    {
                        shifty = !shifty;
                    }

                    if ((k & (1u << 11)) != 0)
                    {
                        shifty = !shifty;
                    }

                    if ((k & (1u << 31)) != 0)
                    {
                        shifty = !shifty;
                    }

                    k <<= 1;
                    if (shifty)
                        k = k | 0x1;

                    v <<= 1;
                    if (shifty)
                        v = v | 0x1;
                }

                // Only the low 8 bits of v remain after the cast; since v is reset per byte, they
                // are exactly this byte's eight feedback bits.
                bytDecryptedTelegram[i] = (byte)(bytEncryptedTelegram[i] ^ v);
            }

            //Copy remaining telegram unencrypted
            for (int i = 15 + myLength; i < bytEncryptedTelegram.Length; i++)
            {
                bytDecryptedTelegram[i] = bytEncryptedTelegram[i];
            }

            return true;
        }

        /// <summary>
        /// Applies the Realdata keystream, then, for keyed telegrams of 42 bytes or more, reworks
        /// the bytes from 26 on. It accepts the result only if byte 15 is 0x4B.
        /// </summary>
        private static bool DecryptPriosTelegram(byte[] bytEncryptedTelegram, byte[] bytKey, out byte[] bytDecryptedTelegram)
        {

            if (!DecryptRealDataTelegram(bytEncryptedTelegram, bytKey, out bytDecryptedTelegram))
                return false;

            // buf is a copy, so the loop below reads the first-pass results and not values it has
            // just overwritten.
            if (bytEncryptedTelegram.Length >= 42 && bytKey.Length != 0)
            {
                byte[] buf = new byte[bytDecryptedTelegram.Length];
                Array.Copy(bytDecryptedTelegram, buf, bytDecryptedTelegram.Length);

                for (int i = 26; i < bytDecryptedTelegram.Length; i++)
                {
                    // buf[i-11] XOR enc[i-11] is the keystream byte used 11 positions earlier, so
                    // byte i is decrypted with that byte instead of its own. For example, byte 26
                    // uses the stream byte of position 15.
                    bytDecryptedTelegram[i] = (byte)(buf[i - 11] ^ bytEncryptedTelegram[i - 11] ^ bytEncryptedTelegram[i]);
                }
            }

            // Byte 15, the node's first byte, must decrypt to 0x4B; otherwise the key counts as
            // wrong.
            if (bytDecryptedTelegram[15] != 0x4b)
                return false;

            return true;
        }

        #endregion Private Methods

    }
}
