/*
 * License payload that holds an application path and an expiry month, serialized as 'path#yyyyMM'.
 * Validity runs the expiry check and then the path check. Each check overwrites ValidityInfo, so
 * afterwards the message comes from the path check, unless expiry already failed and
 * short-circuited it.
 */
using System;
using System.IO;


namespace Dradatia.Activation.Base
{
	public class LicenseDataActivationGenerator : NotifyPropertyChangedBase, ISerializableValidatable
	{
		private String _LicensedApplicationPath;

		public String LicensedApplicationPath
		{
			get { return this._LicensedApplicationPath; }
			set { this.SetField(ref this._LicensedApplicationPath, value); }
		}

		private DateTime _LicensedExpirationDate;

		public DateTime LicensedExpirationDate
		{
			get { return this._LicensedExpirationDate; }
			set { this.SetField(ref this._LicensedExpirationDate, value); }
		}
		public Boolean Validity
		{
			get
			{
				return IsNotExpired(LicensedExpirationDate) && IsLocalAbsolutePath(LicensedApplicationPath); 
			}
		}

		public String ValidityInfo
		{
			get { return _ValidityInfo; }
			private set { this.SetField(ref this._ValidityInfo, value); }
		}
		private string _ValidityInfo = string.Empty;
		public Boolean IsNotExpired(DateTime time)
		{
			if (time < DateTime.UtcNow)
			{
				ValidityInfo = String.Format("LicensedExpirationDate exceeded ({0}) since {1} days", time, time.Subtract(DateTime.UtcNow).TotalDays);
				return false;
			}
			else
			{
				ValidityInfo = String.Empty;
				return true;
			}
		}

		public Boolean IsLocalAbsolutePath(String path)
		{
			FileInfo fi = null;
			try
			{
				fi = new System.IO.FileInfo(path);
				// The check passes only when the DirectoryName computed for the path equals the
				// path string itself; any mismatch is reported as not absolute.
				if (fi.DirectoryName != path)
				{
					ValidityInfo = "Activation Path " + path + " is not absolute";
					return false;
				}
			}
			catch (ArgumentException)
			{ ValidityInfo = "Activation Path " + path + " is not a valid path"; return false; }
			catch (PathTooLongException)
			{ ValidityInfo = "Activation Path " + path + " is too long"; return false; }
			catch (NotSupportedException)
			{ ValidityInfo = "Activation Path " + path + " is not a valid path"; return false; }

			if (fi == null)
			{
				ValidityInfo = "Activation Path " + path + " is not a valid path";
				return false;
			}
			else
			{
				ValidityInfo = String.Empty;
				return true;
			}
		}
		public void FromString(string myString)
		{
			try
			{
				String[] strFields = myString.Split("#".ToCharArray());
				if (strFields.Length == 2)
				{
					LicensedApplicationPath = strFields[0];
					// Only year and month are stored, so the date becomes the first day of that
					// month at 00:00, and it is compared against UtcNow.
					LicensedExpirationDate = DateTime.ParseExact(strFields[1], "yyyyMM", null);
					ValidityInfo = String.Empty;
				}
				else
				{
					// A wrong field count only records the message, while parse errors below are
					// recorded and also rethrown, so callers must handle both outcomes.
					ValidityInfo = "Licensedata could not be extracted from string " + myString;
				}
			}
			catch (Exception e)
			{
				ValidityInfo = "Licensedata could not be extracted from string " + myString;
				throw new Exception(ValidityInfo,e);
			}
		}

		public string StringRepresentation
		{
			get { return this.ToString();}
		}
		public override string ToString()
		{
			// This mirrors FromString. A path containing '#' would split into more than two fields
			// and not read back.
			return String.Format("{0}#{1:yyyyMM}", this.LicensedApplicationPath, LicensedExpirationDate);
		}

		public string ToStringCsv()
		{
			// The CSV form writes the full DateTime in the current culture format, not the yyyyMM
			// form, and ends with a line break.
			return String.Format("{0};{1}\r\n", this.LicensedApplicationPath, LicensedExpirationDate);
		}
	}
}
