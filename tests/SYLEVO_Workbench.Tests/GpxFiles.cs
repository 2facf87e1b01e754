using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SYLEVO_Workbench.Tests
{
    /// <summary>
    /// Input files for the tests, built in a temp folder: GPX tracks, a Polar-style HRM file and a
    /// minimal AVI (headers only, no frames).
    /// </summary>
    internal static class GpxFiles
    {
        internal class Point
        {
            public double Lat, Lon, Ele, Seconds;
        }

        public static readonly DateTime Start = new DateTime(2020, 6, 1, 10, 0, 0);

        /// <summary>A new empty folder under the temp path.</summary>
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gpxtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A ride of n points 3 s apart, each about 13 m north and 2.3 m east of the one before
        /// (4.4 m/s); the altitude rises 0.4 m a step from 400 m, after the middle it falls 0.3 m.
        /// The step into point slowStep is only 2.3 m (0.8 m/s: a delete candidate).
        /// </summary>
        public static List<Point> Ride(int n = 30, int slowStep = -1)
        {
            List<Point> points = new List<Point>();
            double lat = 47.0, ele = 400.0;
            for (int i = 0; i < n; i++)
            {
                if (i > 0)
                {
                    lat += (i == slowStep) ? 0.000005 : 0.000117;
                    ele += (i <= n / 2) ? 0.4 : -0.3;
                }
                points.Add(new Point { Lat = lat, Lon = 8.0 + 0.00003 * i, Ele = Math.Round(ele, 1), Seconds = 3 * i });
            }
            return points;
        }

        public static string Gpx(IEnumerable<Point> points)
        {
            StringBuilder s = new StringBuilder();
            s.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">\n<trk><trkseg>\n");
            foreach (Point p in points)
                s.Append(string.Format(CultureInfo.InvariantCulture, "<trkpt lat=\"{0:0.0000000}\" lon=\"{1:0.0000000}\"><ele>{2:0.0}</ele><time>{3:yyyy-MM-ddTHH:mm:ss}Z</time></trkpt>\n",
                    p.Lat, p.Lon, p.Ele, Start.AddSeconds(p.Seconds)));
            s.Append("</trkseg></trk></gpx>\n");
            return s.ToString();
        }

        /// <summary>
        /// A Polar HRM file (Version 106, speed, cadence and altitude columns), one sample every
        /// interval seconds from 10:00:00: heart rate 120 + i, speed 15.5..16.7 km/h, altitude 410 + i.
        /// </summary>
        public static string Hrm(int samples = 30, int interval = 3)
        {
            StringBuilder s = new StringBuilder();
            s.Append("[Params]\r\nVersion=106\r\nMonitor=12\r\nSMode=111000000\r\nDate=20200601\r\nStartTime=10:00:00.0\r\n");
            s.Append("Length=00:01:30.0\r\nInterval=" + interval + "\r\nMaxHR=180\r\nRestHR=60\r\n\r\n[Note]\r\nride\r\n\r\n[HRData]\r\n");
            for (int i = 0; i < samples; i++)
                s.Append((120 + i) + "\t" + (155 + (i % 5) * 3) + "\t" + (80 + i % 7) + "\t" + (410 + i) + "\r\n");
            return s.ToString();
        }

        /// <summary>An AVI file's headers (RIFF AVI, hdrl with avih, one MJPG video stream) and an empty movi list.</summary>
        public static byte[] Avi(int frames, int fps = 25, int width = 160, int height = 120)
        {
            byte[] avih = Ints(1000000 / fps, 0, 0, 0x10, frames, 0, 1, 0, width, height, 0, 0, 0, 0);
            byte[] strh = Concat(Ascii("vidsMJPG"), Ints(0, 0, 0, 1, fps, 0, frames, 0, -1, 0, 0, 0));
            byte[] strf = Concat(Ints(40, width, height), new byte[] { 1, 0, 24, 0 }, Ascii("MJPG"), Ints(width * height * 3, 0, 0, 0, 0));
            byte[] body = Concat(Ascii("AVI "),
                Chunk("LIST", Concat(Ascii("hdrl"), Chunk("avih", avih), Chunk("LIST", Concat(Ascii("strl"), Chunk("strh", strh), Chunk("strf", strf))))),
                Chunk("LIST", Ascii("movi")));
            return Chunk("RIFF", body);
        }

        public static string Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static byte[] Chunk(string id, byte[] data)
        {
            return Concat(Ascii(id), BitConverter.GetBytes(data.Length), data, new byte[data.Length % 2]);
        }

        private static byte[] Ints(params int[] values)
        {
            List<byte> bytes = new List<byte>();
            foreach (int v in values) bytes.AddRange(BitConverter.GetBytes(v));
            return bytes.ToArray();
        }

        private static byte[] Ascii(string s)
        {
            return Encoding.ASCII.GetBytes(s);
        }

        private static byte[] Concat(params byte[][] parts)
        {
            List<byte> bytes = new List<byte>();
            foreach (byte[] p in parts) bytes.AddRange(p);
            return bytes.ToArray();
        }
    }
}
