using System;
using System.Xml.Serialization;

namespace TcxCreator.XmlObjects.Gpx10
{
    /// <summary>
    /// The root of a GPX 1.0 file, holding its tracks.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.topografix.com/GPX/1/0")]
    [XmlRoot(Namespace = "http://www.topografix.com/GPX/1/0", IsNullable = false)]
    public partial class gpx
    {
        [XmlElement("trk")]
        public gpxTrk[] trk;
    }

    /// <summary>
    /// A GPX 1.0 track; its segment is read as one flat array of points.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.topografix.com/GPX/1/0")]
    public partial class gpxTrk
    {
        [XmlArrayItem("trkpt", IsNullable = false)]
        public gpxTrkTrksegTrkpt[] trkseg;
    }

    /// <summary>
    /// A GPX 1.0 track point.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.topografix.com/GPX/1/0")]
    public partial class gpxTrkTrksegTrkpt
    {
        public DateTime time;

        [XmlAttribute]
        public decimal lat;

        [XmlAttribute]
        public decimal lon;
    }
}
