/*
 * Reads track points one at a time from a TCX or GPX file. OpenTrack reads the whole file through
 * a schema-validating reader, then opens a plain reader on the same path and moves it to the first
 * Trackpoint or trkpt. ReadTrack copies the current point into the shared _point and advances to
 * the next one. Results are 1 while a point is waiting, 0 when none is, and negative on errors, so
 * callers read Track after every ReadTrack, including one returning 0.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;
using test;

internal sealed class GpsTrackReader
{
    private XmlReader _xmlTCXReader;
    private XmlReader _xmlGPXReader ;
    /// <summary>
    /// Filled field by field by the read methods: SecondValue gets latitude, FirstValue longitude,
    /// ThirdValue altitude, FourthValue distance for TCX or 0 for GPX, and Label the time text;
    /// -9999 marks missing values.
    /// </summary>
    private PointRecord _point;
    private string _strFilePath;
    public ExportSettings Settings;

    public GpsTrackReader()
    {
        Settings = new ExportSettings();
    }

    public string FilePath()
    {
        return _strFilePath;
    }

    public void FilePath(string value)
    {
        _strFilePath = value;
    }

    public long ValidateTcx(string XmlTCXFilePath)
    {
        try
        {
            _strFilePath = XmlTCXFilePath;

            StreamReader tcxSchemaFile = new StreamReader(Settings.SchemaFolder + Settings.TcxSchemaFile);
            XmlSchema tcxSchema = new XmlSchema();
            tcxSchema = XmlSchema.Read(tcxSchemaFile,  new ValidationEventHandler(rXML_ValidationEventHandler));

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(tcxSchema);
            _xmlTCXReader = System.Xml.XmlReader.Create(_strFilePath, settings);

            // Reading to the end is what runs the validation. The validated reader is then closed
            // and replaced by a plain one positioned at the document start.
            while (_xmlTCXReader.Read()) { }
            if (_xmlTCXReader != null)
                _xmlTCXReader.Close();

            _xmlTCXReader = System.Xml.XmlReader.Create(_strFilePath);
        }
        catch (XmlException ex)
        {
            // Only XmlException reaches this handler; ValidateGpx also catches every other
            // exception and reports it.
            MessageBox.Show(ex.Message + " File: " + Environment.NewLine + _strFilePath, "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            return -1;
        }

        if (!_xmlTCXReader.ReadToFollowing("Trackpoint"))
        {
            return 0;
        }

        return 1;
    }

    public long CloseTcx()
    {
        if (_xmlTCXReader != null)
            _xmlTCXReader.Close();

        return 0;
    }

    public long ValidateGpx(string XmlGPXFilePath)
    {
        try
        {
            _strFilePath = XmlGPXFilePath;

            StreamReader gpxSchemaFile = new StreamReader(Settings.SchemaFolder + Settings.GpxSchemaFile);
            XmlSchema gpxSchema = new XmlSchema();
            gpxSchema = XmlSchema.Read(gpxSchemaFile, new ValidationEventHandler(rXML_ValidationEventHandler));

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(gpxSchema);
            _xmlGPXReader = System.Xml.XmlReader.Create(_strFilePath, settings);

            while (_xmlGPXReader.Read()) { }
            if (_xmlGPXReader != null)
                _xmlGPXReader.Close();

            _xmlGPXReader = System.Xml.XmlReader.Create(_strFilePath);
        }
        catch (XmlException ex)
        {
            MessageBox.Show(ex.Message + " File: " + Environment.NewLine + _strFilePath, "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            return -1;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error on open verification : " + ex.Message);

            return -1;
        }

        if (!_xmlGPXReader.ReadToFollowing("trkpt"))
        {
            return 0;
        }

        return 1;
    }

    public long CloseGpx()
    {
        if (_xmlGPXReader != null)
            _xmlGPXReader.Close();

        return 0;
    }

    /// <summary>
    /// An unknown format returns 0 without opening anything; CloseTrack and ReadTrack behave the
    /// same way.
    /// </summary>
    public long OpenTrack(GPSFORMAT format, string xmlFilePath)
    {
        long result = 0;

        switch (format)
        {
            case GPSFORMAT.eTCX :
                result = ValidateTcx(xmlFilePath);
                break;

            case GPSFORMAT.eGPX :
                result = ValidateGpx(xmlFilePath);
                break;

            default:
                break;
        }
        return result;
    }

    public long CloseTrack(GPSFORMAT format)
    {
        long result = 0;

        switch (format)
        {
            case GPSFORMAT.eTCX :
                result = CloseTcx();
                break;

            case GPSFORMAT.eGPX:
                result = CloseGpx();
                break;

            default:
                break;
        }

        return result;
    }

    public long ReadTcxTrack()
    {
        try
        {
            // The subtree reader stops at the end tag of the current Trackpoint, so a missing
            // element is not taken from a later point.
            XmlReader sReader = _xmlTCXReader.ReadSubtree();

            if (!sReader.ReadToFollowing("Time"))
            {
                _point.FirstValue = -9999;
                _point.SecondValue = -9999;
                return -2;
            }

            _point.Label = sReader.ReadElementString();

            // A TCX Position holds LatitudeDegrees before LongitudeDegrees.
            if (!sReader.ReadToFollowing("LatitudeDegrees"))
            {
                _point.FirstValue = -9999;
                _point.SecondValue = -9999;
            }
            else
            {
                _point.SecondValue = sReader.ReadElementContentAsDouble();

                // After ReadElementContentAsDouble the reader sits on the next node. An empty Name
                // means whitespace, so it skips ahead to LongitudeDegrees; otherwise it is taken
                // to be on that element already.
                if (sReader.Name == "")
                    sReader.ReadToFollowing("LongitudeDegrees");

                _point.FirstValue = sReader.ReadElementContentAsDouble();
            }

            // A missing altitude overwrites all four values with -9999, including a position
            // already read above.
            if (!sReader.ReadToFollowing("AltitudeMeters"))
            {
                _point.FirstValue = -9999;
                _point.SecondValue = -9999;
                _point.ThirdValue = -9999;
                _point.FourthValue = -9999;
            }
            else
            {
                _point.ThirdValue = sReader.ReadElementContentAsDouble();

                if (sReader.Name == "")
                    sReader.ReadToFollowing("DistanceMeters");

                _point.FourthValue = sReader.ReadElementContentAsDouble();
            }
        }
        catch (System.InvalidOperationException)
        {
            MessageBox.Show("Error on DOM read : " + Environment.NewLine + "Circular reference might have been detected");
            return -5;
        }
        catch (XmlException ex)
        {
            MessageBox.Show("Error on XML read at line number : {0}", ex.LineNumber.ToString());
            return -6;
        }

        // Moves the main reader past the point just read to the next Trackpoint; a 0 here still
        // means a point was stored.
        if (!_xmlTCXReader.ReadToFollowing("Trackpoint"))
        {
            return 0;
        }

        return 1;
    }

    public long ReadGpxTrack()
    {
        try
        {
            XmlReader sReader = _xmlGPXReader;

            // A dedicated '.' separator makes lat and lon parse the same way under any current
            // culture.
            System.Globalization.NumberFormatInfo usDecimalFormat = new System.Globalization.NumberFormatInfo();
            usDecimalFormat.NumberDecimalSeparator = ".";

            _point.SecondValue = Convert.ToDouble(Convert.ToDecimal(sReader.GetAttribute("lat"), usDecimalFormat));
            _point.FirstValue = Convert.ToDouble(Convert.ToDecimal(sReader.GetAttribute("lon"), usDecimalFormat));

            // This search runs on the main reader, not on a subtree. A -3 or -4 return leaves the
            // latitude and longitude already stored.
            if (!sReader.ReadToFollowing("ele"))
            {
                return -3;
            }
            _point.ThirdValue = sReader.ReadElementContentAsDouble();

            if (!sReader.ReadToFollowing("time"))
            {
                return -4;
            }
            _point.Label = sReader.ReadElementContentAsString();

            _point.FourthValue = 0;
        }
        catch (System.InvalidOperationException)
        {
            MessageBox.Show("Error on DOM read : " + Environment.NewLine + "Circular reference might have been detected");
            return -5;
        }
        catch (XmlException ex)
        {
            MessageBox.Show("Error on XML read at line number : {0}", ex.LineNumber.ToString());
            return -6;
        }


        if (!_xmlGPXReader.ReadToFollowing("trkpt"))
        {
            return 0;
        }

        return 1;
    }

    public long ReadTrack(GPSFORMAT format)
    {
        long result = 0;

        switch (format)
        {
            case GPSFORMAT.eTCX:
                result = ReadTcxTrack();
                break;

            case GPSFORMAT.eGPX:
                result = ReadGpxTrack();
                break;

            default:
                break;
        }

        return result;
    }

    /// <summary>
    /// Returns the point from the most recent ReadTrack, whichever format it came from.
    /// </summary>
    public PointRecord Track()
    {
        return _point;
    }

    /// <summary>
    /// Passed to XmlSchema.Read so that errors while parsing a schema come here instead of being
    /// thrown; the empty body drops them.
    /// </summary>
    private void rXML_ValidationEventHandler(object sender, System.EventArgs e)
    {
    }

}
