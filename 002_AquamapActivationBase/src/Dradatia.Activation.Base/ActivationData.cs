/*
 * Holds the state of one activation exchange: application, hardware and client ids, the request
 * time, a signature, and one registration and one license payload object. Each setter goes through
 * SetField of the base class, and the License, LicenseControl and Request wrappers subscribe to
 * PropertyChanged by property name, so renaming a property silently breaks their reactions.
 */
using System;


namespace Dradatia.Activation.Base
{
	public class ActivationData<TReg,TLic>: NotifyPropertyChangedBase
		where TReg: new()
		where TLic: new()
	{
		#region public properties
		public string ApplicationId
		{
			get { return _ApplicationId; }
			set { this.SetField(ref this._ApplicationId, value); }
		}
		public string HardwareId
		{
			get { return _HardwareId; }
			set { this.SetField(ref this._HardwareId, value); }
		}
		public string ClientId
		{
			get { return _ClientId; }
			set { this.SetField(ref this._ClientId, value); }
		}
		public TReg RegistrationData
		{
			get { return _RegistrationData; }
			private set { this.SetField(ref this._RegistrationData, value); }
		}
		public DateTime TimeOfRequest
		{
			get { return _TimeOfRequest; }
			set { this.SetField(ref this._TimeOfRequest, value); }
		}
		public TLic LicenseData
		{
			get { return _LicenseData; }
			private set { this.SetField(ref this._LicenseData, value); }
		}
		public byte[] Signature
		{
			get { return _Signature; }
			set { this.SetField(ref this._Signature, value); }
		}
		#endregion

		#region private fields
		private string _ApplicationId;
		private string _HardwareId;
		private string _ClientId;
		private TReg _RegistrationData;
		private DateTime _TimeOfRequest;
		private TLic _LicenseData;
		private byte[] _Signature;
		#endregion

		public ActivationData()
		{
			// RegistrationData and LicenseData have private setters and are assigned only here.
			// The wrappers subscribe to their PropertyChanged once, in their constructors, and
			// rely on these instances never being replaced.
			RegistrationData = new TReg();
			LicenseData = new TLic();
		}
	}
}
