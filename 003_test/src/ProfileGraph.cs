/*
 * Wraps a ZedGraph control to plot one of four point series (altitude, slope, speed, DPF) on one
 * pane, with a thick vertical position marker and a mouse-driven crosshair. Callers fill the lists
 * through the Add methods, pick a series with Format, then call DrawSelectedGraph or a Draw
 * method, which rebuilds the pane's single curve from the chosen list. The pane field is set only
 * by the Draw methods, so ShowMarker, RedrawMarker, HideMarker and UpdateCrosshair need a draw
 * first. The marker and crosshair are LineObj items in the pane's object list, rebuilt from the
 * current axis scales each time they move.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using System.Collections.Generic;
using System.Drawing;

internal sealed class ProfileGraph
{
    /// <summary>
    /// Series drawn by DrawSelectedGraph and used by ShowMarker to choose which argument becomes
    /// the marker's x value; starts as altitude.
    /// </summary>
    private test.GRAPHFORMAT format;
    private ZedGraph.ZedGraphControl graphControl;
    /// <summary>
    /// Taken from the control on each Draw call; null until the first draw.
    /// </summary>
    private ZedGraph.GraphPane pane;
    /// <summary>
    /// Each list keeps its points between draws, so switching format redraws from stored data
    /// without re-adding; ClearAllPoints empties all four.
    /// </summary>
    private ZedGraph.PointPairList altitudePoints;
    private ZedGraph.PointPairList slopePoints;
    private ZedGraph.PointPairList speedPoints;
    private ZedGraph.PointPairList dpfPoints;
    /// <summary>
    /// Current marker line; the Draw methods and HideMarker take it off the pane but keep this
    /// field, which lets RedrawMarker put it back.
    /// </summary>
    private ZedGraph.LineObj marker;
    private ZedGraph.LineObj crosshairHorizontal;
    private ZedGraph.LineObj crosshairVertical;
    /// <summary>
    /// True while the crosshair lines are on the pane; ShowMarker moves the marker only then,
    /// unless forced.
    /// </summary>
    private bool crosshairVisible;
    /// <summary>
    /// Last x value given to the marker, reused by RedrawMarker.
    /// </summary>
    private double markerPosition;
    public ProfileGraph(ZedGraph.ZedGraphControl control)
    {
        graphControl = control;
        altitudePoints = new ZedGraph.PointPairList();
        slopePoints = new ZedGraph.PointPairList();
        speedPoints = new ZedGraph.PointPairList();
        dpfPoints = new ZedGraph.PointPairList();
        format = test.GRAPHFORMAT.eAltitude;
        // Left-button drag pans and middle-button drag zooms, both with no modifier key.
        graphControl.PanButtons = System.Windows.Forms.MouseButtons.Left;
        graphControl.PanModifierKeys = System.Windows.Forms.Keys.None;
        graphControl.ZoomButtons = System.Windows.Forms.MouseButtons.Middle;
        graphControl.ZoomModifierKeys = System.Windows.Forms.Keys.None;
    }
    public test.GRAPHFORMAT Format()
    {
        return format;
    }
    public void Format(test.GRAPHFORMAT value)
    {
        format = value;
    }
    /// <summary>
    /// Adds a point whose Z value copies y; the return value is always zero, as for every Add and
    /// Clear method here.
    /// </summary>
    public long AddAltitudePoint(double x, double y)
    {
        altitudePoints.Add(x, y, y);
        return 0L;
    }
    public long AddSlopePoint(double x, double y)
    {
        slopePoints.Add(x, y, y);
        return 0L;
    }
    public long AddSpeedPoint(double x, double y)
    {
        speedPoints.Add(x, y, y);
        return 0L;
    }
    /// <summary>
    /// The x value is an integer here, unlike the other three series.
    /// </summary>
    public long AddDpfPoint(int x, double y)
    {
        dpfPoints.Add(x, y, y);
        return 0L;
    }
    public long ClearAllPoints()
    {
        this.ClearAltitudePoints();
        this.ClearSlopePoints();
        this.ClearSpeedPoints();
        this.ClearDpfPoints();
        return 0L;
    }
    public long ClearAltitudePoints()
    {
        altitudePoints.Clear();
        return 0L;
    }
    public long ClearSlopePoints()
    {
        slopePoints.Clear();
        return 0L;
    }
    public long ClearSpeedPoints()
    {
        speedPoints.Clear();
        return 0L;
    }
    public long ClearDpfPoints()
    {
        dpfPoints.Clear();
        return 0L;
    }
    /// <summary>
    /// A format outside the four cases draws nothing, and the pane keeps its previous curve.
    /// </summary>
    public long DrawSelectedGraph()
    {
        switch (this.format)
        {
            case test.GRAPHFORMAT.eAltitude:
                DrawAltitudeGraph();
                break;
            case test.GRAPHFORMAT.eSlope:
                this.DrawSlopeGraph();
                break;
            case test.GRAPHFORMAT.eSpeed:
                this.DrawSpeedGraph();
                break;
            case test.GRAPHFORMAT.eDPF:
                this.DrawDpfGraph();
                break;
        }
        return 0L;
    }
    /// <summary>
    /// Clears every curve on the pane and adds the altitude list as the only one, filled beneath in
    /// blue over a white-to-pale-yellow diagonal gradient. The other three Draw methods repeat
    /// these steps with their own list, titles and fill color.
    /// </summary>
    public void DrawAltitudeGraph()
    {
        // Enables panning and zooming on both axes, with the scroll range following the data.
        graphControl.IsAutoScrollRange = true;
        graphControl.IsEnableHPan = true;
        graphControl.IsEnableHZoom = true;
        graphControl.IsEnableVPan = true;
        graphControl.IsEnableVZoom = true;
        pane = graphControl.GraphPane;
        pane.CurveList.Clear();
        // Titles come from StringResources by numeric id; the X axis title id is shared with the
        // slope and speed graphs.
        pane.Title.Text = StringResources.GetString(148061133);
        pane.XAxis.Title.Text = StringResources.GetString(148061092);
        pane.YAxis.Title.Text = StringResources.GetString(148061104);
        var curve = pane.AddCurve(string.Empty, altitudePoints, System.Drawing.Color.Black, ZedGraph.SymbolType.None);
        pane.Title.FontSpec.FontColor = System.Drawing.Color.Green;
        pane.XAxis.MajorGrid.IsVisible = true;
        pane.YAxis.MajorGrid.IsVisible = true;
        pane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        pane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        curve.Line.Width = 1f;
        curve.Line.Fill = new ZedGraph.Fill(System.Drawing.Color.Blue);
        pane.Chart.Fill = new ZedGraph.Fill(System.Drawing.Color.White, System.Drawing.Color.FromArgb(255, 255, 210), -45f);
        // A zoom kept from the previous series could hide parts of this one, so the full range is
        // restored.
        if (pane.IsZoomed)
        {
            graphControl.ZoomOutAll(pane);
        }

        // The marker is taken off the pane but the field is kept, so a later RedrawMarker can show
        // it again at the same position.
        pane.GraphObjList.Remove(marker);
        // AxisChange recomputes the scales to fit the new curve before Refresh repaints.
        graphControl.AxisChange();
        graphControl.Refresh();
    }
    public void DrawSlopeGraph()
    {
        graphControl.IsAutoScrollRange = true;
        graphControl.IsEnableHPan = true;
        graphControl.IsEnableHZoom = true;
        graphControl.IsEnableVPan = true;
        graphControl.IsEnableVZoom = true;
        pane = graphControl.GraphPane;
        pane.CurveList.Clear();
        pane.Title.Text = StringResources.GetString(148061068);
        pane.XAxis.Title.Text = StringResources.GetString(148061092);
        pane.YAxis.Title.Text = StringResources.GetString(148061080);
        var curve = pane.AddCurve(string.Empty, slopePoints, System.Drawing.Color.Black, ZedGraph.SymbolType.None);
        pane.Title.FontSpec.FontColor = System.Drawing.Color.Green;
        pane.XAxis.MajorGrid.IsVisible = true;
        pane.YAxis.MajorGrid.IsVisible = true;
        pane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        pane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        curve.Line.Width = 1f;
        curve.Line.Fill = new ZedGraph.Fill(System.Drawing.Color.Green);
        pane.Chart.Fill = new ZedGraph.Fill(System.Drawing.Color.White, System.Drawing.Color.FromArgb(255, 255, 210), -45f);
        if (pane.IsZoomed)
        {
            graphControl.ZoomOutAll(pane);
        }

        pane.GraphObjList.Remove(marker);
        graphControl.AxisChange();
        graphControl.Refresh();
    }
    public void DrawSpeedGraph()
    {
        graphControl.IsAutoScrollRange = true;
        graphControl.IsEnableHPan = true;
        graphControl.IsEnableHZoom = true;
        graphControl.IsEnableVPan = true;
        graphControl.IsEnableVZoom = true;
        pane = graphControl.GraphPane;
        pane.CurveList.Clear();
        pane.Title.Text = StringResources.GetString(148060777);
        pane.XAxis.Title.Text = StringResources.GetString(148061092);
        pane.YAxis.Title.Text = StringResources.GetString(148060741);
        var curve = pane.AddCurve(string.Empty, speedPoints, System.Drawing.Color.Black, ZedGraph.SymbolType.None);
        pane.Title.FontSpec.FontColor = System.Drawing.Color.Green;
        pane.XAxis.MajorGrid.IsVisible = true;
        pane.YAxis.MajorGrid.IsVisible = true;
        pane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        pane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        curve.Line.Width = 1f;
        curve.Line.Fill = new ZedGraph.Fill(System.Drawing.Color.Coral);
        pane.Chart.Fill = new ZedGraph.Fill(System.Drawing.Color.White, System.Drawing.Color.FromArgb(255, 255, 210), -45f);
        if (pane.IsZoomed)
        {
            graphControl.ZoomOutAll(pane);
        }

        pane.GraphObjList.Remove(marker);
        graphControl.AxisChange();
        graphControl.Refresh();
    }
    /// <summary>
    /// Same steps as the altitude graph, but with its own X axis title, which the other three
    /// graphs share.
    /// </summary>
    public void DrawDpfGraph()
    {
        graphControl.IsAutoScrollRange = true;
        graphControl.IsEnableHPan = true;
        graphControl.IsEnableHZoom = true;
        graphControl.IsEnableVPan = true;
        graphControl.IsEnableVZoom = true;
        pane = graphControl.GraphPane;
        pane.CurveList.Clear();
        pane.Title.Text = StringResources.GetString(148060753);
        pane.XAxis.Title.Text = StringResources.GetString(148060707);
        pane.YAxis.Title.Text = StringResources.GetString(148060720);
        var curve = pane.AddCurve(string.Empty, dpfPoints, System.Drawing.Color.Black, ZedGraph.SymbolType.None);
        pane.Title.FontSpec.FontColor = System.Drawing.Color.Green;
        pane.XAxis.MajorGrid.IsVisible = true;
        pane.YAxis.MajorGrid.IsVisible = true;
        pane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        pane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
        curve.Line.Width = 1f;
        curve.Line.Fill = new ZedGraph.Fill(System.Drawing.Color.Gold);
        pane.Chart.Fill = new ZedGraph.Fill(System.Drawing.Color.White, System.Drawing.Color.FromArgb(255, 255, 210), -45f);
        if (pane.IsZoomed)
        {
            graphControl.ZoomOutAll(pane);
        }

        pane.GraphObjList.Remove(marker);
        graphControl.AxisChange();
        graphControl.Refresh();
    }
    /// <summary>
    /// Moves the marker to a new x value and returns true, or does nothing and returns false when
    /// the crosshair is hidden and force is false. Needs a prior draw, since pane is set there.
    /// </summary>
    public bool ShowMarker(double position, double frame, bool force)
    {
        bool result;
        if (!crosshairVisible & !force)
        {
            result = false;
        }
        else
        {
            // The DPF curve takes frame as its x value, the other three take position, and an
            // unknown format puts the marker at zero.
            switch (format)
            {
                case test.GRAPHFORMAT.eAltitude:
                    markerPosition = position;
                    break;
                case test.GRAPHFORMAT.eSlope:
                    markerPosition = position;
                    break;
                case test.GRAPHFORMAT.eSpeed:
                    markerPosition = position;
                    break;
                case test.GRAPHFORMAT.eDPF:
                    markerPosition = frame;
                    break;
                default:
                    markerPosition = 0.0;
                    break;
            }

            // Removing the old line first keeps a single marker on the pane.
            pane.GraphObjList.Remove(marker);
            // The line runs from the Y scale minimum to its maximum as they are now, so it spans
            // the visible height; width 3, drawn in front of the curve and clipped to the chart
            // area.
            marker = new ZedGraph.LineObj(System.Drawing.Color.Black, markerPosition, pane.YAxis.Scale.Min, markerPosition, pane.YAxis.Scale.Max);
            marker.Line.Width = 3f;
            marker.ZOrder = ZedGraph.ZOrder.A_InFront;
            marker.IsClippedToChartRect = true;
            pane.GraphObjList.Add(marker);
            graphControl.Invalidate();
            result = true;
        }

        return result;
    }
    /// <summary>
    /// Rebuilds the marker at the stored position against the current Y scale, for example after a
    /// zoom or pan has changed it; returns false when no marker has been created yet.
    /// </summary>
    public bool RedrawMarker()
    {
        bool result;
        if (marker != null)
        {
            pane.GraphObjList.Remove(marker);
            marker = new ZedGraph.LineObj(System.Drawing.Color.Black, markerPosition, pane.YAxis.Scale.Min, markerPosition, pane.YAxis.Scale.Max);
            marker.Line.Width = 3f;
            marker.ZOrder = ZedGraph.ZOrder.A_InFront;
            marker.IsClippedToChartRect = true;
            pane.GraphObjList.Add(marker);
            graphControl.Invalidate();
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }
    /// <summary>
    /// Takes the marker off the pane without clearing the field or the position, so RedrawMarker
    /// can show it again.
    /// </summary>
    public void HideMarker()
    {
        pane.GraphObjList.Remove(marker);
        graphControl.Invalidate();
    }
    /// <summary>
    /// Shows a crosshair at (x, y) only when y lies within 5% of the Y range from curveY. With a Y
    /// scale of 0 to 200 the limit is 10, so y = 105 against curveY = 100 shows it and y = 120
    /// hides it.
    /// </summary>
    public void UpdateCrosshair(double x, double y, double curveY)
    {
        double range = Math.Abs(pane.YAxis.Scale.Max - pane.YAxis.Scale.Min);
        double distance = Math.Abs(y - curveY);
        if (distance < 0.05 * range)
        {
            // Old lines are removed before new ones are built, so only one pair stays on the pane.
            pane.GraphObjList.Remove(crosshairHorizontal);
            pane.GraphObjList.Remove(crosshairVertical);
            // The horizontal line spans the whole X scale at y; the vertical one spans the whole Y
            // scale at x.
            crosshairHorizontal = new ZedGraph.LineObj(System.Drawing.Color.Black, pane.XAxis.Scale.Min, y, pane.XAxis.Scale.Max, y);
            crosshairHorizontal.Line.Width = 1f;
            crosshairVertical = new ZedGraph.LineObj(System.Drawing.Color.Black, x, pane.YAxis.Scale.Min, x, pane.YAxis.Scale.Max);
            crosshairVertical.Line.Width = 1f;
            crosshairHorizontal.ZOrder = ZedGraph.ZOrder.A_InFront;
            crosshairHorizontal.IsClippedToChartRect = true;
            pane.GraphObjList.Add(crosshairHorizontal);
            crosshairVertical.ZOrder = ZedGraph.ZOrder.A_InFront;
            crosshairVertical.IsClippedToChartRect = true;
            pane.GraphObjList.Add(crosshairVertical);
            crosshairVisible = true;
            graphControl.Invalidate();
        }
        else
        {
            // Lines are removed and the pane repainted only on the change from shown to hidden,
            // not on every far-off move.
            if (crosshairVisible)
            {
                pane.GraphObjList.Remove(crosshairHorizontal);
                pane.GraphObjList.Remove(crosshairVertical);
                graphControl.Invalidate();
                crosshairVisible = false;
            }
        }
    }
}
