/*
 * Builds the full set of table column descriptors, one public ColumnSettings field per column, so
 * a serializer can write and read each column by field name. The constructor gives every column
 * its display name and a fixed position. Checked is left at its default of true, so a freshly
 * built instance has every column visible.
 */
namespace test
{
	/// <summary>
	/// Beinhaltet die ColumnSettings, um sie in der XML-Datei ablegen zu können.
	/// </summary>
	public class Columns
	{
		/// <summary>
		/// The constructor replaces each of these fields, so a new instance never holds a null
		/// column.
		/// </summary>
		public ColumnSettings Number_;
		public ColumnSettings Disable_;
		public ColumnSettings Time_;
		public ColumnSettings Latitude_;
		public ColumnSettings Longitude_;
		public ColumnSettings Altitude_;
		public ColumnSettings Smooth_Alt_;
		public ColumnSettings Distance_;
		public ColumnSettings Diff_Points_;
		public ColumnSettings Calc_Diff_;
		public ColumnSettings Grid_Dist_;
		public ColumnSettings Grid_Altit_;
		public ColumnSettings Calc_Abs_Diff_;
		public ColumnSettings Slope_;
		public ColumnSettings Slope_Grid_;
		public ColumnSettings Time_Diff_;
		public ColumnSettings Uncutted_Frame_;
		public ColumnSettings Frame_;
		public ColumnSettings Speed_;

		/// <summary>
		/// Legt die Spalten mit Namen und Reihenfolge für die Anzeige an.
		/// </summary>
		public Columns()
		{
			// Order values run from 0 to 18 in declaration order, with no gaps or repeats.
			this.Number_ = new ColumnSettings();
			this.Number_.Name = "Number";
			this.Number_.Order = 0;

			this.Disable_ = new ColumnSettings();
			this.Disable_.Name = "Disable";
			this.Disable_.Order = 1;

			this.Time_ = new ColumnSettings();
			this.Time_.Name = "Time";
			this.Time_.Order = 2;

			this.Latitude_ = new ColumnSettings();
			// Display names can differ from field names; for example, Latitude_ is shown as "Lat"
			// and Longitude_ as "Lon".
			this.Latitude_.Name = "Lat";
			this.Latitude_.Order = 3;

			this.Longitude_ = new ColumnSettings();
			this.Longitude_.Name = "Lon";
			this.Longitude_.Order = 4;

			this.Altitude_ = new ColumnSettings();
			// Raw and smoothed altitude sit next to each other, at positions 5 and 6.
			this.Altitude_.Name = "Alt (raw)";
			this.Altitude_.Order = 5;

			this.Smooth_Alt_ = new ColumnSettings();
			this.Smooth_Alt_.Name = "Alt (Smooth)";
			this.Smooth_Alt_.Order = 6;

			this.Distance_ = new ColumnSettings();
			this.Distance_.Name = "Distance";
			this.Distance_.Order = 7;

			this.Diff_Points_ = new ColumnSettings();
			this.Diff_Points_.Name = "Diff (Points)";
			this.Diff_Points_.Order = 8;

			this.Calc_Diff_ = new ColumnSettings();
			this.Calc_Diff_.Name = "Calc. Diff";
			this.Calc_Diff_.Order = 9;

			this.Grid_Dist_ = new ColumnSettings();
			this.Grid_Dist_.Name = "Grid Dist.";
			this.Grid_Dist_.Order = 10;

			this.Grid_Altit_ = new ColumnSettings();
			this.Grid_Altit_.Name = "Grid alt";
			this.Grid_Altit_.Order = 11;

			this.Calc_Abs_Diff_ = new ColumnSettings();
			this.Calc_Abs_Diff_.Name = "Calc. abs. Diff.";
			this.Calc_Abs_Diff_.Order = 12;

			this.Slope_ = new ColumnSettings();
			this.Slope_.Name = "Slope";
			this.Slope_.Order = 13;

			this.Slope_Grid_ = new ColumnSettings();
			this.Slope_Grid_.Name = "Grid Slope";
			this.Slope_Grid_.Order = 14;

			this.Time_Diff_ = new ColumnSettings();
			this.Time_Diff_.Name = "Time Diff";
			this.Time_Diff_.Order = 15;

			this.Uncutted_Frame_ = new ColumnSettings();
			// Uncutted_Frame_ is labelled "Unmod FrameID" and kept apart from Frame_, which takes
			// position 17.
			this.Uncutted_Frame_.Name = "Unmod FrameID";
			this.Uncutted_Frame_.Order = 16;

			this.Frame_ = new ColumnSettings();
			this.Frame_.Name = "Frame";
			this.Frame_.Order = 17;

			this.Speed_ = new ColumnSettings();
			this.Speed_.Name = "Speed";
			// Speed_ takes the last position, 18, which gives 19 columns in all.
			this.Speed_.Order = 18;
		}
	}
}
