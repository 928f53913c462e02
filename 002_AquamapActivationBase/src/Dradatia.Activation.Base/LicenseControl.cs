/*
 * Signs and verifies the license part of a shared ActivationData. The signed bytes are the UTF-8
 * form of application id, hardware id, client id and the license data's ToString, joined by '|'.
 * Validity is re-raised whenever any id, the timestamp, the signature or the license's validity
 * changes, so bound views refresh.
 */
using System;
using System.Text;

namespace Dradatia.Activation.Base
{
	public class LicenseControl<TReg,TLic> : NotifyPropertyChangedBase
		where TReg : ISerializableValidatable, new()
		where TLic : ISerializableValidatable, new()
	{
		private readonly ActivationData<TReg,TLic>  _Data;
		public Boolean Validity
		{
			get
			{
				return 
					_Data.ApplicationId != string.Empty &&
					_Data.HardwareId != string.Empty && 
					_Data.ClientId != string.Empty && 
					_Data.LicenseData.Validity;
			}
		}


		public LicenseControl(ActivationData<TReg,TLic> myData)
		{
			_Data = myData;
			_Data.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_Data_PropertyChanged);
			_Data.LicenseData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LicenseData_PropertyChanged);
		}

		void LicenseData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Validity")
			{
				OnPropertyChanged("Validity");
			}
		}

		void _Data_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ApplicationId" || e.PropertyName == "HardwareId" || e.PropertyName == "ClientId" || e.PropertyName == "TimeOfRequest" || e.PropertyName == "Signature")
			{
				OnPropertyChanged("Validity");
			}
		}

		private Byte[] ToBytes()
		{
			// Sign and VerifySignature both use this exact string, so changing the field order,
			// the separator or the license ToString format makes existing signatures fail
			// verification.
			Byte[] result = Encoding.UTF8.GetBytes(_Data.ApplicationId + "|" + _Data.HardwareId + "|" + _Data.ClientId + "|" + _Data.LicenseData.ToString());
			return result;
		}

		public Boolean VerifySignature(string strPublicKey)
		{
			return Crypto.VerifyData(_Data.Signature, ToBytes(), strPublicKey);
		}

		public void Sign(string strPrivateKey)
		{
			// An incomplete object is not signed, and the previous Signature stays unchanged.
			if(Validity)
				_Data.Signature = Crypto.SignData(ToBytes(), strPrivateKey);
		}


	}
}
