// Stand-in for GMap.NET (not available from a package registry), no map tiles.
// The Mercator projection of the tile maps: at zoom z the world is 256 * 2^z pixels wide.
using System;

namespace GMap.NET.Projections
{
    internal static class MercatorProjection
    {
        /// <summary>
        /// Pixel of the point in the whole world map at this zoom, (0, 0) at 180° W, 85.05° N.
        /// </summary>
        internal static void FromLatLngToPixel(PointLatLng p, double zoom, out double x, out double y)
        {
            double size = 256 * Math.Pow(2, zoom);
            double lat = Math.Max(-85.05112878, Math.Min(85.05112878, p.Lat));
            double sinLat = Math.Sin(lat * Math.PI / 180);

            x = (p.Lng + 180) / 360 * size;
            y = (0.5 - Math.Log((1 + sinLat) / (1 - sinLat)) / (4 * Math.PI)) * size;
        }
    }
}
