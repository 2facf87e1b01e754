// Stand-in for GMap.NET (not available from a package registry), no map tiles.
// A plain control: it keeps position, zoom and provider and draws the overlays' routes on its
// background colour, projected like the tile map around Position at Zoom, with a cross at
// Position and the provider's name in the corner.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.Projections;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;

namespace GMap.NET.WindowsForms
{
    /// <summary>
    /// Only DontShowHelperLines is defined here, while GMap.NET's HelperLineOptions also has
    /// members that show the helper lines always or on a modifier key.
    /// </summary>
    public enum HelperLineOptions
    {
        DontShowHelperLines
    }

    public enum ScaleModes
    {
        /// <summary>
        /// Only Integer is defined here, while GMap.NET's ScaleModes also has Fractional.
        /// </summary>
        Integer
    }

    public class GMapControl : Control
    {
        public GMapControl()
        {
            DoubleBuffered = true;
            // A plain background in the land colour of the tile maps, instead of the tiles.
            BackColor = Color.FromArgb(242, 239, 233);
            Overlays.CollectionChanged += Overlays_CollectionChanged;
        }

        // Settings of the tile drawing and of the mouse, kept only.
        public float Bearing { get; set; }
        public bool CanDragMap { get; set; }
        public Color EmptyTileColor { get; set; }
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public bool MarkersEnabled { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool NegativeMode { get; set; }
        public bool PolygonsEnabled { get; set; }
        public int RetryLoadTile { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowTileGridLines { get; set; }

        public bool RoutesEnabled
        {
            get { return routesEnabled; }
            set { routesEnabled = value; Invalidate(); }
        }

        public GMapProvider MapProvider
        {
            get { return mapProvider; }
            set { mapProvider = value; Invalidate(); }
        }

        /// <summary>
        /// The map point at the centre of the control.
        /// </summary>
        public PointLatLng Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        public int MinZoom { get; set; } = 2;

        public int MaxZoom { get; set; } = 17;

        /// <summary>
        /// Kept within MinZoom..MaxZoom.
        /// </summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                Invalidate();
            }
        }

        public ObservableCollection<GMapOverlay> Overlays { get; } = new ObservableCollection<GMapOverlay>();

        public GMaps Manager
        {
            get { return GMaps.Instance; }
        }

        /// <summary>
        /// Centres the map on the box around the routes of the overlay with this id (null: of all
        /// overlays) and takes the largest zoom at which the box fits the control. False when
        /// there is no route point.
        /// </summary>
        public bool ZoomAndCenterRoutes(string overlayId)
        {
            double north = double.MinValue, south = double.MaxValue, east = double.MinValue, west = double.MaxValue;
            foreach (GMapOverlay overlay in Overlays)
            {
                if (overlayId != null && overlay.Id != overlayId)
                    continue;
                foreach (GMapRoute route in overlay.Routes)
                    foreach (PointLatLng p in route.Points)
                    {
                        north = Math.Max(north, p.Lat);
                        south = Math.Min(south, p.Lat);
                        east = Math.Max(east, p.Lng);
                        west = Math.Min(west, p.Lng);
                    }
            }
            if (north < south)
                return false;

            int fitZoom = MinZoom;
            for (int z = MinZoom; z <= MaxZoom; z++)
            {
                double x1, y1, x2, y2;
                MercatorProjection.FromLatLngToPixel(new PointLatLng(north, west), z, out x1, out y1);
                MercatorProjection.FromLatLngToPixel(new PointLatLng(south, east), z, out x2, out y2);
                if (x2 - x1 > ClientSize.Width || y2 - y1 > ClientSize.Height)
                    break;
                fitZoom = z;
            }
            Position = new PointLatLng((north + south) / 2, (east + west) / 2);
            Zoom = fitZoom;
            return true;
        }

        /// <summary>
        /// No tiles are fetched or drawn, unlike GMap.NET: only the routes appear, as lines on the
        /// plain background colour.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Point center = new Point(ClientSize.Width / 2, ClientSize.Height / 2);

            if (RoutesEnabled)
            {
                double centerX, centerY;
                MercatorProjection.FromLatLngToPixel(Position, Zoom, out centerX, out centerY);
                foreach (GMapOverlay overlay in Overlays)
                    foreach (GMapRoute route in overlay.Routes)
                    {
                        if (route.Points.Count < 2)
                            continue;
                        PointF[] line = new PointF[route.Points.Count];
                        for (int i = 0; i < line.Length; i++)
                        {
                            double x, y;
                            MercatorProjection.FromLatLngToPixel(route.Points[i], Zoom, out x, out y);
                            line[i] = new PointF((float)(x - centerX + center.X), (float)(y - centerY + center.Y));
                        }
                        g.DrawLines(route.Stroke, line);
                    }
            }

            new GMarkerCross().OnRender(g, center);
            if (MapProvider != null)
                new GMapRoundedToolTip().OnRender(g, new Point(4, ClientSize.Height - 4), MapProvider.Name + ", zoom " + Zoom, Font);
        }

        private void Overlays_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (GMapOverlay overlay in e.NewItems)
                    overlay.Control = this;
            Invalidate();
        }

        private bool routesEnabled = true;
        private GMapProvider mapProvider;
        private PointLatLng position;
        private double zoom;
    }

    public class GMapOverlay
    {
        public GMapOverlay(string id)
        {
            Id = id;
            Routes.CollectionChanged += Routes_CollectionChanged;
        }

        public ObservableCollection<GMapRoute> Routes { get; } = new ObservableCollection<GMapRoute>();

        /// <summary>
        /// Only the routes are cleared, because this overlay holds nothing else; GMap.NET's
        /// GMapOverlay.Clear also clears its markers and polygons.
        /// </summary>
        public void Clear()
        {
            Routes.Clear();
        }

        private void Routes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Control != null)
                Control.Invalidate();
        }

        internal readonly string Id;
        internal GMapControl Control;
    }

    public class GMapRoute
    {
        public GMapRoute(List<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
        }

        public Pen Stroke = new Pen(Color.FromArgb(144, Color.MidnightBlue), 5);

        internal readonly List<PointLatLng> Points;
        internal readonly string Name;
    }
}
