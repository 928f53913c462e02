/*
 * Holds one named value for a pie chart point, raising change notifications through SetField.
 */
namespace Dradatia.Applications.AMBILLeasyReader {
	class DataField : NotifyPropertyChangedBase{
		private string _Name;
		private double _Value;
		private string _Tooltip;

		public string Name {
			// Name and Tooltip read as empty while Value is zero or negative, so such points show
			// no label.
			get { return Value > 0.0d ? _Name : string.Empty; }
			set { SetField( ref _Name, value, () => Name ); }
		}
		public double Value {
			get { return _Value; }
			set { SetField( ref _Value, value, () => Value ); }
		}
		public string Tooltip {
			get { return Value > 0.0d ? _Tooltip : string.Empty; }
			set { SetField( ref _Tooltip, value, () => Tooltip ); }
		}

		public string PieLabelStyle = "Outside";
	}
}
