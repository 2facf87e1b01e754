// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's assembly is an
// unimplemented shell): series, data points and the named collections of the chart.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>An element found by name in its collection (chart areas, series).</summary>
	public class ChartNamedElement
	{
		internal Chart chart;

		public string Name { get; set; }
	}

	/// <summary>
	/// List of chart areas or series, indexed by position or by name. Every change redraws the
	/// chart that owns the list.
	/// </summary>
	public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
	{
		private readonly Chart chart;

		internal ChartNamedElementCollection(Chart chart)
		{
			this.chart = chart;
		}

		public T this[string name]
		{
			get
			{
				foreach (T item in this)
				{
					if (item.Name == name) return item;
				}
				throw new ArgumentException("No chart element with the name '" + name + "'.");
			}
		}

		protected override void InsertItem(int index, T item)
		{
			item.chart = chart;
			base.InsertItem(index, item);
			chart.Invalidate();
		}

		protected override void SetItem(int index, T item)
		{
			item.chart = chart;
			base.SetItem(index, item);
			chart.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			chart.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			chart.Invalidate();
		}
	}

	public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
	{
		internal ChartAreaCollection(Chart chart) : base(chart) { }
	}

	public class SeriesCollection : ChartNamedElementCollection<Series>
	{
		internal SeriesCollection(Chart chart) : base(chart) { }
	}

	/// <summary>A row of data points drawn in one colour and chart type.</summary>
	public class Series : ChartNamedElement
	{
		private Color color = Color.Empty;
		private SeriesChartType chartType = SeriesChartType.Column;
		private int markerSize = 5;

		public Series()
		{
			Points = new DataPointCollection(this);
		}

		public DataPointCollection Points { get; private set; }

		public string ChartArea { get; set; }

		public bool IsVisibleInLegend { get; set; }

		public ChartValueType XValueType { get; set; }

		/// <summary>Empty: the chart takes a colour of its palette.</summary>
		public Color Color
		{
			get { return color; }
			set { color = value; Invalidate(); }
		}

		public SeriesChartType ChartType
		{
			get { return chartType; }
			set { chartType = value; Invalidate(); }
		}

		/// <summary>Marker size of every point that sets none of its own.</summary>
		public int MarkerSize
		{
			get { return markerSize; }
			set { markerSize = value; Invalidate(); }
		}

		internal void Invalidate()
		{
			if (chart != null) chart.Invalidate();
		}
	}

	/// <summary>Points of a series, in the order they are drawn.</summary>
	public class DataPointCollection : Collection<DataPoint>
	{
		private readonly Series series;

		internal DataPointCollection(Series series)
		{
			this.series = series;
		}

		/// <summary>
		/// Adds a point with only a Y value; it takes its 1-based position as X value, where an
		/// indexed series shows it.
		/// </summary>
		public DataPoint Add(double y)
		{
			DataPoint point = new DataPoint(Count + 1, y);
			Add(point);
			return point;
		}

		protected override void InsertItem(int index, DataPoint item)
		{
			item.series = series;
			base.InsertItem(index, item);
			series.Invalidate();
		}

		protected override void SetItem(int index, DataPoint item)
		{
			item.series = series;
			base.SetItem(index, item);
			series.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			series.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			series.Invalidate();
		}
	}

	/// <summary>
	/// One X/Y value. Colour and marker size not set on the point are those of its series; a
	/// marker is drawn when MarkerStyle is not None.
	/// </summary>
	public class DataPoint
	{
		internal Series series;
		private Color? color;
		private Color markerColor = Color.Empty;
		private int? markerSize;
		private MarkerStyle markerStyle = MarkerStyle.None;

		public DataPoint(double xValue, double yValue)
		{
			XValue = xValue;
			YValues = new double[] { yValue };
		}

		public double XValue { get; set; }

		public double[] YValues { get; set; }

		public Color Color
		{
			get { return color ?? (series != null ? series.Color : Color.Empty); }
			set { color = value; Invalidate(); }
		}

		/// <summary>Empty: the marker has the colour of the point.</summary>
		public Color MarkerColor
		{
			get { return markerColor; }
			set { markerColor = value; Invalidate(); }
		}

		public int MarkerSize
		{
			get { return markerSize ?? (series != null ? series.MarkerSize : 5); }
			set { markerSize = value; Invalidate(); }
		}

		public MarkerStyle MarkerStyle
		{
			get { return markerStyle; }
			set { markerStyle = value; Invalidate(); }
		}

		private void Invalidate()
		{
			if (series != null) series.Invalidate();
		}
	}
}
