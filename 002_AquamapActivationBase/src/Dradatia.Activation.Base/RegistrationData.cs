/*
 * Two registration payloads. RegistrationDataDummy carries a single client id that is both its
 * text form and its CSV, and reports itself as always valid. RegistrationDataEasyreader holds
 * customer contact fields. Every property change reruns its completeness check, and name changes
 * rebuild its client id. Its text form is 'Key: value' lines, which FromString parses back by key.
 */
using System;
using System.Linq;

namespace Dradatia.Activation.Base
{
	public class RegistrationDataDummy:NotifyPropertyChangedBase, IRegistrationData
    {
		private String _ClientId = String.Empty;
		public String ClientId 
        {
			get { return _ClientId; }
            private set { this.SetField(ref this._ClientId, value); }
		}
		public void FromString(string myValue)
		{
			// Any string is taken as is, including an empty one.
			ClientId = myValue;
		}

        public String StringRepresentation
        {
            get { return ClientId;}
        }

		public string ToStringCsv()
		{
			return ClientId;
		}

		public Boolean Validity
		{
			get { return true; }
		}

		public string ValidityInfo
		{
			get { return String.Empty; }
		}
	}


	public class RegistrationDataEasyreader:NotifyPropertyChangedBase, IRegistrationData
    {												 
		private String _CompanyName = String.Empty;	 
		public String CompanyName 
        {
			get { return this._CompanyName;}
            set { this.SetField(ref this._CompanyName, value); }
		}									 
		private String _FirstName = String.Empty;	 
		public String FirstName 
        {
			get { return this._FirstName;}
            set { this.SetField(ref this._FirstName, value); }
		}									 
		private String _LastName = String.Empty;	 
		public String LastName 
        {
			get { return this._LastName;} 
            set { this.SetField(ref this._LastName, value); }
		}									 
		private String _Address1 = String.Empty;	 
		public String Address1 
        {
			get { return this._Address1;} 
			set { this.SetField(ref this._Address1, value); }
		}
		private String _Address2 = String.Empty;	 
		public String Address2 
        {
			get { return this._Address2;} 
            set { this.SetField(ref this._Address2, value); }
		}
		private String _PostalCode = String.Empty;	 
		public String PostalCode 
        {
			get { return this._PostalCode; } 
            set { this.SetField(ref this._PostalCode, value); }
		}
		private String _Location = String.Empty;	
		public String Location 
        {
			get { return this._Location;} 
            set { this.SetField(ref this._Location, value); }
		}
		private String _Country = String.Empty;	 
		public String Country 
        {
			get { return this._Country;} 
            set { this.SetField(ref this._Country, value); }
		}
		
		private String _TelefonNumber = String.Empty;	 
		public String TelefonNumber 
        {
			get { return this._TelefonNumber;} 
            set { this.SetField(ref this._TelefonNumber, value); }
		}
		private String _Email = String.Empty;
		public String Email 
        {
			get { return this._Email; }
            set { this.SetField(ref this._Email, value); }
		}

		/// <summary>
		/// Validity is a stored field, not a computed one, so it changes only through
		/// ActualizeValidity and raises its own notification when it does.
		/// </summary>
		private Boolean _Validity = false;
		public virtual Boolean Validity
		{
			get {return this._Validity;}
            private set { this.SetField(ref this._Validity, value); }
		}

		private String _ValidityInfo = String.Empty;
		public String ValidityInfo
		{
			get { return this._ValidityInfo; } 
            private set { this.SetField(ref this._ValidityInfo, value); }
		}
		/// <summary>
		/// The client id is never set from outside; ActualizeClientId rewrites it whenever a name
		/// field changes.
		/// </summary>
		private String _ClientId = String.Empty;
		public String ClientId 
        {
			get { return this._ClientId; }
			private set { this.SetField(ref this._ClientId, value); }
		}


		
		/// <summary>
		/// Lists what is missing from the start on.
		/// </summary>
		public RegistrationDataEasyreader()
		{
			// This runs once at construction, so ValidityInfo lists every missing required field
			// before any input. Address2 is the only contact field that is not required.
			ActualizeValidity();
		}

		/// <summary>
		/// This runs for every notification, including Validity, ValidityInfo and ClientId, which
		/// are set inside ActualizeValidity and ActualizeClientId, so those setters re-enter this
		/// method.
		/// </summary>
		protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
		{
			base.OnPropertyChanged(propertyName);
			ActualizeValidity();
			if (propertyName == "CompanyName" || propertyName == "FirstName" || propertyName == "LastName")
				ActualizeClientId();
		}

		private void ActualizeClientId()
		{
			// For example, company 'A', first name 'B' and last name 'C' give 'A - B C'. With all
			// three empty the id is ' -  ', never an empty string.
			ClientId = CompanyName + " - " + FirstName + " " + LastName;
		}
		private void ActualizeValidity()
		{
			System.Text.StringBuilder strInfo = new System.Text.StringBuilder();
			if (CompanyName.Length == 0) strInfo.AppendLine("\t- CompanyName fehlt.");
			if (FirstName.Length == 0) strInfo.AppendLine("\t- FirstName fehlt.");
			if (LastName.Length == 0) strInfo.AppendLine("\t- LastName fehlt.");
			if (Address1.Length == 0) strInfo.AppendLine("\t- Address1 fehlt.");
			if (PostalCode.Length == 0) strInfo.AppendLine("\t- PostalCode fehlt.");
			if (Location.Length == 0) strInfo.AppendLine("\t- Location fehlt.");
			if (Country.Length == 0) strInfo.AppendLine("\t- Country fehlt.");
			if (TelefonNumber.Length == 0) strInfo.AppendLine("\t- TelefonNumber fehlt.");
			// The email format is tested only when an address is present, so an empty address
			// reports only the missing line.
			if (Email.Length == 0) strInfo.AppendLine("\t- Email fehlt.");
			else 
				if (!IsValidEMail(Email)) strInfo.AppendLine("\t- Email ungültig (" + Email + ").");
			ValidityInfo = strInfo.ToString();
			// This repeats the conditions of the message list above, so the two must be edited
			// together.
			if (CompanyName.Length >0 && FirstName.Length > 0 && LastName.Length > 0 && Address1.Length > 0 && PostalCode.Length > 0 && Location.Length  > 0 && Country.Length > 0 && TelefonNumber.Length > 0 && Email.Length > 0 && IsValidEMail(Email))
				Validity = true;
			else
				Validity = false;
		}
		private Boolean IsValidEMail(String email)
		{
			try
			{
				// The MailAddress constructor serves only as a format test; any address it accepts
				// without a FormatException counts as valid.
				var addr = new System.Net.Mail.MailAddress(email);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}



		public override string ToString()
		{
			String result = String.Empty;
			// An incomplete registration serializes to an empty string, so no partial data is
			// written out.
			if (Validity)
				result = "CompanyName:  " + CompanyName + "\r\nFirstName:    " + FirstName + "\r\nLastName:     " + LastName + "\r\nAddress1:     " + Address1 + "\r\nAddress2:     " + Address2 + "\r\nPostalCode:   " + PostalCode + "\r\nLocation:     " + Location + "\r\nCountry:      " + Country + "\r\nTelefonNumber:" + TelefonNumber + "\r\nE-Mail:       " + Email+"\r\n";
			return result;
		}

		public void FromString(string myValue)
		{
			// The text is split into lines, then each line is split at ':'. Only the first two
			// pieces are kept, so a value containing ':' is cut at that colon. A duplicate key
			// makes Add throw, which the empty catch swallows, so the first occurrence wins.
			String[] strElements = myValue.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			System.Collections.Generic.Dictionary<String, String> results = new System.Collections.Generic.Dictionary<string, string>();
			foreach (string strElement in strElements)
			{
				try
				{
					String[] strTemp = strElement.Split(":".ToCharArray());
					if (strTemp.Length >= 2)
						results.Add(strTemp[0].Trim(),strTemp[1].Trim());
				}
				catch { }
			}
			// Every field is assigned, falling back to empty when its key is absent, so fields
			// missing from the text are cleared. Each assignment reruns the validity check.
			CompanyName = results.Keys.Contains("CompanyName") ? results["CompanyName"] : String.Empty;
			FirstName = results.Keys.Contains("FirstName") ? results["FirstName"] : String.Empty;
			LastName = results.Keys.Contains("LastName") ? results["LastName"] : String.Empty;
			Address1 = results.Keys.Contains("Address1") ? results["Address1"] : String.Empty;
			Address2 = results.Keys.Contains("Address2") ? results["Address2"] : String.Empty;
			PostalCode = results.Keys.Contains("PostalCode") ? results["PostalCode"] : String.Empty;
			Location = results.Keys.Contains("Location") ? results["Location"] : String.Empty;
			Country = results.Keys.Contains("Country") ? results["Country"] : String.Empty;
			TelefonNumber = results.Keys.Contains("TelefonNumber") ? results["TelefonNumber"] : String.Empty;
			// The key is 'E-Mail', as written by ToString, not the property name Email.
			Email = results.Keys.Contains("E-Mail") ? results["E-Mail"] : String.Empty;
			
		}

		public string StringRepresentation
		{
			get { return ToString(); }
		}

		public string ToStringCsv()
		{
			// Unlike ToString, the CSV form joins all ten fields with ';' whatever the validity.
			return CompanyName + ";" + FirstName + ";" + LastName + ";" + Address1 + ";" + Address2 + ";" + PostalCode + ";" + Location + ";" + Country + ";" + TelefonNumber + ";" + Email + "\r\n";
		}
	}
}
