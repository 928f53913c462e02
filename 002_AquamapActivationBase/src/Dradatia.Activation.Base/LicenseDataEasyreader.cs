/*
 * License payload that limits a meter count and sets an expiry month, serialized as
 * 'count#yyyyMM'. Setting either field raises its own notification, followed by
 * StringRepresentation and Validity, so listeners such as License can re-serialize. FromString
 * parses both fields back and reports problems through ValidityInfo.
 */
using System;

namespace Dradatia.Activation.Base
{
	public class LicenseDataEasyreader : NotifyPropertyChangedBase, ISerializableValidatable
	{
		public const Int32 MAX_LICENSABLE_METERS = 200;
		private Int32 _LicensedMaxMeters;
		
		

        public Int32 LicensedMaxMeters
		{
			get { return this._LicensedMaxMeters;}
			set { this.SetField(ref this._LicensedMaxMeters, value); }
		}

		private DateTime _LicensedExpirationDate;

		public DateTime LicensedExpirationDate 
		{
			get { return this._LicensedExpirationDate;}
			set { this.SetField(ref this._LicensedExpirationDate, value); }
		}

		public Boolean Validity 
		{
			get 
			{
				// The license is valid only before the expiry instant and for counts up to
				// MAX_LICENSABLE_METERS; for example, 200 passes and 201 fails.
				return LicensedExpirationDate > DateTime.UtcNow && this._LicensedMaxMeters <= MAX_LICENSABLE_METERS; 
			}
		}

		public String ValidityInfo 
		{
			get { return _ValidityInfo; }
            private set { this.SetField(ref this._ValidityInfo, value); }
		}
		private String _ValidityInfo = String.Empty;
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Only the two data fields trigger the follow-up notifications. The nested calls use
            // other names, so they do not loop back here.
            if (propertyName == "LicensedMaxMeters" || propertyName == "LicensedExpirationDate")
            {
                OnPropertyChanged("StringRepresentation");
                OnPropertyChanged("Validity");
            }
        }
        public string StringRepresentation
        {
            get { return this.ToString(); }
        }
        public override string ToString()
		{
			return String.Format("{0}#{1:yyyyMM}",this.LicensedMaxMeters,LicensedExpirationDate);
		}
		public void FromString(string myString)
		{
			try
			{
				String[] strFields = myString.Split("#".ToCharArray());
				if (strFields.Length == 2)
				{
					// Int32.Parse throws on non-numeric text. The catch below records that failure
					// and rethrows it wrapped with the message.
					LicensedMaxMeters =Int32.Parse(strFields[0]);
					LicensedExpirationDate = DateTime.ParseExact(strFields[1], "yyyyMM",null);
					ValidityInfo = String.Empty;
				}
				else
				{
					ValidityInfo = "Licensedata could not be extracted from string " + myString;
				}
			}
			catch (Exception e)
			{
				ValidityInfo = "Licensedata could not be extracted from string " + myString;
				throw new Exception(ValidityInfo,e);
			}
		}

		public string ToStringCsv()
		{
			return String.Format("{0};{1}\r\n", this.LicensedMaxMeters, LicensedExpirationDate);
		}
	}
}
