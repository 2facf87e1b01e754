// Stand-in for GMap.NET (not available from a package registry), no map tiles.
// The core types: a point, the mouse wheel modes and the manager that reads GPX 1.1 text.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            this.lat = lat;
            this.lng = lng;
        }

        internal double Lat
        {
            get { return lat; }
        }

        internal double Lng
        {
            get { return lng; }
        }

        private double lat;
        private double lng;
    }

    public enum MouseWheelZoomType
    {
        MousePositionAndCenter,
        ViewCenter
    }

    /// <summary>
    /// The map manager, one for all controls.
    /// </summary>
    public class GMaps
    {
        private GMaps()
        {
        }

        /// <summary>
        /// Reads GPX 1.1 text; null when the root element is not a GPX 1.1 'gpx'. Text that is no
        /// XML at all throws an XmlException.
        /// </summary>
        public gpxType DeserializeGPX(string objectXml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(gpxType));
            using (XmlReader reader = XmlReader.Create(new StringReader(objectXml)))
            {
                if (!serializer.CanDeserialize(reader))
                    return null;
                return (gpxType)serializer.Deserialize(reader);
            }
        }

        internal static readonly GMaps Instance = new GMaps();
    }
}
