// Stand-in for GMap.NET (not available from a package registry), no map tiles.
// The rounded text box the control draws in its corner (the place of the tiles' copyright line).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GMap.NET.WindowsForms.ToolTips
{
    internal class GMapRoundedToolTip
    {
        /// <summary>
        /// The box's bottom left corner is at p.
        /// </summary>
        internal void OnRender(Graphics g, Point p, string text, Font font)
        {
            SizeF size = g.MeasureString(text, font);
            RectangleF box = new RectangleF(p.X, p.Y - size.Height - 4, size.Width + 8, size.Height + 4);
            using (GraphicsPath path = new GraphicsPath())
            {
                float r = 6;
                path.AddArc(box.Left, box.Top, r, r, 180, 90);
                path.AddArc(box.Right - r, box.Top, r, r, 270, 90);
                path.AddArc(box.Right - r, box.Bottom - r, r, r, 0, 90);
                path.AddArc(box.Left, box.Bottom - r, r, r, 90, 90);
                path.CloseFigure();
                using (Brush back = new SolidBrush(Color.FromArgb(200, Color.White)))
                    g.FillPath(back, path);
                g.DrawPath(Pens.Gray, path);
            }
            g.DrawString(text, font, Brushes.Black, box.Left + 4, box.Top + 2);
        }
    }
}
