using System;
using System.ComponentModel;

namespace Dradatia.Activation.Base
{
	/// <summary>
	/// Activation data that validates itself and is written to and read from a string.
	/// </summary>
	public interface ISerializableValidatable : INotifyPropertyChanged
	{
		Boolean Validity { get; }
		String ValidityInfo { get; }
		String StringRepresentation { get; }
		/// <summary>
		/// License routes its StringRepresentation setter through this method, so it reads the text
		/// form that StringRepresentation returns.
		/// </summary>
		void FromString(string myValue);
		string ToStringCsv();
	}

	/// <summary>
	/// Registration data of a client, named by its client id.
	/// </summary>
	public interface IRegistrationData : ISerializableValidatable
	{
		/// <summary>
		/// Identifies the client in requests and licenses.
		/// </summary>
		String ClientId { get; }
	}
}
