/*
 * Wraps a shared ActivationData as an activation request. It rechecks the request when the ids,
 * the timestamp or the registration's validity change, and it exposes a German status text and a
 * Validity flag. Its text form is the registration block, a readable summary, and then a Base64
 * block of the GZip-compressed 'app|hardware|client|yyyyMM' string between Begin and End banners.
 * Setting StringRepresentation parses such text back, reading the registration from the whole text
 * and the ids from the encoded block. FromFile feeds a file's contents through the same path.
 */
using System;
using System.Globalization;
using System.IO;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.Activation.Base
{
	/// <summary>
	/// creates an ActivationRequest object
	/// </summary>
	public class Request<TReg,TLic> : NotifyPropertyChangedBase
		where TReg : ISerializableValidatable, new()
		where TLic : ISerializableValidatable, new()
	{
		#region public
		public String ValidityInfo
		{
			get { return _ValidityInfo; }
			set { this.SetField(ref this._ValidityInfo, value); }
		}

		public virtual Boolean Validity
		{
			get { return this._Validity; }
			private set { this.SetField(ref this._Validity, value); }
		}
		private String _ValidityInfo;
		private bool _Validity;
		private void ActualizeValidity()
		{
			// The message and the flag are computed separately. The messages stop at the first
			// failing stage (registration, then application id), while the flag combines every
			// condition at once.
			System.Text.StringBuilder strInfo = new System.Text.StringBuilder();
			if (!_Data.RegistrationData.Validity)
			{
				strInfo.AppendLine("FEHLER:\tDie Registrierungsinformationen sind unvollständig.");
				strInfo.Append(_Data.RegistrationData.ValidityInfo);
			}
			else
				if (_Data.ApplicationId != _ApplicationIdRestriction)
					strInfo.AppendLine("FEHLER:\tDie Aktivierungsanfrage ist nicht kompatibel mit diesem Aktivierungstool. Bitte mit Contoso Kontakt aufnehmen.");
				else
				{
					if (_Data.HardwareId == String.Empty) strInfo.AppendLine("FEHLER:\tDie Aktivierungs-Anfrage ist unvollständig: Die HardwareId wurde nicht erkannt.");
					if (_Data.HardwareId == "00000000") strInfo.AppendLine("FEHLER:\tDie HardwareId ist ungültig. Bitte mit Contoso Kontakt aufnehmen.");
					if (_Data.ClientId == String.Empty) strInfo.AppendLine("FEHLER:\tDie Aktivierungs-Anfrage ist unvollständig: Die KundenId fehlt. ");
					// The stamp expires once two months have been added and that moment has
					// passed. A request stamped on the first of a month stops being valid at the
					// start of the month two months later.
					if (_Data.TimeOfRequest <= DateTime.MinValue) strInfo.AppendLine("FEHLER:\tDie Aktivierungs-Anfrage ist unvollständig: Zeitstempel fehlt.");
					else if (_Data.TimeOfRequest.AddMonths(2) <= DateTime.UtcNow) strInfo.AppendFormat("FEHLER:\tDie Aktivierungsanfrage ist zu alt ({0:MMM-yyyy}).\r\n", _Data.TimeOfRequest);
					// The INFO line is added only when this stage collected no error.
					if (strInfo.Length == 0) strInfo.AppendLine("INFO:  \tDie Aktivierungsanfrage ist gültig");
				}
			ValidityInfo = strInfo.ToString();
			// This uses the same timestamp bounds as the messages: strictly after MinValue and
			// less than two months old.
			Validity = _Data.RegistrationData.Validity && _Data.ApplicationId == _ApplicationIdRestriction && _Data.HardwareId != String.Empty && _Data.ClientId != String.Empty && _Data.TimeOfRequest > DateTime.MinValue && _Data.TimeOfRequest.AddMonths(2) > DateTime.UtcNow;
		}
		#endregion


		#region private
		readonly ActivationData<TReg,TLic> _Data;
		private readonly String _ApplicationIdRestriction = "";
		#endregion


		#region public
		public Request(ActivationData<TReg,TLic>  myData, string applicationIdRestriction)
		{
			// Requests whose ApplicationId differs from this value are rejected, and the value
			// stays fixed for the object's lifetime.
			_ApplicationIdRestriction = applicationIdRestriction;

			_Data = myData;
			_Data.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_Data_PropertyChanged);
			// This subscribes to the RegistrationData instance present now; ActivationData never
			// replaces it, since its setter is private.
			_Data.RegistrationData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RegistrationData_PropertyChanged);
		}
		
		void RegistrationData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Validity" || e.PropertyName =="ValidityInfo")
			{
				ActualizeValidity();
			}
		}

		void _Data_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ApplicationId" || e.PropertyName == "HardwareId" || e.PropertyName == "ClientId" || e.PropertyName == "TimeOfRequest")
			{
				// Signature is not in the list above because it is not part of the request text.
				OnPropertyChanged("StringRepresentation");
				ActualizeValidity();
			}
		}

		protected virtual byte[] ToBytes()
		{
			// The timestamp is reduced to UTC year and month, so requests from the same month
			// encode the same way. This matches the yyyyMM parse in FromString.
			return Crypto.Zip(_Data.ApplicationId + "|" + _Data.HardwareId + "|" + _Data.ClientId + "|" + 
				((DateTime)_Data.TimeOfRequest.ToUniversalTime()).ToString("yyyyMM", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// String representation of all Activation Request information. Returns a string containing all relevant information of a serializable request object.
		/// </summary>
		/// <returns>Serializable string including public as well as internal object information</returns>
		public override String ToString()
		{
			// An invalid request serializes to an empty string.
			return Validity == true ?
				_Data.RegistrationData.ToString() + 
				"\r\nSoftwareId:   " + _Data.ApplicationId + 
				"\r\nHardwareId:   " + _Data.HardwareId + 
				"\r\nClientId:     " + _Data.ClientId + "\r\n" + 
				String.Format("Date:         {0:d}\r\n", _Data.TimeOfRequest) + 
				"======== Begin Request =========\r\n" + 
				Convert.ToBase64String(this.ToBytes()).LineEvery(32) + 
				"\r\n======== End of Request ========\r\n" :
			"";
		}
		/// <summary>
		/// Refer to <see cref="ToString()"/>
		/// </summary>
		public String StringRepresentation
		{
			get { return this.ToString(); }
			set { FromString(value); }
		}

		private void FromString(string myValue)
		{
			try
			{
				// The registration type parses its own fields from the whole text first. The
				// readable block comes before the encoded part in the same text.
				_Data.RegistrationData.FromString(myValue);
				String startTok = "===\r\n";
				String endTok = "\r\n===";
				// Spaces are stripped so the banners reduce to runs of '='. The payload starts
				// after the first '===' followed by a line break and ends at the next line break
				// followed by '==='.
				String _strReq = myValue.Replace(" ", "");

				int posConverStart = -1;
				int posConverEnd = -1;

				posConverStart = _strReq.IndexOf(startTok) + startTok.Length;
				// IndexOf returns -1 when the token is absent, giving -1 + 5 = 4, which is below
				// the token length 5 and so marks a missing token.
				if (posConverStart < startTok.Length)
					throw new System.ApplicationException("Start Token not found. Invalid or incomplete String.");

				posConverEnd = _strReq.IndexOf(endTok, posConverStart);
				if (posConverEnd < 0)
					throw new System.ApplicationException("End Token not found. Invalid or incomplete String.");

				String strPayload = _strReq.Substring(posConverStart, posConverEnd - posConverStart);

				// Line breaks inside the Base64 block are removed before decoding.
				String strConv = strPayload.Replace("\r\n", "");
				byte[] bytTemp = Convert.FromBase64String(strConv);
				String strTemp = Crypto.Unzip(bytTemp);

				String[] data = strTemp.Split("|".ToCharArray());
				// Fewer than four fields throw an IndexOutOfRangeException, which the catch turns
				// into an emptied request.
				_Data.ApplicationId = data[0];
				_Data.HardwareId = data[1];
				_Data.ClientId = data[2];
				// The time is parsed as UTC on the first of the month at 00:00.
				_Data.TimeOfRequest = DateTime.ParseExact(data[3], "yyyyMM", null,DateTimeStyles.AssumeUniversal);
				// A freshly read request carries no signature.
				_Data.Signature = null;
			}
			catch (Exception)
			{
				_Data.ApplicationId = String.Empty;
				_Data.HardwareId = String.Empty;
				_Data.ClientId = String.Empty;
				_Data.TimeOfRequest = DateTime.MinValue;
				_Data.Signature = null;
				// The resets above may each rerun the check; because this line runs last, its
				// message is the one that remains.
				ValidityInfo = "FEHLER:\tDie Aktivierungsanfrage ist unvollständig.";
			}
		}

		/// <summary>
		/// reads a Request from a given filename into this object.
		/// </summary>
		/// <param name="requestPath"></param>
		public void FromFile(String requestPath)
		{
			// A null, empty or nonexistent path leaves the current request unchanged.
			if (requestPath != String.Empty && File.Exists(requestPath))
			{
				this.StringRepresentation = File.ReadAllText(requestPath);
			}
		}

		#endregion
	}
}
