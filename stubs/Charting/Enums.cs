// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's assembly is an
// unimplemented shell): the enumerations, with the members the callers use.
namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>How a series is drawn; Column is the default of a new series.</summary>
	public enum SeriesChartType
	{
		Point,
		Line,
		Area,
		Column
	}

	public enum MarkerStyle
	{
		None,
		Circle,
		Star4
	}

	public enum ChartImageFormat
	{
		Jpeg,
		Png,
		Bmp,
		Gif,
		Tiff
	}

	public enum ChartDashStyle
	{
		NotSet,
		Dash,
		Dot,
		Solid
	}

	public enum ChartColorPalette
	{
		None,
		BrightPastel,
		Fire
	}

	public enum ChartHatchStyle
	{
		None,
		Wave
	}

	public enum GradientStyle
	{
		None,
		TopBottom,
		VerticalCenter
	}

	public enum ChartValueType
	{
		Auto,
		Double
	}

	public enum DateTimeIntervalType
	{
		Auto,
		Number
	}
}
