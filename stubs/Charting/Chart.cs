// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart (Mono's assembly is an
// unimplemented shell): a control that draws its series as lines, areas, columns or points in
// the first chart area, and saves that drawing as an image file.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public class Chart : Control, ISupportInitialize
	{
		private static readonly Color[] brightPastel = {
			Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
			Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105) };
		private static readonly Color[] fire = {
			Color.Gold, Color.Red, Color.DeepPink, Color.Crimson, Color.DarkOrange, Color.Magenta };

		public Chart()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			ChartAreas = new ChartAreaCollection(this);
			Series = new SeriesCollection(this);
			BorderSkin = new BorderSkin();
			BackColor = Color.White;
			BorderlineColor = Color.Empty;
			BorderlineWidth = 1;
			Palette = ChartColorPalette.BrightPastel;
			Size = new Size(300, 300);
		}

		public ChartAreaCollection ChartAreas { get; private set; }

		public SeriesCollection Series { get; private set; }

		/// <summary>
		/// The border skin is kept but never drawn in this stub, while the library draws the skin's
		/// frame style around the chart.
		/// </summary>
		public BorderSkin BorderSkin { get; private set; }

		public GradientStyle BackGradientStyle { get; set; }

		/// <summary>Colour of the frame around the chart; Empty draws none.</summary>
		public Color BorderlineColor { get; set; }

		public int BorderlineWidth { get; set; }

		/// <summary>Colours of the series that set none of their own.</summary>
		public ChartColorPalette Palette { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Writes the chart, drawn at the control's size, to a file in the given format.</summary>
		public void SaveImage(string imageFileName, ChartImageFormat format)
		{
			ImageFormat imageFormat;
			switch (format)
			{
				case ChartImageFormat.Png: imageFormat = ImageFormat.Png; break;
				case ChartImageFormat.Bmp: imageFormat = ImageFormat.Bmp; break;
				case ChartImageFormat.Gif: imageFormat = ImageFormat.Gif; break;
				case ChartImageFormat.Tiff: imageFormat = ImageFormat.Tiff; break;
				// Formats not listed above, such as the EMF ones, are written as JPEG in this
				// stub, while the library saves them in their own format.
				default: imageFormat = ImageFormat.Jpeg; break;
			}
			using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
				}
				bitmap.Save(imageFileName, imageFormat);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Draw(e.Graphics, ClientRectangle);
		}

		/// <summary>The plot area inside the chart bounds, leaving room for labels and titles.</summary>
		internal static Rectangle PlotRectangle(Rectangle bounds)
		{
			return new Rectangle(bounds.Left + 70, bounds.Top + 15,
				Math.Max(1, bounds.Width - 90), Math.Max(1, bounds.Height - 60));
		}

		/// <summary>
		/// The range of an axis: its Minimum/Maximum where set, else the extremes of the finite
		/// values of all series (0 to 1 without data).
		/// </summary>
		internal void GetRange(Axis axis, out double min, out double max)
		{
			double dataMin = double.MaxValue, dataMax = double.MinValue;
			foreach (Series series in Series)
			{
				foreach (DataPoint point in series.Points)
				{
					double v = axis.isX ? point.XValue : point.YValues[0];
					if (double.IsNaN(v) || double.IsInfinity(v)) continue;
					dataMin = Math.Min(dataMin, v);
					dataMax = Math.Max(dataMax, v);
				}
			}
			if (dataMin > dataMax)
			{
				dataMin = 0;
				dataMax = 1;
			}
			min = double.IsNaN(axis.Minimum) ? dataMin : axis.Minimum;
			max = double.IsNaN(axis.Maximum) ? dataMax : axis.Maximum;
			if (!(max > min)) max = min + Math.Max(1, Math.Abs(min) * 1e-6);
		}

		private void Draw(Graphics g, Rectangle bounds)
		{
			// A gradient runs from BackColor to white: down for TopBottom, white in the middle
			// for VerticalCenter.
			using (Brush back = BackGradientStyle == GradientStyle.None || bounds.Width < 1 || bounds.Height < 1
				? (Brush)new SolidBrush(BackColor)
				: new LinearGradientBrush(bounds, BackColor, Color.White, BackGradientStyle == GradientStyle.TopBottom ? 90f : 0f))
			{
				if (BackGradientStyle == GradientStyle.VerticalCenter) ((LinearGradientBrush)back).SetBlendTriangularShape(0.5f);
				g.FillRectangle(back, bounds);
			}
			// Only the first chart area is drawn in this stub, while the library lays out and
			// draws every chart area.
			if (ChartAreas.Count > 0)
			{
				DrawArea(g, ChartAreas[0], PlotRectangle(bounds));
			}
			if (!BorderlineColor.IsEmpty && BorderlineWidth > 0)
			{
				using (Pen border = new Pen(BorderlineColor, BorderlineWidth))
				{
					g.DrawRectangle(border, bounds.Left + BorderlineWidth / 2, bounds.Top + BorderlineWidth / 2,
						bounds.Width - BorderlineWidth, bounds.Height - BorderlineWidth);
				}
			}
		}

		private void DrawArea(Graphics g, ChartArea area, Rectangle plot)
		{
			double xMin, xMax, yMin, yMax;
			GetRange(area.AxisX, out xMin, out xMax);
			GetRange(area.AxisY, out yMin, out yMax);
			Func<double, float> toX = x => Clamp(plot.Left + (x - xMin) * plot.Width / (xMax - xMin));
			Func<double, float> toY = y => Clamp(plot.Bottom - (y - yMin) * plot.Height / (yMax - yMin));

			if (!area.BackColor.IsEmpty)
			{
				using (SolidBrush back = new SolidBrush(area.BackColor))
				{
					g.FillRectangle(back, plot);
				}
			}

			// Y labels with horizontal grid lines.
			Font yFont = area.AxisY.LabelStyle.Font ?? Font;
			double yStep = LabelStep(area.AxisY.LabelStyle.Interval, yMin, yMax);
			for (int i = 0; i <= 50; i++)
			{
				double v = FirstLabel(yMin, yStep) + i * yStep;
				if (v > yMax + yStep * 1e-6) break;
				float y = toY(v);
				g.DrawLine(Pens.LightGray, plot.Left, y, plot.Right, y);
				if (area.AxisY.LabelStyle.Enabled)
				{
					string text = FormatLabel(v, area.AxisY.LabelStyle.Format);
					SizeF size = g.MeasureString(text, yFont);
					g.DrawString(text, yFont, Brushes.Black, plot.Left - 4 - size.Width, y - size.Height / 2);
				}
			}

			// X labels: the custom labels if there are any, else labels at the label interval.
			Font xFont = area.AxisX.LabelStyle.Font ?? Font;
			using (Pen minor = new Pen(Color.Gray))
			{
				minor.DashStyle = area.AxisX.MinorGrid.LineDashStyle == ChartDashStyle.Dot ? DashStyle.Dot
					: area.AxisX.MinorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
				if (area.AxisX.CustomLabels.Count > 0)
				{
					foreach (CustomLabel label in area.AxisX.CustomLabels)
					{
						double v = (label.FromPosition + label.ToPosition) / 2;
						if (v < xMin || v > xMax) continue;
						DrawXLabel(g, area.AxisX, plot, minor, toX(v), label.Text, xFont);
					}
				}
				else
				{
					double xStep = LabelStep(area.AxisX.LabelStyle.Interval, xMin, xMax);
					for (int i = 0; i <= 50; i++)
					{
						double v = FirstLabel(xMin, xStep) + i * xStep;
						if (v > xMax + xStep * 1e-6) break;
						DrawXLabel(g, area.AxisX, plot, minor, toX(v), FormatLabel(v, area.AxisX.LabelStyle.Format), xFont);
					}
				}
			}
			g.DrawRectangle(Pens.Black, plot);

			DrawTitles(g, area, plot);

			// The series, clipped to the plot area.
			GraphicsState state = g.Save();
			g.SetClip(plot);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			for (int s = 0; s < Series.Count; s++)
			{
				Color[] palette = Palette == ChartColorPalette.Fire ? fire : brightPastel;
				DrawSeries(g, Series[s], Series[s].Color.IsEmpty ? palette[s % palette.Length] : Series[s].Color,
					plot, toX, toY, toY(Math.Min(Math.Max(0, yMin), yMax)));
			}
			g.Restore(state);
		}

		private void DrawXLabel(Graphics g, Axis axis, Rectangle plot, Pen minor, float x, string text, Font font)
		{
			if (axis.MinorGrid.Enabled) g.DrawLine(minor, x, plot.Top, x, plot.Bottom);
			g.DrawLine(Pens.Black, x, plot.Bottom, x, plot.Bottom + 3);
			if (!axis.LabelStyle.Enabled) return;
			SizeF size = g.MeasureString(text, font);
			g.DrawString(text, font, Brushes.Black, x - size.Width / 2, plot.Bottom + 4);
		}

		private void DrawTitles(Graphics g, ChartArea area, Rectangle plot)
		{
			if (!string.IsNullOrEmpty(area.AxisX.Title))
			{
				Font font = area.AxisX.TitleFont ?? Font;
				SizeF size = g.MeasureString(area.AxisX.Title, font);
				using (SolidBrush brush = new SolidBrush(area.AxisX.TitleForeColor))
				{
					g.DrawString(area.AxisX.Title, font, brush, plot.Left + (plot.Width - size.Width) / 2, plot.Bottom + 24);
				}
			}
			if (!string.IsNullOrEmpty(area.AxisY.Title))
			{
				Font font = area.AxisY.TitleFont ?? Font;
				SizeF size = g.MeasureString(area.AxisY.Title, font);
				GraphicsState state = g.Save();
				g.TranslateTransform(plot.Left - 70, plot.Top + (plot.Height + size.Width) / 2);
				g.RotateTransform(-90);
				using (SolidBrush brush = new SolidBrush(area.AxisY.TitleForeColor))
				{
					g.DrawString(area.AxisY.Title, font, brush, 0, 0);
				}
				g.Restore(state);
			}
		}

		private static void DrawSeries(Graphics g, Series series, Color color, Rectangle plot,
			Func<double, float> toX, Func<double, float> toY, float baseY)
		{
			int count = series.Points.Count;
			PointF[] pixels = new PointF[count];
			bool[] valid = new bool[count];
			for (int i = 0; i < count; i++)
			{
				DataPoint point = series.Points[i];
				double y = point.YValues[0];
				valid[i] = !double.IsNaN(point.XValue) && !double.IsInfinity(point.XValue)
					&& !double.IsNaN(y) && !double.IsInfinity(y);
				if (valid[i]) pixels[i] = new PointF(toX(point.XValue), toY(y));
			}

			using (Pen pen = new Pen(color))
			using (SolidBrush brush = new SolidBrush(color))
			{
				// Chart types other than Column, Line, Area and Point draw at most their point
				// markers in this stub, while the library draws each type, such as Bar, Spline or
				// Pie, in its own form.
				if (series.ChartType == SeriesChartType.Column)
				{
					float width = Math.Max(1f, plot.Width * 0.6f / Math.Max(1, count));
					for (int i = 0; i < count; i++)
					{
						if (!valid[i]) continue;
						float top = Math.Min(pixels[i].Y, baseY);
						g.FillRectangle(brush, pixels[i].X - width / 2, top, width, Math.Max(1f, Math.Abs(baseY - pixels[i].Y)));
					}
				}
				else if (series.ChartType == SeriesChartType.Line || series.ChartType == SeriesChartType.Area)
				{
					// Each run of valid points is one line (or one filled shape down to the base line).
					int start = 0;
					while (start < count)
					{
						if (!valid[start]) { start++; continue; }
						int end = start;
						while (end + 1 < count && valid[end + 1]) end++;
						PointF[] run = new PointF[end - start + 1];
						Array.Copy(pixels, start, run, 0, run.Length);
						if (series.ChartType == SeriesChartType.Area && run.Length > 1)
						{
							PointF[] shape = new PointF[run.Length + 2];
							run.CopyTo(shape, 0);
							shape[run.Length] = new PointF(run[run.Length - 1].X, baseY);
							shape[run.Length + 1] = new PointF(run[0].X, baseY);
							g.FillPolygon(brush, shape);
						}
						if (run.Length > 1) g.DrawLines(pen, run);
						start = end + 1;
					}
				}
			}

			for (int i = 0; i < count; i++)
			{
				if (!valid[i]) continue;
				DataPoint point = series.Points[i];
				MarkerStyle style = point.MarkerStyle;
				// A point chart shows every point, as a circle where the point sets no marker.
				if (style == MarkerStyle.None && series.ChartType == SeriesChartType.Point) style = MarkerStyle.Circle;
				if (style == MarkerStyle.None) continue;
				Color markerColor = !point.MarkerColor.IsEmpty ? point.MarkerColor
					: !point.Color.IsEmpty ? point.Color : color;
				DrawMarker(g, style, markerColor, pixels[i], point.MarkerSize);
			}
		}

		private static void DrawMarker(Graphics g, MarkerStyle style, Color color, PointF at, int size)
		{
			float r = Math.Max(1, size) / 2f;
			using (SolidBrush brush = new SolidBrush(color))
			{
				if (style == MarkerStyle.Star4)
				{
					PointF[] star = new PointF[8];
					for (int i = 0; i < 8; i++)
					{
						double angle = i * Math.PI / 4 - Math.PI / 2;
						float radius = i % 2 == 0 ? r : r * 0.35f;
						star[i] = new PointF(at.X + radius * (float)Math.Cos(angle), at.Y + radius * (float)Math.Sin(angle));
					}
					g.FillPolygon(brush, star);
				}
				else
				{
					g.FillEllipse(brush, at.X - r, at.Y - r, 2 * r, 2 * r);
				}
			}
		}

		/// <summary>The step between labels: the set interval, or a fifth of the range when that
		/// is unset, not positive or would give more than 50 labels.</summary>
		private static double LabelStep(double interval, double min, double max)
		{
			// An unset interval gives a fifth of the range in this stub, while the library picks a
			// rounded automatic interval.
			if (double.IsNaN(interval) || double.IsInfinity(interval) || interval <= 0 || (max - min) / interval > 50)
				return (max - min) / 5;
			return interval;
		}

		/// <summary>The first multiple of the step at or above the axis minimum.</summary>
		private static double FirstLabel(double min, double step)
		{
			return Math.Ceiling(min / step - 1e-6) * step;
		}

		private static string FormatLabel(double value, string format)
		{
			if (string.IsNullOrEmpty(format)) return Math.Round(value, 2).ToString();
			if (format.StartsWith("{") && format.EndsWith("}")) format = format.Substring(1, format.Length - 2);
			return value.ToString(format);
		}

		/// <summary>Keeps far-off values within what the drawing functions accept.</summary>
		private static float Clamp(double pixel)
		{
			return (float)Math.Max(-100000, Math.Min(100000, pixel));
		}
	}
}
