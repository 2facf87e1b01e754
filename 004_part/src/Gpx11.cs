using System;
using System.Xml.Serialization;

namespace TcxCreator.XmlObjects.Gpx11
{
    /// <summary>
    /// The root of a GPX 1.1 file, holding its tracks.
    /// </summary>
    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    [XmlRoot("gpx", Namespace = "http://www.topografix.com/GPX/1/1", IsNullable = false)]
    public partial class gpxType
    {
        [XmlElement("trk")]
        public trkType[] trk;
    }

    /// <summary>
    /// A GPX 1.1 track, made of segments.
    /// </summary>
    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    public partial class trkType
    {
        [XmlElement("trkseg")]
        public trksegType[] trkseg;
    }

    /// <summary>
    /// A GPX 1.1 track segment, made of points.
    /// </summary>
    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    public partial class trksegType
    {
        [XmlElement("trkpt")]
        public wptType[] trkpt;
    }

    /// <summary>
    /// A GPX 1.1 track point.
    /// </summary>
    [XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
    public partial class wptType
    {
        public DateTime time;

        [XmlAttribute]
        public decimal lat;

        [XmlAttribute]
        public decimal lon;
    }
}
