using System;
using System.IO;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.Activation.Base
{
	/// <summary>
	/// Combines client id, license data and signature of the shared ActivationData. Its only own
	/// state is ValidityInfo.
	/// </summary>
	public class License<TRec,TLic> : NotifyPropertyChangedBase, ISerializableValidatable
		where TRec : ISerializableValidatable, new()
		where TLic : ISerializableValidatable, new()
    {
		#region public properties
		public string ValidityInfo { get; private set; }
		#endregion
			
		#region private properties
		readonly ActivationData<TRec,TLic> _Data;
		#endregion

		#region private

		#region interface access
		/// <summary>
		/// Gives internal access to the explicitly implemented members of <see cref="ISerializableValidatable"/>.
		/// </summary>
		private ISerializableValidatable ISerVar { get { return this; } }
		#endregion

		#endregion


		#region public
		/// <summary>
		/// Licenses are attached to an <see cref="ActivationData{TReg,TLic}"/> object.
		/// </summary>
		/// <param name="myData">The <see cref="ActivationData{TReg,TLic}"/> Data Object.</param>
		public License(ActivationData<TRec,TLic> myData)
		{
			_Data= myData;

			// These handlers are never removed here, so the ActivationData and its LicenseData
			// keep this object reachable.
			_Data.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_Data_PropertyChanged);
			_Data.LicenseData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LicenseData_PropertyChanged);
		}

		void LicenseData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "StringRepresentation")
			{
				OnPropertyChanged("StringRepresentation");
			}
		}

		void _Data_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Client id and signature are part of both the text form and Validity, so both
			// notifications are raised.
			if (e.PropertyName == "ClientId" || e.PropertyName == "Signature")
			{
				OnPropertyChanged("StringRepresentation");
				OnPropertyChanged("Validity");
			}
		}

		/// <summary>
		/// The License Object is Valid if the Request Data is correct, i.e client-id and license data are valid and the license has been signed with the correct signature
		/// </summary>
		public Boolean Validity
		{
			get
			{
				bool result = false;
				// Only the presence of a signature is checked, not its contents.
				if (_Data.ClientId != string.Empty && _Data.LicenseData.Validity && _Data.Signature != null)
					result = true;

				return result;
			}
		}
		
		/// <summary>
		/// Gets the byte array of the signed activation request license
		/// </summary>
		/// <returns>Byte array of the signed request</returns>
		public virtual Byte[] ToBytes()
		{
			// The zipped layout is "clientId|licenseData|signature". The signature is hex without
			// dashes; for example, bytes 0x0A, 0xFF give "0AFF". ToString calls this only when
			// Validity guarantees a non-null signature.
			Byte[] myBytes = Crypto.Zip(_Data.ClientId + "|" + _Data.LicenseData.StringRepresentation + "|" + BitConverter.ToString(_Data.Signature).Replace("-",""));

			return myBytes;

		}


		/// <summary>
		/// Writes an encoded file of the license if valid.
		/// </summary>
		/// <param name="strFilePath">String to file path</param>
		public void ToFile(string strFilePath)
		{
			// When the license is not valid, ToString returns an empty string, so an empty file is
			// written.
			File.WriteAllText(strFilePath, this.ToString());
		}

		/// <summary>
		/// Reads an encoded file of the license
		/// </summary>
		/// <remarks>Consider <see cref="ToFile(string)"/></remarks>
		/// <param name="strFilePath">String to file path</param>
		public void FromFile(string strFilePath)
		{
			// An empty path or a missing file leaves the data unchanged.
			if (strFilePath != String.Empty && File.Exists(strFilePath))
				ISerVar.FromString(File.ReadAllText(strFilePath));
		}


		/// <summary>
		/// String representation of all License information. Returns a string
		/// containing all relevant information of a serializable license object.
		/// </summary>
		/// <returns> Serializable string including public as well as internal object information </returns>
		public override String ToString()
		{
			// The base64 text is wrapped by LineEvery(32) between banner lines. FromString finds
			// the payload by the "===" ends of these banners.
			if (this.Validity == true)
				return String.Format("======== Begin License =========\r\n{0}\r\n======== End of License ========\r\n", Convert.ToBase64String(this.ToBytes()).LineEvery(32));
			else
				return String.Empty;
		}

		public string ToStringCsv()
		{
			return _Data.RegistrationData.ToStringCsv() + ";" +_Data.LicenseData.ToStringCsv() + ";" + ValidityInfo;
		}

		public string StringRepresentation
		{
			get { return ToString(); }
			set { ((ISerializableValidatable)this).FromString(value); }
		}

		void ISerializableValidatable.FromString(string myValue)
		{
			try
			{
				// Cleared first, so a successful parse leaves no message from an earlier call.
				ValidityInfo = "";
				String startTok = "===\r\n";
				String endTok = "\r\n===";
				// Spaces are removed so the tokens match the banner ends however the banner text
				// is spaced.
				String _strReq = myValue.Replace(" ", "");

				int posConverStart = -1;
				int posConverEnd = -1;

				// IndexOf returns -1 on a miss, which makes the sum startTok.Length - 1; the check
				// below catches that case.
				posConverStart = _strReq.IndexOf(startTok) + startTok.Length;
				if(posConverStart < startTok.Length)
					throw new System.ApplicationException("Start Token not found. Invalid or incomplete String.");

				// The search starts after the payload start, so the start banner's own equals
				// signs cannot match.
				posConverEnd = _strReq.IndexOf(endTok,posConverStart);
				if (posConverEnd < 0)
					throw new System.ApplicationException("End Token not found. Invalid or incomplete String.");

				String strPayload = _strReq.Substring(posConverStart, posConverEnd - posConverStart);

				// Removes the line breaks inserted by LineEvery before base64 decoding.
				String strConv = strPayload.Replace("\r\n", "");
				byte[] bytTemp = Convert.FromBase64String(strConv);
				String strTemp = Crypto.Unzip(bytTemp);

				String[] data = strTemp.Split("|".ToCharArray());
				// Fields beyond the third are ignored. A '|' inside the license data would shift
				// the fields.
				if (data.Length >= 3)
				{
					_Data.ClientId = data[0];
					_Data.LicenseData.FromString(data[1]);
					_Data.Signature = data[2].ToByteArray();
				}
				else
				{
					_Data.ClientId = "";
					_Data.LicenseData.FromString("");
					_Data.Signature = new Byte[0];
					ValidityInfo = "Error, not enough data in string";
				}
					
			}
			catch (Exception e)
			{
				// Values assigned to _Data before the exception keep their new values; only
				// ValidityInfo reports the failure.
				ValidityInfo = "License could not be extracted from string. " + e.Message;
			}
		}
		#endregion
    }
}
