/*
 * Decides whether two telegrams are the same reception. It compares the reception time, the
 * link-layer and application-layer meter identity fields, and the Repeated flag. GetHashCode
 * hashes the same fields, so equal telegrams get equal hashes and the comparer can key
 * dictionaries and hash sets.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
	/// <summary>
	/// IEqualityComparer comparing an IMbusTelegram to another one for equality. For an instance, see <b>IMbusTelegram.TelegramEqualityComparer</b> property.
	/// </summary>
	public class MbusTelegramTelegramEqualityComparer : IEqualityComparer<IMbusTelegram>
	{
		[ExcludeFromCodeCoverage]
		public bool Equals(IMbusTelegram left, IMbusTelegram right)
		{
			// Two nulls count as equal and a single null as unequal, so no property is read from a
			// null argument.
			if (left == null || right == null)
				return (object)left == (object)right;
			
			if ((object)left == (object)right)
					return true;
			
			// ReceptionTime is checked first, so telegrams from the same meter received at
			// different times are never equal.
			if (left.ReceptionTime != right.ReceptionTime) return false;
			if (left.LinkMeterAddress != right.LinkMeterAddress) return false;
			if (left.LinkManufacturer != right.LinkManufacturer) return false;
			if (left.LinkDevicetype != right.LinkDevicetype) return false;
			if (left.LinkVersion != right.LinkVersion) return false;
			if (left.MeterAddress != right.MeterAddress) return false;
			if (left.Manufacturer != right.Manufacturer) return false;
			if (left.Devicetype != right.Devicetype) return false;
			if (left.Version != right.Version) return false;
			if (left.Repeated != right.Repeated) return false;

			return true;
		}

		public int GetHashCode(IMbusTelegram t)
		{
			// Unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				// The seed is 17 and each field folds in as hash * 31 + fieldHash. After the first
				// field the value is 527 + ReceptionTime's hash.
				int hash = 17;

				hash = hash * 31 + t.ReceptionTime.GetHashCode();
				hash = hash * 31 + t.LinkMeterAddress.GetHashCode();
				hash = hash * 31 + t.LinkManufacturer.GetHashCode();
				hash = hash * 31 + t.LinkVersion.GetHashCode();
				hash = hash * 31 + t.LinkDevicetype.GetHashCode();
				hash = hash * 31 + t.MeterAddress.GetHashCode();
				hash = hash * 31 + t.Manufacturer.GetHashCode();
				hash = hash * 31 + t.Devicetype.GetHashCode();
				hash = hash * 31 + t.Version.GetHashCode();
				hash = hash * 31 + t.Repeated.GetHashCode();

				return hash;
			}
		}


	}
}
