// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's assembly is an
// unimplemented shell): the chart area with its axes, labels, grid and cursor settings.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>The plot area of a chart, with its X and Y axis.</summary>
	public class ChartArea : ChartNamedElement
	{
		public ChartArea()
		{
			BackColor = Color.Empty;
			AxisX = new Axis(this, true);
			AxisY = new Axis(this, false);
			CursorX = new Cursor();
		}

		public Color BackColor { get; set; }

		public ChartHatchStyle BackHatchStyle { get; set; }

		public Axis AxisX { get; private set; }

		public Axis AxisY { get; private set; }

		public Cursor CursorX { get; private set; }
	}

	/// <summary>
	/// An axis of a chart area. Minimum and Maximum are NaN until set: the range then follows the
	/// data of the series.
	/// </summary>
	public class Axis
	{
		internal readonly ChartArea area;
		internal readonly bool isX;

		internal Axis(ChartArea area, bool isX)
		{
			this.area = area;
			this.isX = isX;
			Minimum = double.NaN;
			Maximum = double.NaN;
			TitleForeColor = Color.Black;
			LabelStyle = new LabelStyle();
			MinorGrid = new Grid();
			CustomLabels = new CustomLabelsCollection();
			ScaleView = new AxisScaleView();
		}

		public double Minimum { get; set; }

		public double Maximum { get; set; }

		public string Title { get; set; }

		public Font TitleFont { get; set; }

		public Color TitleForeColor { get; set; }

		public LabelStyle LabelStyle { get; private set; }

		public Grid MinorGrid { get; private set; }

		/// <summary>Labels shown instead of the automatic ones when there are any.</summary>
		public CustomLabelsCollection CustomLabels { get; private set; }

		public AxisScaleView ScaleView { get; private set; }

		/// <summary>
		/// The axis value at a pixel position of the chart control (X position for the X axis, Y
		/// position for the Y axis), as the chart is laid out at its present size.
		/// </summary>
		public double PixelPositionToValue(double position)
		{
			Chart chart = area.chart;
			if (chart == null) throw new InvalidOperationException("The chart area is not part of a chart.");
			Rectangle plot = Chart.PlotRectangle(chart.ClientRectangle);
			double min, max;
			chart.GetRange(this, out min, out max);
			if (isX) return min + (position - plot.Left) * (max - min) / plot.Width;
			return max - (position - plot.Top) * (max - min) / plot.Height;
		}
	}

	public class LabelStyle
	{
		public LabelStyle()
		{
			Enabled = true;
			Format = "";
		}

		/// <summary>Step between automatic labels; 0 or NaN gives five steps over the range.</summary>
		public double Interval { get; set; }

		public bool Enabled { get; set; }

		public Font Font { get; set; }

		/// <summary>Number format of the labels, plain ("0.0") or in braces ("{0.0}").</summary>
		public string Format { get; set; }
	}

	/// <summary>Grid lines drawn at the labels of an axis when enabled.</summary>
	public class Grid
	{
		public Grid()
		{
			LineDashStyle = ChartDashStyle.Solid;
		}

		public bool Enabled { get; set; }

		public ChartDashStyle LineDashStyle { get; set; }
	}

	public class AxisScaleView
	{
		public bool Zoomable { get; set; }
	}

	public class Cursor
	{
		public bool IsUserSelectionEnabled { get; set; }

		public bool IsUserEnabled { get; set; }

		public DateTimeIntervalType IntervalType { get; set; }

		public double Interval { get; set; }

		public bool AutoScroll { get; set; }
	}

	/// <summary>An axis label whose text is centred between FromPosition and ToPosition.</summary>
	public class CustomLabel
	{
		public string Text { get; set; }

		public double FromPosition { get; set; }

		public double ToPosition { get; set; }

		public int RowIndex { get; set; }
	}

	public class CustomLabelsCollection : Collection<CustomLabel>
	{
	}

	public class BorderSkin
	{
		public ChartDashStyle BorderDashStyle { get; set; }
	}
}
