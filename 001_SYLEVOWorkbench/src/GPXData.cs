/*
 * Reads GPX track points from an XML file into an ordered list of GPX_Line records. For each point
 * it derives the distance and speed to the next point, the running total distance and a video
 * frame number, and it can write the list back out as GPX text. A GPX_ListView serves as the
 * editing surface: exportGPXData2ListView fills its rows from the list, and the list-view
 * constructors rebuild the list from those rows, so both sides rely on the same column titles and
 * on number text in the current culture. Each point's time is held as an offset from recordTime,
 * the time of the first point read. Optional HRMData can replace altitude and time when
 * rebuilding, or add extension values when writing, matched to points by scaled distance or by
 * absolute time.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
    /// <summary>
    /// One track point: position, elevation and time offset as read, plus the values derived from
    /// its neighbours and the flags mirrored from the list view rows.
    /// </summary>
    public class GPX_Line
    {
        public double lat;
        public double lon;
        public double ele;
        /// <summary>
        /// Offset of this point from GPX_Data.recordTime; the first point read with a time has
        /// zero.
        /// </summary>
        public TimeSpan timespan;

        /// <summary>
        /// Distance to the next point as computed by SYLEVO_WB_Tools.getDist; 0 on the last point.
        /// </summary>
        public double distance;
        /// <summary>
        /// Sum of the step distances of all earlier points, so the first point has 0 and the last
        /// point's totDist plus distance is the track length.
        /// </summary>
        public double totDist;
        /// <summary>
        /// Step distance divided by the seconds to the next point; zero values are filled with the
        /// previous point's speed after reading.
        /// </summary>
        public double speed;
        /// <summary>
        /// Time offset in seconds times the frame rate, e.g. 12.5 s at 25 frames per second gives
        /// frame 312.5; fractions are kept.
        /// </summary>
        public double frame;

        /// <summary>
        /// Set from the list view rows by copyExportMark2GPXData and importGPXDataFromListView.
        /// </summary>
        public bool isKey;
        public bool Export2SYLEVO;
        public bool Export2PGMF;


        /// <summary>
        /// Starts with zero values and cleared flags; timespan keeps its struct default of zero.
        /// </summary>
        public GPX_Line()
        {
            lat = 0;
            lon = 0;
            ele = 0;
            distance = 0;
            speed = 0;
            frame = 0;

            isKey = false;
            Export2SYLEVO = false;
            Export2PGMF = false;
        }

        /// <summary>
        /// Takes over the listed fields of another point, so the new point can then be changed on
        /// its own.
        /// </summary>
        public GPX_Line(GPX_Line gpxLineToCopy)
        {
            lat = gpxLineToCopy.lat;
            lon = gpxLineToCopy.lon;
            ele = gpxLineToCopy.ele;
            timespan = gpxLineToCopy.timespan;
            distance = gpxLineToCopy.distance;
            speed = gpxLineToCopy.speed;
            frame = gpxLineToCopy.frame;
            isKey = gpxLineToCopy.isKey;
            Export2SYLEVO = gpxLineToCopy.Export2SYLEVO;
            Export2PGMF = gpxLineToCopy.Export2PGMF;
        }

        /// <summary>
        /// Parses a GPX time text by fixed character positions: year at 0, month at 5, day at 8,
        /// hour at 11, minute at 14, second at 17. Milliseconds are read from positions 20 to 22
        /// only when position 19 holds a dot. A trailing Z or an offset such as +01:00 is not read,
        /// so the result is the clock time as written. For "2009-02-09T15:09:26.250Z" this gives
        /// 15:09:26.250; without the dot the milliseconds are 0.
        /// </summary>
        public static DateTime getDateTime(String _time)
        {
            try
            {
                // sometimes the time string is: "2009-02-09T15:09:26Z" or "2009-02-09T15:09:26+01:00"!
                String strMillisec = "000";
                // The length test keeps Substring(20, 3) inside the text.
                if (_time.Length>=23 && _time[19] == '.')
                {
                    strMillisec = _time.Substring(20, 3);
                    if (String.IsNullOrEmpty(strMillisec))
                    {
                        strMillisec = "000";
                    }
                    else
                    { 
                        // A block whose lower and upper case differ contains letters, so it is
                        // replaced by zero milliseconds instead of reaching int.Parse.
                        if (strMillisec != strMillisec.ToLower() || strMillisec != strMillisec.ToUpper())
                        {
                            strMillisec = "000";
                        }
                    }
                    
                }
                // A value out of range, such as month 13, makes the DateTime constructor throw,
                // which also ends in the exception below.
                DateTime _return = new DateTime(
                    int.Parse(_time.Substring(0, 4)),       // year
                    int.Parse(_time.Substring(5, 2)),       // month
                    int.Parse(_time.Substring(8, 2)),       // day
                    int.Parse(_time.Substring(11, 2)),      // hour
                    int.Parse(_time.Substring(14, 2)),      // minute
                    int.Parse(_time.Substring(17, 2)),      // second
                    int.Parse(strMillisec)                  // millisecond
                    );
                return _return;
            }
            catch
            {
                // Every parse or range failure becomes this one general exception; Read_gpx
                // catches it, shows it and cancels the whole file.
                throw new Exception("Cannot convert gpxTimeString to Date or Time!");
            }
        }

        public void setTimeSpan (TimeSpan diff)
        {
            this.timespan = diff;
        }
    }


    /// <summary>
    /// Ordered track of GPX_Line points, together with the start time their offsets refer to and
    /// the name of the file they came from.
    /// </summary>
    public class GPX_Data
    {
        /// <summary>
        /// Set true while exportGPXData2ListView refills the list view, and reset when it finishes
        /// without an exception.
        /// </summary>
        public bool createGPXListViewInProgress = false;
        /// <summary>
        /// Cleared by a completed Read_gpx and set by importGPXDataFromListView.
        /// </summary>
        public bool changed = false;
        public String gpxFileName;
        /// <summary>
        /// Absolute time of the first point; each point's timespan is added to it on export and for
        /// time-based HRM lookup.
        /// </summary>
        private DateTime recordTime = new DateTime();
        /// <summary>
        /// Holds GPX_Line objects; every access casts the element back.
        /// </summary>
        private ArrayList GPXData = new ArrayList();

        public GPX_Data()
        {
        }

        /// <summary>
        /// Read_gpx reports problems in a message box and returns 0, so a malformed but existing
        /// file also surfaces here as a FileNotFoundException.
        /// </summary>
        public GPX_Data (String FileName, float FrameRate)
        {
            if (0 >= Read_gpx(FileName, FrameRate))
                throw new FileNotFoundException("Cannot read a gpx-File: " + FileName, new Exception("Cannot read a gpx-File"));
        }

        /// <summary>
        /// Same as above, with 25 frames per second for the frame numbers.
        /// </summary>
        public GPX_Data (String FileName)
        {
            if (0 >= Read_gpx(FileName, 25.0))
                throw new FileNotFoundException("Cannot read a gpx-File: " + FileName, new Exception("Cannot read a gpx-File"));
        }

        /// <summary>
        /// Rebuilds the points from the list view rows, then takes the file name and start time
        /// from the source data, because the rows hold only offsets. With a null source, recordTime
        /// keeps its default value.
        /// </summary>
        public GPX_Data (GPX_ListView my_listView, GPX_Data srcGpxData)
        {
            if (0 >= importGPXDataFromListView(my_listView))
                throw new Exception("Cannot read a GPX_ListView");

            if (srcGpxData != null)
            {
                this.gpxFileName = srcGpxData.gpxFileName;
                this.recordTime = srcGpxData.recordTime;
            }
        }

        /// <summary>
        /// Rebuilds from the list view like the constructor above, then overwrites per-point values
        /// from the HRM data if it is given. In distance mode each point is matched to the HRM
        /// sample at its scaled total distance and may take altitude and time from it; speeds and
        /// frames are then recomputed and the method returns. Otherwise each point is matched by
        /// absolute time and only altitude can be replaced.
        /// </summary>
        public GPX_Data(GPX_ListView my_listView, GPX_Data srcGpxData, HRMData srcHrmData)
        {
            if (0 >= importGPXDataFromListView(my_listView))
                throw new Exception("Cannot read a GPX_ListView");

            if (srcGpxData != null)
            {
                this.gpxFileName = srcGpxData.gpxFileName;
                this.recordTime = srcGpxData.recordTime;
            }

            if (srcHrmData != null)
            {
                HRMData.ExtendedHRData lastData = null;
                if (srcHrmData.DistanceSynchro)
                {
                    if (srcHrmData.ImportDateFromHRM)
                    {
                        this.recordTime = srcHrmData.getRecordTime();
                    }

                    // The ratio of the two track lengths maps a GPX distance onto the HRM scale:
                    // with 10,000 m from HRM and 9,800 m from GPX the factor is about 1.0204, so a
                    // point at 4,900 m looks up the sample at 5,000 m.
                    double totHRMDist = srcHrmData.getTotalDistance();
                    double totGPXDist = srcGpxData.getTotalDist();
                    double srcDestFactor = totHRMDist/totGPXDist;

                    for (int Index = 0; Index < this.GPXData.Count; Index++)
                    {
                        GPX_Line currGPXLine = (GPX_Line)GPXData[Index];
                        HRMData.ExtendedHRData currData = srcHrmData.getHRMData4Distance(currGPXLine.totDist * srcDestFactor);
                        // A failed lookup reuses the last sample found, so a gap takes the
                        // previous values.
                        if (currData == null) currData = lastData; else lastData = currData;

                        if (srcHrmData.ImportAltitude) currGPXLine.ele = currData.Alitude;
                        // The new offset is the sample time minus the HRM start time, so the point
                        // times now follow the HRM record.
                        if (srcHrmData.ImportDateFromHRM) currGPXLine.setTimeSpan(SYLEVO_WB_Tools.SubTimeSpan(currData.currTime, srcHrmData.getStartTime()));
                    }

                    // Speed and frame depend on time, so they are recomputed only when the times
                    // were replaced; the frame rate is the one exportGPXData2ListView stored on
                    // the list view.
                    if (srcHrmData.ImportDateFromHRM)
                    {
                        for (int GPX_Index = 0; GPX_Index < GPXData.Count; GPX_Index++)
                        {
                            GPX_Line currGPXLine = (GPX_Line)this.GPXData[GPX_Index];
                            currGPXLine.speed = (GPX_Index < this.GPXData.Count - 1) ? this.getSpeed(currGPXLine, (GPX_Line)this.GPXData[GPX_Index + 1]) : 0;
                            currGPXLine.frame = this.getFrame(currGPXLine, my_listView.fpsGPXVideo);
                        }

                        // if speed equals zero than take speed of the last point before.
                        double lastSpeed = 0.1;
                        // Zero speeds, including the last point's, take the speed before them; a
                        // leading zero becomes 0.1.
                        for (int Index = 0; Index < GPXData.Count; Index++)
                        {
                            GPX_Line currGPXLine = (GPX_Line)GPXData[Index];
                            if (currGPXLine.speed <= 0.0) currGPXLine.speed = lastSpeed;
                            lastSpeed = currGPXLine.speed;
                        }
                    }

                    // Ending here keeps the time-based matching below for the case where
                    // DistanceSynchro is false.
                    return;
                }

                for (int Index = 0; Index < GPXData.Count; Index++)
                {
                    GPX_Line currGPXLine = (GPX_Line)GPXData[Index];
                    // Looks up the HRM sample at this point's absolute time, start time plus
                    // offset.
                    HRMData.ExtendedHRData currData = srcHrmData.getHRMData4Time(this.recordTime + this[Index].timespan);
                    if (currData == null) currData = lastData; else lastData = currData;

                    if (srcHrmData.ImportAltitude)
                        currGPXLine.ele = currData.Alitude;
                }
            }
        }

        /// <summary>
        /// Indexer over the point list; an index outside 0..Count-1 throws from the ArrayList.
        /// </summary>
        public GPX_Line this[int i]
        {
            get { return (GPX_Line)GPXData[i]; }
            set { GPXData[i] = value; }
        }

        public int Count
        {
            get { return this.GPXData.Count; }
        }

        /// <summary>
        /// Parses the file with a forward-only reader. A trkpt start tag opens a new point and
        /// reads its lat and lon attributes, ele and time text inside it fill the point, and the
        /// trkpt end tag appends it. Afterwards, points sharing a time with their predecessor are
        /// dropped, and distance, total distance, speed and frame are derived. Returns the number
        /// of points in the list, or 0 after showing a message box on any failure. Points are
        /// appended to the list without clearing it first.
        /// </summary>
        public int Read_gpx(String _FileName, double FramePerSec)
        {
            int pointsRead = 0;
            XmlTextReader reader = new XmlTextReader(_FileName);
            // With no resolver, outside resources such as DTDs are not fetched while parsing.
            reader.XmlResolver = null;
            try
            {      
                if (_FileName == null) return 0;

                DateTime previousTime = new System.DateTime();
                // The point being filled; it is non-null only between a trkpt start tag and its
                // end tag.
                GPX_Line gpxLine = null;

                // parse the file line by line
                while (reader.Read())
                {
                    // allways use decimal "." not decimal ","
                    CultureInfo culture = new System.Globalization.CultureInfo("en-GB", false);

                    // process only begin tags
                    if (reader.IsEmptyElement == false)
                    {
                        // Self-closing elements never reach this switch, so a trkpt written as an
                        // empty element adds no point.
                        switch (reader.Name)
                        {
                            case ("trkpt"):
                                if (reader.NodeType != XmlNodeType.EndElement)
                                {
                                    // create new GPX-line
                                    if (gpxLine != null)
                                    {
                                        // A start tag while a point is still open means trkpt
                                        // elements are nested or left unclosed.
                                        throw new Exception("GPX-file corrupt");
                                    }
                                    gpxLine = new GPX_Line();
                                    // Counts started points; the first one sets recordTime below.
                                    pointsRead += 1;
                                    // read attributes
                                    while (reader.MoveToNextAttribute())
                                    {
                                        // Attributes other than lat and lon are ignored.
                                        switch (reader.Name)
                                        {
                                            case ("lat"):
                                                gpxLine.lat = Double.Parse(reader.Value, culture);
                                                break;

                                            case ("lon"):
                                                gpxLine.lon = Double.Parse(reader.Value, culture);
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    GPXData.Add(gpxLine);
                                    gpxLine = null;
                                }
                                break;

                            case ("ele"):
                                // ele and time outside a track point, e.g. in metadata, are
                                // ignored because no point is open.
                                if (gpxLine != null && reader.NodeType != XmlNodeType.EndElement)
                                {
                                    // Moves into the element's content; anything but plain text,
                                    // including the end tag of an empty <ele></ele>, cancels the
                                    // read.
                                    reader.Read();
                                    if (reader.NodeType == XmlNodeType.Text)
                                    {
                                        gpxLine.ele = Double.Parse(reader.Value, culture);
                                    }
                                    else
                                    {
                                        throw new Exception("NodeType unknown");
                                    }
                                }
                                break;

                            case ("time"):
                                if (gpxLine != null && reader.NodeType != XmlNodeType.EndElement)
                                {
                                    reader.Read();
                                    if (reader.NodeType == XmlNodeType.Text)
                                    {

                                        // The first point's time becomes the start, so its offset
                                        // is zero and later offsets are measured from it.
                                        if (pointsRead == 1)
                                        {
                                            this.recordTime = GPX_Line.getDateTime(reader.Value);
                                        }

                                        gpxLine.setTimeSpan(GPX_Line.getDateTime(reader.Value) - this.recordTime);
                                        // check, if parsed time is bigger than the time of the privious line
                                        if (pointsRead > 1 && previousTime > GPX_Line.getDateTime(reader.Value))
                                        {
                                            // Only a time earlier than the previous one fails;
                                            // equal times pass here and are removed after parsing.
                                            throw new Exception("Time information corrupt");
                                        }
                                        previousTime = GPX_Line.getDateTime(reader.Value);
                                    }
                                    else
                                    {
                                        throw new Exception("NodeType unknown");
                                    }
                                }
                                break;

                            // gpxtpx:speed Garmin is not interpretet as speed anymore!!!!

                            default:
                                break;
                        }
                    }
                }
                reader.Close();

                // calculate distance, speed and time
                double totalDistance = 0.0;
                // With no points read this access throws, which lands in the catch below and
                // returns 0.
                TimeSpan lastTimeSpan = ((GPX_Line)this.GPXData[0]).timespan;
                for (int Index = 1; Index < GPXData.Count; Index++)
                {
                    GPX_Line currGPXLine = (GPX_Line)this.GPXData[Index];
                    // Compares whole offsets in seconds, fractions included; offsets 0, 1, 1, 2 s
                    // keep three points. The index is decremented so the loop revisits the slot
                    // that now holds the following point.
                    if (currGPXLine.timespan.TotalSeconds == lastTimeSpan.TotalSeconds)
                    {
                        // There are GPX_Lines with the same time information. We clear this GPX_Lines.
                        GPXData.RemoveAt(Index--);
                    }
                    lastTimeSpan = currGPXLine.timespan;
                }
                for (int Index = 0; Index < GPXData.Count; Index++)
                {
                    GPX_Line currGPXLine = (GPX_Line)this.GPXData[Index];
                    // Each point stores the distance to the next one; the last point gets 0.
                    currGPXLine.distance = (Index < this.GPXData.Count - 1) ? this.getDist(currGPXLine, (GPX_Line)this.GPXData[Index + 1]) : 0;
                    
                    // totDist is assigned before the step is added, so it holds the distance
                    // covered up to this point, without its own step.
                    currGPXLine.totDist = totalDistance;
                    totalDistance += currGPXLine.distance;
                    currGPXLine.speed = (Index < this.GPXData.Count - 1) ? this.getSpeed(currGPXLine, (GPX_Line)this.GPXData[Index + 1]) : 0;
                    // The frame follows from the offset alone, so the first point is always frame
                    // 0.
                    currGPXLine.frame = this.getFrame(currGPXLine, FramePerSec);
                }

                // if speed equals zero than take speed of the last point before.
                double lastSpeed = 0.1;
                for (int Index = 0; Index < GPXData.Count; Index++)
                {
                    GPX_Line currGPXLine = (GPX_Line)GPXData[Index];
                    if (currGPXLine.speed <= 0.0) currGPXLine.speed = lastSpeed;
                    lastSpeed = currGPXLine.speed;
                }

                // File name and unchanged state are set only after a complete read.
                this.gpxFileName = _FileName;
                this.changed = false;
            }
            catch (Exception e)
            {
                // The reader is closed here too, because the Close above is skipped when an
                // exception occurs.
                reader.Close();
                String strExceptionText = e.Message;
                // Count - 1 is the index of the last point appended before the failure, or -1 if
                // none was.
                strExceptionText = "Read of GPS-Point [" + (this.GPXData.Count - 1).ToString() + "] failure: \"" + strExceptionText + "\". \nFile parsing canceled!";

                MessageBox.Show(strExceptionText, "GPX-Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Returning 0 signals failure to callers; points appended before the error stay in
                // the list.
                return 0;
            }
            return GPXData.Count;
        }

        /// <summary>
        /// Builds the GPX 1.1 document text in memory: a gpx root holding trk with a single trkseg,
        /// and one trkpt per point with lon, lat, ele and time. When HRM data is given with heart
        /// rate, power, cadence or air pressure import enabled, each point also gets an extensions
        /// block from the matching HRM sample. The sample is found by scaled distance or by
        /// absolute time, as in the constructor. Numbers use en-GB formatting, so the decimal
        /// separator is a point.
        /// </summary>
        public String createXMLString(HRMData impHRM = null)
        {
            // create the returning gpx-file content
            StringWriter gpxContent = new StringWriter();
            XmlTextWriter gpxTextWriter = new XmlTextWriter(gpxContent);
            CultureInfo culture = new System.Globalization.CultureInfo("en-GB", false);

            bool exportExtensions = (impHRM != null) && 
                                    (impHRM.ImportHR || impHRM.ImportPower || impHRM.ImportCadence || impHRM.ImportAirPressure);

            gpxTextWriter.WriteWhitespace("\n");
            gpxTextWriter.WriteStartElement("gpx");
            gpxTextWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            gpxTextWriter.WriteAttributeString("version", "1.1");
            gpxTextWriter.WriteAttributeString("xmlns", "http://www.topografix.com/GPX/1/1");
            gpxTextWriter.WriteAttributeString("creator", "SYLEVO-Workbench");
            gpxTextWriter.WriteAttributeString("xsi:schemaLocation", "http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd");
            gpxTextWriter.WriteAttributeString("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");

            // The extension namespace prefixes are declared on the root only when extension
            // elements will be written.
            if (exportExtensions)
            {
                gpxTextWriter.WriteAttributeString("xmlns:gpxtpx", "http://www.garmin.com/xmlschemas/TrackPointExtension/v1");
                gpxTextWriter.WriteAttributeString("xmlns:gpxx", "http://www.garmin.com/xmlschemas/GpxExtensions/v3");
            }

            gpxTextWriter.WriteWhitespace("\n");
            gpxTextWriter.WriteStartElement("trk");
            gpxTextWriter.WriteWhitespace("\n");
            gpxTextWriter.WriteStartElement("trkseg");
            gpxTextWriter.WriteWhitespace("\n");

            HRMData.ExtendedHRData lastData = null;

            // Stays 0 unless extensions are exported; only distance mode uses it.
            double srcDestFactor = 0.0;

            if (exportExtensions)
            {
                double totHRMDist = impHRM.getTotalDistance();
                double totGPXDist = this.getTotalDist();
                srcDestFactor = totHRMDist / totGPXDist;
            }


            for (int GPXIndex = 0; GPXIndex < this.Count; GPXIndex++)
            {

                // Absolute time is rebuilt from the start time and the offset and written with a
                // +00:00 suffix, e.g. start 2009-02-09 15:09:26 plus 5.25 s gives
                // "2009-02-09T15:09:31.250+00:00".
                DateTime dt = this.recordTime + this[GPXIndex].timespan;
                String time2export =
                    dt.Year.ToString("0000") + "-" +
                    dt.Month.ToString("00") + "-" +
                    dt.Day.ToString("00") + "T" +
                    dt.Hour.ToString("00") + ":" +
                    dt.Minute.ToString("00") + ":" +
                    dt.Second.ToString("00") + "." +
                    dt.Millisecond.ToString("000") + "+00:00";

                gpxTextWriter.WriteStartElement("trkpt");                                                                   // start "trkpt"
                gpxTextWriter.WriteAttributeString("lon", this[GPXIndex].lon.ToString(culture));                            // write attribut lon
                gpxTextWriter.WriteAttributeString("lat", this[GPXIndex].lat.ToString(culture));                            // write attribute lat
                gpxTextWriter.WriteWhitespace("\n");
                gpxTextWriter.WriteElementString("ele", this[GPXIndex].ele.ToString(culture));                              // write element >ele<
                gpxTextWriter.WriteWhitespace("\n");
                gpxTextWriter.WriteElementString("time", time2export);                                                      // write element >time<
                gpxTextWriter.WriteWhitespace("\n");


                if (exportExtensions)
                {
                    HRMData.ExtendedHRData currData = null;
                    if (impHRM.DistanceSynchro)
                    {
                        currData = impHRM.getHRMData4Distance(this[GPXIndex].totDist * srcDestFactor);
                    }
                    else
                    {
                        currData = impHRM.getHRMData4Time(dt);
                    }
                    
                    // A failed lookup reuses the previous sample.
                    if (currData == null) currData = lastData; else lastData = currData;

                    gpxTextWriter.WriteStartElement("extensions");                                                      // start "extensions"
                    gpxTextWriter.WriteWhitespace("\n");
                    gpxTextWriter.WriteStartElement("gpxtpx:TrackPointExtension");                                      // start "gpxtpx:TrackPointExtension"
                    gpxTextWriter.WriteWhitespace("\n");

                    // Heart rate is written whenever extensions are exported; the other values
                    // depend on their import flags.
                    gpxTextWriter.WriteElementString("gpxtpx:hr", currData.HR.ToString());                              // write element v1:hr
                    gpxTextWriter.WriteWhitespace("\n");

                    if (impHRM.ImportDateFromHRM)
                    {
                        // Speed is written only when the HRM time import flag is set, as the
                        // sample value times 3.6.
                        gpxTextWriter.WriteElementString("gpxtpx:speed", (currData.Speed * 3.6).ToString(culture));                    // write element v1:speed
                        gpxTextWriter.WriteWhitespace("\n");
                    }
                    
                    if (impHRM.ImportCadence)
                    {
                        gpxTextWriter.WriteElementString("gpxtpx:cad", currData.Cadence.ToString());                        // write element v1:cad
                        gpxTextWriter.WriteWhitespace("\n");
                    }

                    if (impHRM.ImportAirPressure)
                    {
                        gpxTextWriter.WriteElementString("gpxtpx:Airpressure", currData.AirPresure.ToString(culture));                        // write element v1:Airpressure
                        gpxTextWriter.WriteWhitespace("\n");
                    }

                    if (impHRM.ImportPower)
                    {
                        gpxTextWriter.WriteElementString("gpxtpx:power", currData.Power.ToString(culture));                        // write element v1:power
                        gpxTextWriter.WriteWhitespace("\n");
                    }

                    gpxTextWriter.WriteEndElement();                                                                            // end "gpxtpx:TrackPointExtension"
                    gpxTextWriter.WriteWhitespace("\n");
                    gpxTextWriter.WriteEndElement();                                                                            // end "extensions"
                }



                gpxTextWriter.WriteWhitespace("\n");
                gpxTextWriter.WriteEndElement();                                                                            // end "trkpt"

            }
            gpxTextWriter.WriteWhitespace("\n");
            // The three end calls close trkseg, trk and gpx in that order.
            gpxTextWriter.WriteEndElement();
            gpxTextWriter.WriteEndElement();
            gpxTextWriter.WriteEndElement();

            gpxTextWriter.Close();
            gpxContent.Close();
            // No start-document call was made, so the XML declaration is prepended as text; it
            // names UTF-8, the encoding that save writes with.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + gpxContent.ToString() ;
        }

        /// <summary>
        /// Writes the createXMLString output to the file, replacing any existing content; a null
        /// name does nothing. StreamWriter with Encoding.UTF8 also writes a byte order mark before
        /// the declaration.
        /// </summary>
        public void save(String _FileName, HRMData impHRM = null)
        {
            if (_FileName == null) return;

            using (FileStream exportGPXfs = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
            using (StreamWriter exportGPXsw = new StreamWriter(exportGPXfs, Encoding.UTF8))
            {
                exportGPXsw.Write(this.createXMLString(impHRM));
            }
        }

        /// <summary>
        /// Replaces all list view rows with one row per point: number, an empty second cell, lat,
        /// lon, ele, slope to the next point, speed, frame, step distance, running distance, time
        /// step to the next point and time offset. Key points get the key colouring; the others
        /// alternate row colours. The given frame rate is stored on the list view, where the HRM
        /// constructor later reads it, but the frame values are not recomputed here.
        /// </summary>
        public void exportGPXData2ListView(GPX_ListView my_listView, double framePerSec = 25.0)
        {
            try
            {
                this.createGPXListViewInProgress = true;
                my_listView.Items.Clear();

                double avgSlope = 0.0;
                double totalDist = 0.0;
                for (int GPXIndex = 0; GPXIndex < GPXData.Count; GPXIndex++)
                {
                    GPX_Line currGPXLine = (GPX_Line)GPXData[GPXIndex];
                    ListViewItem newLVItem = new ListViewItem((GPXIndex + 1).ToString(), 0);
                    newLVItem.SubItems.Add("");
                    // Numbers are formatted with the current culture, and
                    // importGPXDataFromListView parses them with it too, so the round trip holds
                    // while the culture stays the same.
                    newLVItem.SubItems.Add(currGPXLine.lat.ToString("#00.000000####"));
                    newLVItem.SubItems.Add(currGPXLine.lon.ToString("#00.000000####"));
                    newLVItem.SubItems.Add(currGPXLine.ele.ToString("###0.000000####"));

                    if (GPXIndex < GPXData.Count - 1)
                    {
                        // Slope uses this point's step distance and the next point's elevation;
                        // the last row repeats the previous slope, or 0 for a single-point track.
                        avgSlope = SYLEVO_WB_Tools.getSlope(currGPXLine.ele, ((GPX_Line)GPXData[GPXIndex + 1]).ele, ((GPX_Line)GPXData[GPXIndex]).distance);
                        // A slope above 100 shows a warning, but the row is still added.
                        if (avgSlope > 100.0) MessageBox.Show("Slope calculation failure! GPX-Point No. " + GPXIndex.ToString());
                        newLVItem.SubItems.Add(avgSlope.ToString("0.00000##"));
                    }
                    else
                    { 
                        newLVItem.SubItems.Add(avgSlope.ToString("0.00000##"));
                    }
                    newLVItem.SubItems.Add(currGPXLine.speed.ToString("0.000000###"));
                    newLVItem.SubItems.Add(currGPXLine.frame.ToString("0.00000##"));
                    newLVItem.SubItems.Add(currGPXLine.distance.ToString("0.00000###"));
                    // The running distance is written before this step is added, matching totDist.
                    newLVItem.SubItems.Add(totalDist.ToString("0.00000###"));               // dist total
                    totalDist += currGPXLine.distance;
                    TimeSpan timeSpanStep;
                    // The last row has no next point, so its time step is shown as zero.
                    if (GPXIndex == GPXData.Count - 1)
                    {
                        newLVItem.SubItems.Add(SYLEVO_WB_Tools.ConvertTimeSpan2String(new TimeSpan (0, 0, 0, 0, 0)));
                    }
                    else
                    {
                        timeSpanStep = SYLEVO_WB_Tools.SubTimeSpan(((GPX_Line)GPXData[GPXIndex + 1]).timespan, currGPXLine.timespan);
                        newLVItem.SubItems.Add(SYLEVO_WB_Tools.ConvertTimeSpan2String(timeSpanStep)); // time span step
                    }
                    newLVItem.SubItems.Add(SYLEVO_WB_Tools.ConvertTimeSpan2String(currGPXLine.timespan)); // time span total

                    my_listView.Items.Add(newLVItem);

                    // Colours are set after Add, so Item.Index is valid for the alternating
                    // scheme.
                    if (currGPXLine.isKey)
                        my_listView.setItemType2Key (newLVItem, true);
                    else
                        my_listView.SetItemColorsOdd(newLVItem);

                }
                my_listView.fpsGPXVideo = framePerSec;

                this.createGPXListViewInProgress = false;
            }
            catch (Exception e)
            {
                // An error ends the fill with a message; rows added so far stay in the view.
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Copies key and export flags from each row to the point at the same index. The row count
        /// must equal the point count; otherwise it throws before changing anything.
        /// </summary>
        public void copyExportMark2GPXData(GPX_ListView my_listView)
        {
            if (my_listView.Items.Count != GPXData.Count)
                throw new Exception("GPXData.Count corrupt!");

            for (int gpxIndex = 0; gpxIndex < my_listView.Items.Count; gpxIndex++)
            {
                ListViewItem my_Item = my_listView.Items[gpxIndex];

                ((GPX_Line)GPXData[gpxIndex]).isKey = my_listView.isKeyItem(my_Item);
                ((GPX_Line)GPXData[gpxIndex]).Export2SYLEVO = my_listView.isExportSYLEVOItem(my_Item);
                ((GPX_Line)GPXData[gpxIndex]).Export2PGMF = my_listView.isExportPGMFItem(my_Item);
            }
        }

        /// <summary>
        /// Rebuilds the point list from the rows by column title, recomputing totDist as a running
        /// sum of the step distances. Values are parsed with the current culture, matching how
        /// exportGPXData2ListView wrote them. A missing column gives null from getItemValue, and
        /// Double.Parse then throws. Returns the row count and marks the data changed.
        /// </summary>
        private Int32 importGPXDataFromListView(GPX_ListView my_listView)
        {
            this.GPXData.Clear();                               // clear GPXData

            double totalDist = 0.0;
            for (int Index = 0; Index < my_listView.Items.Count; Index++)
            {
                ListViewItem lviVItem = my_listView.Items[Index];
                GPX_Line newGPXLine = new GPX_Line();
                newGPXLine.lat = Double.Parse(my_listView.getItemValue(lviVItem, "lat"));
                newGPXLine.lon = Double.Parse(my_listView.getItemValue(lviVItem, "lon"));

                newGPXLine.distance = Double.Parse(my_listView.getItemValue(lviVItem, "dist step"));
                newGPXLine.totDist = totalDist;
                totalDist += Double.Parse(my_listView.getItemValue(lviVItem, "dist step"));

                newGPXLine.ele = Double.Parse(my_listView.getItemValue(lviVItem, "ele"));
                newGPXLine.speed = Double.Parse(my_listView.getItemValue(lviVItem, "speed"));
                newGPXLine.timespan = SYLEVO_WB_Tools.ConvertStringToTimeSpan(my_listView.getItemValue(lviVItem, "time span total"));
                newGPXLine.frame = Double.Parse(my_listView.getItemValue(lviVItem, "frame"));

                newGPXLine.isKey = my_listView.isKeyItem(lviVItem);
                newGPXLine.Export2SYLEVO = my_listView.isExportSYLEVOItem(lviVItem);
                newGPXLine.Export2PGMF = my_listView.isExportPGMFItem(lviVItem);

                this.GPXData.Add(newGPXLine);
            }

            this.changed = true;

            return GPXData.Count;
        }


        /// <summary>
        /// Distance to the next point divided by the absolute seconds between them, e.g. a distance
        /// of 50 over 10 s gives 5. Equal times give 0, which the reading code later replaces.
        /// </summary>
        private double getSpeed(GPX_Line currLine, GPX_Line nextLine)
        {
            if (nextLine == null) return 0.0;

            double secDifference = Math.Abs(getSecDiff(currLine, nextLine));
            if (secDifference != 0)
            {
                double dist = getDist(currLine, nextLine);
                double secs = getSecDiff(currLine, nextLine);

                double _return = dist / secs;
                if (Double.IsInfinity(_return)) throw new Exception("speed calculation corrupt!");
                return _return;
            }
            else 
                return 0.0;
        }

        /// <summary>
        /// Passes longitude before latitude for each point to SYLEVO_WB_Tools.getDist.
        /// </summary>
        private double getDist(GPX_Line currLine, GPX_Line nextLine)
        {
            if (currLine == null || nextLine == null) return 0.0;
            return SYLEVO_WB_Tools.getDist(currLine.lon, currLine.lat, nextLine.lon, nextLine.lat);
        }

        /// <summary>
        /// The absolute value makes the result independent of the order of the two points.
        /// </summary>
        private double getSecDiff(GPX_Line currLine, GPX_Line nextLine)
        {
            if (nextLine == null) return 0.0;
            return Math.Abs(SYLEVO_WB_Tools.SubTimeSpan(currLine.timespan, nextLine.timespan).TotalSeconds);
        }

        /// <summary>
        /// Offset seconds times frame rate; a null point gives frame 0.
        /// </summary>
        private double getFrame(GPX_Line currLine, double framePerSec)
        {
            if (currLine == null) return 0.0;
            return currLine.timespan.TotalSeconds * framePerSec;
        }

        /// <summary>
        /// Track length is the last point's running total plus its own step, which is 0 after
        /// Read_gpx. An empty list throws.
        /// </summary>
        public double getTotalDist()
        {
            GPX_Line lastOne = (GPX_Line)this.GPXData[GPXData.Count - 1];
            return lastOne.totDist + lastOne.distance;
        }
    }
}
