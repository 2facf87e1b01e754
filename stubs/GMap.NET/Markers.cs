// Stand-in for GMap.NET (not available from a package registry), no map tiles.
// The cross the control draws at its centre, the map Position.
using System;
using System.Drawing;

namespace GMap.NET.WindowsForms.Markers
{
    internal class GMarkerCross
    {
        internal void OnRender(Graphics g, Point p)
        {
            g.DrawLine(Pens.Red, p.X - 10, p.Y, p.X + 10, p.Y);
            g.DrawLine(Pens.Red, p.X, p.Y - 10, p.X, p.Y + 10);
        }
    }
}
