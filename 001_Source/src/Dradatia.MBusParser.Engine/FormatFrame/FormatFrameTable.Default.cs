namespace Dradatia.MBusParser.Engine
{
	public partial class FormatFrameTable
	{
		/// <summary>
		/// Creates the table a parser starts with. No format frame is known in advance: the table is filled with the format frames of the full frames parsed.
		/// </summary>
		public static FormatFrameTable CreateDefaultFormatFrameSet() => new FormatFrameTable();
	}
}
