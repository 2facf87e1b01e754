// Stand-in for GMap.NET (not available from a package registry), no map tiles.
// The GPX 1.1 schema classes (http://www.topografix.com/GPX/1/1), cut down to the track points.
using System;
using System.Xml.Serialization;

namespace GMap.NET
{
    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    [XmlRoot("gpx", Namespace = "http://www.topografix.com/GPX/1/1", IsNullable = false)]
    public class gpxType
    {
        [XmlElement("trk")]
        public trkType[] trk;
    }

    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    public class trkType
    {
        [XmlElement("trkseg")]
        public trksegType[] trkseg;
    }

    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    public class trksegType
    {
        [XmlElement("trkpt")]
        public wptType[] trkpt;
    }

    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    public class wptType
    {
        [XmlAttribute]
        public decimal lat;

        [XmlAttribute]
        public decimal lon;
    }
}
