/*
 * Holds the contents of a .sylevo training-video file in memory: a header, block descriptors, and
 * arrays of video info, frame-to-distance mapping rows, info boxes and course segments. Data comes
 * in by reading the binary file, where readSYLEVOData fills each array according to its block's
 * fingerprint. It can also come from an EPM XML import, or be built as a mapping from GPX points.
 * It goes out through saveSYLEVOData plus a CmdList.txt side file for info-box texts, or through
 * an EPM XML export. Editing runs through lazily built DataTables: column changes raise a shared
 * changed flag, and AcceptChanges copies the mapping and info-box tables back into the arrays,
 * which saveSYLEVOData and the EPM export call first. Distances and frames are converted by
 * walking the mapping rows and summing frame span times distance per frame, and addSYLEVOData
 * appends a second program shifted by the first one's length, which needs ownPGMFData set
 * beforehand.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;


namespace SYLEVO_Workbench
{
    public class SYLEVO_Data
    {
        /// <summary>
        /// Read first from the stream; its BlockCount sizes myInfoBlock and bounds the block loops
        /// in readSYLEVOData, saveSYLEVOData and addSYLEVOData. The two imports build it by hand
        /// with four blocks.
        /// </summary>
        public Header_Block myHeaderBlock;
        /// <summary>
        /// One descriptor per block in file order; the fingerprint decides which record array the
        /// block fills, and RecordCount how many records follow. The imports and addSYLEVOData
        /// instead use set slots: 0 video, 1 mapping, 2 info boxes, 3 course segments.
        /// </summary>
        public Info_Block[] myInfoBlock;
        /// <summary>
        /// The getters below read only element 0 and saving writes only one record, while the
        /// setters write to every element.
        /// </summary>
        public Video_Info[] myVideoInfo;
        /// <summary>
        /// Rows of the frame-to-distance table: from a row's FrameNummber up to the next row's
        /// frame, each frame covers DistancePerFrame. Distance holds the row's own length once
        /// setRowDistances has run.
        /// </summary>
        public Frame_Distance_Mapping[] myFDMapping;
        /// <summary>
        /// Info boxes are placed by frame; their Text and Hide come from the CmdList text lines
        /// rather than from the binary blocks.
        /// </summary>
        public InfoBox[] myInfoBox;
        /// <summary>
        /// Course segments with Start and End; the widest End minus Start span seen while reading
        /// becomes SYLEVOTotalTimeDist.
        /// </summary>
        public Course_Information[] myCourseInformation;
        /// <summary>
        /// Set by readSYLEVOFile and saveData; readSYLEVOData on its own leaves it unchanged.
        /// </summary>
        public string SYLEVOFileName;
        /// <summary>
        /// Raised by the column-change handlers and by _SmoothSpeed; AcceptChanges copies table
        /// edits back only while it is set.
        /// </summary>
        private bool _mySYLEVODataTableChanged;
        public bool SYLEVODataChanged
        {
            get { return _mySYLEVODataTableChanged; }
        }
        /// <summary>
        /// Passed together with VideoPath2Save to setVideoName2Save for each saved video record.
        /// </summary>
        public short SYLEVOAviPath;
        public String VideoPath2Save;  

        public String VideoFileName
        {
            get
            {
                // Null when no video block has been read or imported; otherwise the first record's
                // name.
                if (myVideoInfo == null) return (null);
                return myVideoInfo[0].VideoFileName;
            }
            set
            {
                // Needs myVideoInfo to exist, as foreach over a null array throws.
                foreach (Video_Info myVI in myVideoInfo)
                    myVI.VideoFileName = value;
            }
        }

        public float FrameRate
        {
            get
            {
                // Unlike VideoFileName there is no null check, so reading it before any video info
                // exists throws.
                return myVideoInfo[0].FrameRate;
            }
            set
            {
                foreach (Video_Info myVI in myVideoInfo)
                    myVI.FrameRate = value;
            }
        }
        /// <summary>
        /// 0 marks a time-based program, which addSYLEVOData requires; importGPXFile sets 1.
        /// setRowDistances reads this value, so in the two-argument constructor it still holds its
        /// earlier value (1 on a new object) during reading, because ownPGMFData is assigned
        /// afterwards.
        /// </summary>
        public int PGMFTimeDist = 1;

        private PGMF_Data _ownPGMFData;
        /// <summary>
        /// Setting the program copies its time/distance mode and total length into fields used by
        /// addSYLEVOData.
        /// </summary>
        public PGMF_Data ownPGMFData
        {
            get { return (_ownPGMFData); }
            // Assigning null throws when myGeneralInformation is read, after the backing field has
            // already been set.
            set
            {
                _ownPGMFData = value;
                // get some parameters directly
                PGMFTimeDist = _ownPGMFData.myGeneralInformation[0].TimeDist;              // Program is based on Time or distance (Odometer)
                PGMFTotalTimeDist = (float)_ownPGMFData.myGeneralInformation[0].TotalTimeDist;    // total Program time if TimeBased
            }

        }
        /// <summary>
        /// Length of the own program; addSYLEVOData uses it to shift added segment times and,
        /// multiplied by the frame rate, to shift added frames.
        /// </summary>
        public float PGMFTotalTimeDist;      
        /// <summary>
        /// readSYLEVOData and importEPMFile only raise it with Math.Max from its current value, so
        /// a second read on the same object keeps an earlier larger span; importGPXFile sets it to
        /// 0.
        /// </summary>
        public double SYLEVOTotalTimeDist;  // total video length calculated

        /// <summary>
        /// The new name is stored before writing, so SYLEVOFileName changes even if the write then
        /// fails.
        /// </summary>
        public void saveData(String newSYLEVOFileName)
        {
            SYLEVOFileName = newSYLEVOFileName;
            saveSYLEVOFile(SYLEVOFileName);
        }
        /// <summary>
        /// Builds the EPM XML text in memory in this order: name, random id, empty fileId, video
        /// path, frame rate, constant header values, mappings, segments, an empty marks element,
        /// informations and, when GPX data is given, positions. Information distances are derived
        /// from the current mapping array, so table edits must already be accepted, as
        /// exportSYLEVOData2EPM does.
        /// </summary>
        private String createEPM_XMLString(GPX_Data _myGPXData, String SYLEVOName)
        {
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
            CultureInfo def = new CultureInfo("en-GB", false);

            // Elements are separated by explicit CRLF whitespace writes instead of writer
            // indentation.
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteStartElement("roadmovie");
            xmlTextWriter.WriteWhitespace("\r\n");
            // The id is 10 random bytes, each written as hex without zero padding, so its length
            // varies between 10 and 20 characters; bytes 0x0A and 0xFF, for example, give "aff".
            Random rnd = new Random();
            byte[] b = new byte[10];
            rnd.NextBytes(b);
            string _fileID = "";
            foreach (byte b1 in b)
            {
                _fileID += b1.ToString("x");
            }
            xmlTextWriter.WriteElementString("name", SYLEVOName);
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteElementString("id", _fileID);
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteElementString("fileId", "");
            xmlTextWriter.WriteWhitespace("\r\n");
            // Only the first video record's name is exported.
            xmlTextWriter.WriteElementString("video-file-path",VideoFileName);
            xmlTextWriter.WriteWhitespace("\r\n");
            // The en-GB culture makes the decimal separator a point; a rate of 25 is written as
            // "25.00".
            xmlTextWriter.WriteElementString("framerate", FrameRate.ToString("#0.00", CultureInfo.CreateSpecificCulture("en-GB")));
            xmlTextWriter.WriteWhitespace("\r\n");
            // From here to clipmapper the values are constants, written the same for every export
            // and not taken from the loaded data.
            xmlTextWriter.WriteElementString("start-frame", "0");
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteElementString("end-frame", "118400");
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteElementString("width", "1600");
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteElementString("height", "640");
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteElementString("clipmapper", "SpeedEp");
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteStartElement("mappings");
            xmlTextWriter.WriteWhitespace("\r\n");

            int j;
            // Each row gives its frame and dpf with seven decimals. Distance is not written;
            // importEPMFile recomputes row lengths from frames and dpf through setRowDistances.
            for (j = 0; j < myFDMapping.Length;j++ )
            {
                xmlTextWriter.WriteStartElement("mapping");
                xmlTextWriter.WriteAttributeString("frame", myFDMapping[j].FrameNummber.ToString());
                xmlTextWriter.WriteAttributeString("dpf", myFDMapping[j].DistancePerFrame.ToString("#0.0000000", CultureInfo.CreateSpecificCulture("en-GB")));
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteWhitespace("\r\n");
            }
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteWhitespace("\r\n");


            xmlTextWriter.WriteStartElement("segments");
            xmlTextWriter.WriteWhitespace("\r\n");
            for (j = 0; j < myCourseInformation.Length; j++)
            {
                xmlTextWriter.WriteStartElement("segment");
                xmlTextWriter.WriteAttributeString("name", myCourseInformation[j].CourseSegmantName.ToString());
                // Start and End are cast to int, dropping fractions: 1234.9 is written as 1234.
                xmlTextWriter.WriteAttributeString("start", ((int)myCourseInformation[j].Start).ToString());
                xmlTextWriter.WriteAttributeString("end", ((int)myCourseInformation[j].End).ToString());
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteWhitespace("\r\n");
            }
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteWhitespace("\r\n");
            // The marks element is always written empty.
            xmlTextWriter.WriteStartElement("marks");
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteWhitespace("\r\n");
            xmlTextWriter.WriteStartElement("informations");
            xmlTextWriter.WriteWhitespace("\r\n");

            
            for (j = 0; j < myInfoBox.Length; j++)
            {
                xmlTextWriter.WriteStartElement("information");
                // The box's frame becomes a distance along the mapping, truncated to whole units.
                // importEPMFile turns it back into a frame with getFrameForDistance, so the frame
                // can shift by rounding.
                double pos = getTotalDistanceForFrame(myFDMapping, (uint)myInfoBox[j].Frame);
                xmlTextWriter.WriteAttributeString("distance", ((int)pos).ToString());
                xmlTextWriter.WriteAttributeString("text", myInfoBox[j].Text);

                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteWhitespace("\r\n");
            }
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteWhitespace("\r\n");

            if (_myGPXData != null)
            {
                xmlTextWriter.WriteStartElement("positions");
                xmlTextWriter.WriteWhitespace("\r\n");

                // Each position carries the running distance before its own point's distance is
                // added: point distances 0, 12 and 8 are written as 0, 0 and 12.
                double distance = 0;
                for (j = 0; j < _myGPXData.Count; j++)
                {
                    xmlTextWriter.WriteStartElement("position");
                    xmlTextWriter.WriteAttributeString("distance", ((int)distance).ToString());
                    distance += _myGPXData[j].distance;
                    // Coordinates and elevation use seven decimals with a point separator.
                    xmlTextWriter.WriteAttributeString("lat", _myGPXData[j].lat.ToString("#0.0000000", CultureInfo.CreateSpecificCulture("en-GB")));
                    xmlTextWriter.WriteAttributeString("lon", _myGPXData[j].lon.ToString("#0.0000000", CultureInfo.CreateSpecificCulture("en-GB")));
                    xmlTextWriter.WriteAttributeString("height", _myGPXData[j].ele.ToString("#0.0000000", CultureInfo.CreateSpecificCulture("en-GB")));
                    xmlTextWriter.WriteEndElement();
                    xmlTextWriter.WriteWhitespace("\r\n");
                }
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteWhitespace("\r\n");
            }
            xmlTextWriter.WriteEndElement();
            // The XmlTextWriter writes no XML declaration here, so one is prepended. UTF-8 matches
            // the encoding of the StreamWriter in exportSYLEVOData2EPM.
            string xmlString = stringWriter.ToString();
            xmlTextWriter.Close();
            stringWriter.Close();
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + stringWriter.ToString();
        }
        /// <summary>
        /// Copies table edits into the arrays with AcceptChanges, creates or truncates the target
        /// file, and writes the XML as UTF-8, using the file name without extension as the route
        /// name.
        /// </summary>
        public void exportSYLEVOData2EPM(String newEPMFileName, GPX_Data _myGPXData)
        {
            FileStream fs = null;
            AcceptChanges();
            fs = new FileStream(newEPMFileName, FileMode.Create, FileAccess.Write);
            StreamWriter s=new StreamWriter(fs, Encoding.UTF8);
            if (String.IsNullOrEmpty(newEPMFileName)) throw new Exception("File name undefined!");
            // The route name is the file name without its extension. Example: C:\rides\alp.xml
            // gives "alp". A name containing further dots keeps all but the last extension.
            string[] p = newEPMFileName.Split(new char[] { '\\', '.' });
            // Split gives at least two parts only when the name holds a backslash or a dot, so a
            // bare name such as "alp" is rejected here.
            if (p.Length < 2) throw new Exception("File name corrupt!");
            s.Write(createEPM_XMLString(_myGPXData, Path.GetFileNameWithoutExtension(newEPMFileName)));
            s.Close();
            fs.Close();
        }



        /// <summary>
        /// Leaves every array null; importEPMFile or importGPXFile fill them afterwards.
        /// </summary>
        public SYLEVO_Data() { }

        /// <summary>
        /// Reads the binary blocks from the stream's current position, but sets no SYLEVOFileName
        /// and reads no info-box texts.
        /// </summary>
        public SYLEVO_Data(System.IO.FileStream fs) { readSYLEVOData(fs); }

        /// <summary>
        /// Reads the file, with info-box texts taken from the rest of the stream, then attaches the
        /// optional program.
        /// </summary>
        public SYLEVO_Data(String newSYLEVOFileName, PGMF_Data newOwnPGMFData = null)
        {
            readSYLEVOFile(newSYLEVOFileName);
            if (newOwnPGMFData != null) ownPGMFData = newOwnPGMFData;
        }
        public void AcceptChanges()
        {
            // Without a flagged change the arrays are taken as current. The flag is not cleared
            // here, so later calls copy again.
            if (_mySYLEVODataTableChanged)
            {
                // Each call rebuilds its array from the rows of the matching table, replacing the
                // old record objects.
                myFDMapping_AcceptChanges();
                myIBData_AcceptChanges();
                myCIData_AcceptChanges();
            }
        }

        /// <summary>
        /// Opens the file read-only, parses the binary blocks and, if any info boxes exist, reads
        /// their texts from the same stream after the binary data.
        /// </summary>
        public void readSYLEVOFile(String SYLEVOFileName)
        {
            if (SYLEVOFileName == null)
                throw new Exception("SYLEVOFileName unknown!");

            System.IO.FileStream fs = null;
            fs = new FileStream(SYLEVOFileName, FileMode.Open, FileAccess.Read);
            try
            {
                readSYLEVOData(fs);
                this.SYLEVOFileName = SYLEVOFileName;
                // myInfoBox must have been read from an info-box block, or this check throws.
                if (myInfoBox.Length > 0)
                {
                    insertText2InfoBoxData(fs);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stream is closed on success and on failure alike.
                fs.Close();
            }
        }
        public void readSYLEVOData(System.IO.FileStream fs)
        {
            BinaryReader br = new BinaryReader(fs, Encoding.GetEncoding(28591));   // Latin-1: a name's chars are its bytes

            // The header comes first and must carry the file fingerprint; after it come BlockCount
            // blocks, each a descriptor followed by its records.
            myHeaderBlock = new Header_Block(br);
            if (!myHeaderBlock.isSYLEVOBlock()) throw new Exception("SYLEVO Header_Block corrupt!");

            // Blocks may come in any order; a fingerprint that appears twice replaces the earlier
            // array.
            myInfoBlock = new Info_Block[myHeaderBlock.BlockCount];

            for (int lp = 0; lp < myHeaderBlock.BlockCount; lp++)
            {
                myInfoBlock[lp] = new Info_Block(br);

                // A fingerprint not handled below aborts the read with an exception, and arrays
                // filled so far stay in place.
                switch ((FINGER_PRINT)myInfoBlock[lp].BlockFingerprint)
                {
                    case FINGER_PRINT.SYLEVO_VIDEO_INFO:
                        //VI
                        myVideoInfo = new Video_Info[myInfoBlock[lp].RecordCount];
                        for (short i = 0; i < myInfoBlock[lp].RecordCount; i++)
                        {
                            myVideoInfo[i] = new Video_Info(br);
                        }
                        break;
                    case FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING:
                        // FDM
                        myFDMapping = new Frame_Distance_Mapping[myInfoBlock[lp].RecordCount];
                        for (short i = 0; i < myInfoBlock[lp].RecordCount; i++)
                        {
                            myFDMapping[i] = new Frame_Distance_Mapping(br);
                        }
                        break;
                    case FINGER_PRINT.SYLEVO_INFOBOX_INFO:
                        // IB
                        myInfoBox = new InfoBox[myInfoBlock[lp].RecordCount];
                        for (short i = 0; i < myInfoBlock[lp].RecordCount; i++)
                        {
                            myInfoBox[i] = new InfoBox(br);
                        }
                        break;
                    case FINGER_PRINT.SYLEVO_COURSE_INFO:
                        // CS
                        myCourseInformation = new Course_Information[myInfoBlock[lp].RecordCount];
                        for (short i = 0; i < myInfoBlock[lp].RecordCount; i++)
                        {
                            myCourseInformation[i] = new Course_Information(br);
                            // The longest segment span, not the sum of spans, becomes the total:
                            // segments 0 to 1000 and 200 to 800 give 1000.
                            SYLEVOTotalTimeDist = Math.Max(SYLEVOTotalTimeDist, myCourseInformation[i].End-myCourseInformation[i].Start);
                        }
                        break;
                    default:
                        throw new Exception("unknown FINGER_PRINT");
                }
            }
            // Needs a mapping block to have been read. It also uses SYLEVOTotalTimeDist, so it
            // runs after all blocks.
            setRowDistances();
        }

        /// <summary>
        /// Gives each mapping row its own length, as the .sylevo reader and the EPM import need it.
        /// </summary>
        private void setRowDistances()
        {
            // nt sums the lengths of all rows but the last. With a single row the loop is skipped
            // and that row takes the whole total.
            double nt=0;
            for (int i = 0; i < myFDMapping.Length-1; i++)
            {
                // Example: a row at frame 0 with dpf 0.5, followed by one at frame 100, gets
                // length 50.
                myFDMapping[i].Distance = myFDMapping[i].DistancePerFrame * (myFDMapping[i + 1].FrameNummber - myFDMapping[i].FrameNummber);
                nt += myFDMapping[i].Distance;
            }
            // The last row has no following frame, so it takes what is left of the total: a total
            // of 1000 with earlier rows summing to 950 gives 50.
            myFDMapping[myFDMapping.Length-1].Distance = SYLEVOTotalTimeDist - nt;
            // A rest of zero or less, or PGMFTimeDist 0, sets the last row's length to 100.
            if (myFDMapping[myFDMapping.Length - 1].Distance <= 0 || this.PGMFTimeDist == 0) myFDMapping[myFDMapping.Length - 1].Distance = 100.0;
        }

        /// //////////////////// import EPM-File  /////////////////////////////////////////

        private int getCoutElementFromXML(String xmlFileName, String xmlElement)
        {
            int iTemp = 0;
            // A null file name counts as zero elements.
            if (xmlFileName == null) return 0;
            try
            {
                // Opens the file again with its own reader, independent of the caller's, so each
                // call scans the whole document.
                XmlTextReader reader = new XmlTextReader(xmlFileName);
                // With no resolver set, the reader does not fetch external resources while
                // scanning.
                reader.XmlResolver = null;
                
                while (reader.Read())
                {
                    CultureInfo def = new CultureInfo("en-GB", false);
                    // Matches the exact name anywhere in the document and counts start and empty
                    // elements but not end tags, so "mapping" does not match "mappings".
                    if (reader.Name == xmlElement && reader.NodeType != XmlNodeType.EndElement) iTemp++;
                }
                reader.Close();
                return iTemp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool importEPMFile(String epmFileName)
        {
            // Returns false for a null name, an empty mapping or segment list, or a video path or
            // frame rate element without text; parse errors throw.
            if (epmFileName == null) return false;
            // first read basic info
            int objCounter = 0;
            // The main reader walks the file once, while the record counts come from separate
            // scans by getCoutElementFromXML.
            XmlTextReader reader = new XmlTextReader(epmFileName);
            reader.XmlResolver = null;

            // The result always has four block descriptors in set slots; slots 2 and 3 get
            // defaults after the loop if the file had no such section.
            myHeaderBlock = new Header_Block();
            myHeaderBlock.FileFingerprint = (short)FINGER_PRINT.SYLEVO_FILE;
            myHeaderBlock.FileVersion = 100;
            myHeaderBlock.BlockCount = 4;
            myInfoBlock = new Info_Block[myHeaderBlock.BlockCount];

            while (reader.Read())
            {
                CultureInfo def = new CultureInfo("en-GB", false);
                // Empty elements such as <fileId/> or <informations/> are skipped entirely, so an
                // empty informations list leads to the default block.
                if (reader.IsEmptyElement) continue;
                switch (reader.Name)
                {
                    case "video-file-path":
                        // End tags carry the same name as start tags, so each case ignores them.
                        if (reader.NodeType == XmlNodeType.EndElement) continue;
                        try
                        {

                            myInfoBlock[0] = new Info_Block();
                            myInfoBlock[0].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_VIDEO_INFO;
                            myInfoBlock[0].RecordCount = 1;
                            // The RecordSize values are constants set per block kind, the same
                            // ones importGPXFile uses.
                            myInfoBlock[0].RecordSize = 534;
                            myInfoBlock[0].BlockVersion = 100;
                            myVideoInfo = new Video_Info[myInfoBlock[0].RecordCount];

                            // Steps to the element's content; anything other than a text node
                            // makes the import fail.
                            reader.Read();
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                myVideoInfo[0] = new Video_Info();
                                myVideoInfo[0].VideoFileName = reader.Value.ToString();
                            }
                            else return false;
                        }
                        catch (Exception exc)
                        {
                            throw exc;
                        }
                        break;
                    case "framerate":
                        if (reader.NodeType == XmlNodeType.EndElement) continue;
                        try
                        {
                            reader.Read();
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                // Relies on video-file-path coming earlier, the order
                                // createEPM_XMLString writes; otherwise myVideoInfo is still null
                                // here.
                                if(myVideoInfo[0]==null)myVideoInfo[0] = new Video_Info();
                                // Parsed with en-GB, so a point is the decimal separator.
                                myVideoInfo[0].FrameRate = float.Parse(reader.Value,def);
                            }
                            else return false;
                        }
                        catch (Exception exc)
                        {
                            throw exc;
                        }
                        break;

                    case "mappings":
                        {
                            if (reader.NodeType == XmlNodeType.EndElement) continue;

                            myInfoBlock[1] = new Info_Block();
                            myInfoBlock[1].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING;
                            // Counts every mapping element in the file; zero mappings end the
                            // import with false.
                            myInfoBlock[1].RecordCount = getCoutElementFromXML(epmFileName, "mapping");
                            myInfoBlock[1].RecordSize = 8;
                            myInfoBlock[1].BlockVersion = 100;
                            if (myInfoBlock[1].RecordCount == 0)
                            {
                                reader.Close();
                                return false;
                            }
                            myFDMapping = new Frame_Distance_Mapping[myInfoBlock[1].RecordCount];

                            // Reads on until </mappings>, taking each mapping's attributes in
                            // document order.
                            while (reader.Read())
                            {
                                if (reader.Name == "mapping")
                                {
                                    if (reader.NodeType == XmlNodeType.EndElement) continue;

                                    myFDMapping[objCounter] = new Frame_Distance_Mapping();
                                    while (reader.MoveToNextAttribute())
                                    {
                                        switch (reader.Name)
                                        {
                                            case "frame":
                                                // Frames must rise; a frame not above the previous
                                                // one is stored as its value plus one, so 200 after
                                                // 200 becomes 201.
                                                if(objCounter==0)
                                                    myFDMapping[objCounter].FrameNummber = uint.Parse(reader.Value,def);
                                                else
                                                {
                                                    if (myFDMapping[objCounter - 1].FrameNummber < uint.Parse(reader.Value,def))
                                                        myFDMapping[objCounter].FrameNummber = uint.Parse(reader.Value,def);
                                                        // else fix
                                                    else
                                                        myFDMapping[objCounter].FrameNummber = uint.Parse(reader.Value,def) + 1;
                                                }
                                                break;
                                            case "dpf":
                                                myFDMapping[objCounter].DistancePerFrame = float.Parse(reader.Value,def);
                                                break;
                                            case "distance":
                                                // distance holds a cumulative whole number;
                                                // long.Parse rejects fractional text such as 12.5.
                                                if(objCounter==0)
                                                    myFDMapping[objCounter].Distance = long.Parse(reader.Value,def);
                                                else
                                                {
                                                    myFDMapping[objCounter].Distance = long.Parse(reader.Value, def);
                                                    // When distances are given, the previous row's dpf
                                                    // comes from the distance gap over the frame gap:
                                                    // rows at frames 0 and 100 with distances 0 and 50
                                                    // give dpf 0.5. The current row's frame is used, so
                                                    // frame must come before distance in the element.
                                                    myFDMapping[objCounter-1].DistancePerFrame
                                                        = (float)((myFDMapping[objCounter].Distance - myFDMapping[objCounter - 1].Distance) /
                                                                (float)(myFDMapping[objCounter].FrameNummber - myFDMapping[objCounter - 1].FrameNummber));
                                                }
                                                break;
                                        }
                                    }
                                    // The counter relies on the earlier count covering every
                                    // mapping element met here.
                                    objCounter++;
                                }
                                else if (reader.Name == "mappings" && reader.NodeType == XmlNodeType.EndElement) break;
                            }
                        }
                        break;
                    case "informations":
                        // Nothing is built when the file has no information element; the block is
                        // then added after the loop.
                        if (reader.NodeType == XmlNodeType.EndElement || getCoutElementFromXML(epmFileName, "information") == 0) break;

                        myInfoBlock[2] = new Info_Block();
                        myInfoBlock[2].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_INFOBOX_INFO;
                        myInfoBlock[2].RecordCount = getCoutElementFromXML(epmFileName, "information");
                        myInfoBlock[2].RecordSize = 8;
                        myInfoBlock[2].BlockVersion = 100;
                        myInfoBox = new InfoBox[myInfoBlock[2].RecordCount];
                        objCounter = 0;

                        while (reader.Read())
                        {
                            if (reader.Name == "information")
                            {
                                if (reader.NodeType == XmlNodeType.EndElement) continue;
                                myInfoBox[objCounter] = new InfoBox();

                                while (reader.MoveToNextAttribute())
                                {
                                    switch (reader.Name)
                                    {
                                        case "distance":
                                            // The distance becomes a frame along the mappings read
                                            // so far, so informations must follow mappings in the
                                            // file; a distance past the table gives frame 0.
                                            myInfoBox[objCounter].Frame = (int)getFrameForDistance(myFDMapping, float.Parse(reader.Value,def));
                                            break;
                                        case "text":
                                            myInfoBox[objCounter].Text = reader.Value;
                                            // Cmd is set to 1 only when a text attribute is
                                            // present.
                                            myInfoBox[objCounter].Cmd = 1;
                                            break;
                                    }
                                }
                                objCounter++;
                            }
                            else if (reader.Name == "informations" && reader.NodeType == XmlNodeType.EndElement) break;
                        }
                        break;
                    case "segments":
                        if (reader.NodeType == XmlNodeType.EndElement) continue;
                        myInfoBlock[3] = new Info_Block();
                        myInfoBlock[3].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_COURSE_INFO;
                        // As with mappings, zero segments end the import with false.
                        myInfoBlock[3].RecordCount = getCoutElementFromXML(epmFileName, "segment");
                        myInfoBlock[3].RecordSize = 596;
                        myInfoBlock[3].BlockVersion = 100;
                        if (myInfoBlock[3].RecordCount == 0)
                        {
                            reader.Close();
                            return false;
                        }
                        myCourseInformation = new Course_Information[myInfoBlock[3].RecordCount];
                        objCounter = 0;

                        while (reader.Read())
                        {
                            if (reader.Name == "segment")
                            {
                                if (reader.NodeType == XmlNodeType.EndElement) continue;
                                myCourseInformation[objCounter] = new Course_Information();

                                while (reader.MoveToNextAttribute())
                                {
                                    switch (reader.Name)
                                    {
                                        case "name":
                                            myCourseInformation[objCounter].CourseSegmantName = reader.Value;
                                            // TextFile gets a single null character whenever a
                                            // name is given.
                                            myCourseInformation[objCounter].TextFile = "\0";
                                            break;
                                        case "start":
                                            myCourseInformation[objCounter].Start = float.Parse(reader.Value,def);
                                            break;
                                        case "end":
                                            myCourseInformation[objCounter].End = float.Parse(reader.Value,def);
                                            break;
                                    }
                                }
                                // Tracks the widest segment for setRowDistances, as readSYLEVOData
                                // does.
                                SYLEVOTotalTimeDist = Math.Max(SYLEVOTotalTimeDist, myCourseInformation[objCounter].End - myCourseInformation[objCounter].Start);
                                objCounter++;
                            }
                            else if (reader.Name == "segments" && reader.NodeType == XmlNodeType.EndElement) break;
                        }
                        break;
                    default:
                        break;
                }
            }
            // A file without informations still gets an empty info-box block, so saving writes
            // four blocks.
            if (myInfoBlock[2] == null)
            {
                myInfoBlock[2] = new Info_Block();
                myInfoBlock[2].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_INFOBOX_INFO;
                myInfoBlock[2].RecordCount = 0;
                myInfoBlock[2].RecordSize = 8;
                myInfoBlock[2].BlockVersion = 100;
                myInfoBox = new InfoBox[0];
            }
            // Without segments, one segment runs from 0 to the distance at the last mapping frame,
            // which is the sum of all interval lengths. This default does not raise
            // SYLEVOTotalTimeDist, so on a new object setRowDistances then gives the last row 100.
            if (myInfoBlock[3] == null)
            {
                myInfoBlock[3] = new Info_Block();
                myInfoBlock[3].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_COURSE_INFO;
                myInfoBlock[3].RecordCount = 1;
                myInfoBlock[3].RecordSize = 596;
                myInfoBlock[3].BlockVersion = 100;
                myCourseInformation = new Course_Information[1];
                myCourseInformation[0] = new Course_Information();
                myCourseInformation[0].CourseSegmantName = "Total distance";
                myCourseInformation[0].TextFile = "\0";
                myCourseInformation[0].Start = 0;
                myCourseInformation[0].End = (float)getTotalDistanceForFrame(myFDMapping, myFDMapping[myFDMapping.Length - 1].FrameNummber);
            }
            // The mappings' distances were the file's values (cumulative, or 0 with dpf); each row
            // gets its own length instead.
            setRowDistances();
            return true;
        }
        /// //////////////////// import GPX-File  /////////////////////////////////////////

        public bool importGPXFile(GPX_Data _myGPXData, float FrameRate)
        {
            // Needs GPX data and a non-zero frame rate. The mapping is built only from points
            // whose Export2SYLEVO flag is set.
            if (_myGPXData == null) throw new Exception("GPX Data corrupt!");
            if (FrameRate == 0) throw new Exception("Frame rate undefined!");
            CultureInfo def = new CultureInfo("en-GB", false);

            // first read basic info

            myHeaderBlock = new Header_Block();
            myHeaderBlock.FileFingerprint = (short)FINGER_PRINT.SYLEVO_FILE;
            myHeaderBlock.FileVersion = 100;
            myHeaderBlock.BlockCount = 4;
            myInfoBlock = new Info_Block[myHeaderBlock.BlockCount];

            // VIDEO INFO
            myInfoBlock[0] = new Info_Block();
            myInfoBlock[0].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_VIDEO_INFO;
            myInfoBlock[0].RecordCount = 1;
            myInfoBlock[0].RecordSize = 534;
            myInfoBlock[0].BlockVersion = 100;
            myVideoInfo = new Video_Info[myInfoBlock[0].RecordCount];

            myVideoInfo[0] = new Video_Info();
            // No video is attached, so the name stays empty.
            myVideoInfo[0].VideoFileName = "";
            myVideoInfo[0].FrameRate = FrameRate;

            myInfoBlock[1] = new Info_Block();

            myInfoBlock[1].RecordCount = 0;
            bool exportAll = false;
            // If no point is flagged, the second pass ORs true into every flag, so all points are
            // exported and the caller's GPX objects are changed.
            while (myInfoBlock[1].RecordCount == 0)
            {
                for (int i = 0; i < _myGPXData.Count; i++)
                {
                    _myGPXData[i].Export2SYLEVO |= exportAll;
                    if (_myGPXData[i].Export2SYLEVO) myInfoBlock[1].RecordCount++;
                }
                exportAll = (myInfoBlock[1].RecordCount == 0);
            }

            // Each exported GPX point takes two table rows, so the count is doubled (n + n - 2 + 1
            // + 1 = 2n), plus 2 when point 0 is not exported, as row 0 is always made. Example: 5
            // exported points give 10 mapping rows.
            myInfoBlock[1].RecordCount = myInfoBlock[1].RecordCount + myInfoBlock[1].RecordCount - 2 + 1 + 1 + (_myGPXData[0].Export2SYLEVO ? 0 : 2);
            myInfoBlock[1].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING;
            myInfoBlock[1].RecordSize = 8;
            myInfoBlock[1].BlockVersion = 100;
            myFDMapping = new Frame_Distance_Mapping[myInfoBlock[1].RecordCount];
            // A mapping built from GPX is distance-based.
            PGMFTimeDist = 1;

            // Row 0 stays at frame 0 whether or not point 0 is exported.
            myFDMapping[0] = new Frame_Distance_Mapping();
            // sum collects the distances of points since the last exported one, seeded with point
            // 0's distance.
            double sum = _myGPXData[0].distance;
            int j = 1;
            for (int i = 1; i < _myGPXData.Count; i++)
            {
                if (_myGPXData[i].Export2SYLEVO)
                {
                    try
                    {
                        myFDMapping[j] = new Frame_Distance_Mapping();
                        myFDMapping[j].FrameNummber = (uint)_myGPXData[i].frame;
                        // The previous row's interval runs up to and including this point's frame,
                        // so its dpf divides by the frame gap plus one and this row keeps one
                        // frame of it. Example: previous row at frame 0, point at frame 99, sum
                        // 50: dpf 50/100 = 0.5, previous Distance 49.5, this row's Distance 0.5.
                        myFDMapping[j - 1].Distance = sum;
                        myFDMapping[j - 1].DistancePerFrame = sum / (1 + myFDMapping[j].FrameNummber - myFDMapping[j - 1].FrameNummber);
                        myFDMapping[j - 1].Distance -= myFDMapping[j - 1].DistancePerFrame;
                        myFDMapping[j].Distance = myFDMapping[j - 1].DistancePerFrame;
                        myFDMapping[j].DistancePerFrame = myFDMapping[j - 1].DistancePerFrame;
                        j++;
                        // A further row starts one frame after the point; the next exported
                        // point's interval is measured from it, and sum restarts with this point's
                        // distance.
                        myFDMapping[j] = new Frame_Distance_Mapping();
                        myFDMapping[j].FrameNummber = myFDMapping[Math.Max(0,j - 1)].FrameNummber + 1;

                        sum = _myGPXData[i].distance;
                        j++;
                    }
                    catch
                    {
                        // On any exception in this step, sum still restarts from this point's
                        // distance.
                        sum = _myGPXData[i].distance;
                    }
                }
                else
                {
                    // Unexported points only add their distance to the running sum.
                    sum += _myGPXData[i].distance;
                }
            }
            // Closing row one frame after the last one, with the same dpf and a length of one
            // frame.
            myFDMapping[j] = new Frame_Distance_Mapping();
            myFDMapping[j].FrameNummber = myFDMapping[Math.Max(0,j - 1)].FrameNummber + 1;
            myFDMapping[j].DistancePerFrame = myFDMapping[j - 1].DistancePerFrame;
            myFDMapping[j].Distance = myFDMapping[j].DistancePerFrame;

            // The total is reset, and no setRowDistances runs here, so rows keep the lengths set
            // above.
            SYLEVOTotalTimeDist = 0;

            // The block array was just created, so this check and the next always pass, adding an
            // empty info-box block and one "Total distance" segment.
            if (myInfoBlock[2] == null)
            {
                myInfoBlock[2] = new Info_Block();
                myInfoBlock[2].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_INFOBOX_INFO;
                myInfoBlock[2].RecordCount = 0;
                myInfoBlock[2].RecordSize = 8;
                myInfoBlock[2].BlockVersion = 100;
                myInfoBox = new InfoBox[0];
            }
            if (myInfoBlock[3] == null)
            {
                myInfoBlock[3] = new Info_Block();
                myInfoBlock[3].BlockFingerprint = (short)FINGER_PRINT.SYLEVO_COURSE_INFO;
                myInfoBlock[3].RecordCount = 1;
                myInfoBlock[3].RecordSize = 596;
                myInfoBlock[3].BlockVersion = 100;
                myCourseInformation = new Course_Information[1];
                myCourseInformation[0] = new Course_Information();
                myCourseInformation[0].CourseSegmantName = "Total distance";
                myCourseInformation[0].TextFile = "\0";
                myCourseInformation[0].Start = 0;
                myCourseInformation[0].End = (float)getTotalDistanceForFrame(myFDMapping, myFDMapping[myFDMapping.Length - 1].FrameNummber);
            }

            return true;
        }
        public void saveSYLEVOFile(String newSYLEVOFileName)
        {

            FileStream fs = null;
            // Table edits are copied into the arrays before anything is written.
            AcceptChanges();


            try
            {
                // Creates or overwrites the binary file first; the CmdList side file follows only
                // when the first info box has text.
                fs = new FileStream(newSYLEVOFileName, FileMode.Create, FileAccess.Write);
                saveSYLEVOData(fs);
                fs.Close();
                if (myInfoBox.Length > 0 && myInfoBox[0].Text != null && myInfoBox[0].Text.Length > 0)
                {
                    // CmdList.txt goes into the saved file's directory. An existing one is copied
                    // to CmdList.txt.bak, overwriting any older backup, and then deleted.
                    string _CmdName = Path.Combine(Path.GetDirectoryName(newSYLEVOFileName), "CmdList.txt");

                    FileInfo fi = new FileInfo(_CmdName);
                    if (fi.Exists)
                    {
                        fi.CopyTo(_CmdName + ".bak", true);
                        fi.Delete();
                    }

                    fs = new FileStream(_CmdName, FileMode.Create, FileAccess.Write);
                    saveCmdListFile(fs);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // The open stream is closed before the exception is passed on.
                fs.Close();
                throw ex;
            }

        }
        public void saveSYLEVOData(System.IO.FileStream fs)
        {
            BinaryWriter br = null;
            AcceptChanges();
            br = new BinaryWriter(fs, Encoding.GetEncoding(28591));   // Latin-1: a name's chars are its bytes

            // Writes the header as it is, then each block in descriptor order. Every RecordCount
            // is refreshed from its array before the descriptor is written, so resized arrays stay
            // consistent with what follows.
            myHeaderBlock.write(br);

            for (int lp = 0; lp < myHeaderBlock.BlockCount; lp++)
            {
                switch ((FINGER_PRINT)myInfoBlock[lp].BlockFingerprint)
                {
                    case FINGER_PRINT.SYLEVO_VIDEO_INFO:
                        //VI
                        myInfoBlock[lp].RecordCount = 1;    // ignore other Aviodfiles
                        myInfoBlock[lp].write(br);
                        for (short i = 0; i < myInfoBlock[lp].RecordCount; i++)
                        {
                            // The stored path is worked out against fs.Name, the target file's own
                            // path, so it depends on where the file is saved.
                            myVideoInfo[i].setVideoName2Save(fs.Name, SYLEVOAviPath, VideoPath2Save);  // calculate correct VideoPath to Save into *.SYLEVO-File
                            myVideoInfo[i].write(br);
                        }
                        break;
                    case FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING:
                        // FDM
                        myInfoBlock[lp].RecordCount = myFDMapping.Length;
                        myInfoBlock[lp].write(br);
                        for (short i = 0; i < myFDMapping.Length; i++)
                        {
                            myFDMapping[i].write(br);
                        }
                        break;
                    case FINGER_PRINT.SYLEVO_INFOBOX_INFO:
                        // IB
                        myInfoBlock[lp].RecordCount = myInfoBox.Length;
                        myInfoBlock[lp].write(br);
                        for (short i = 0; i < myInfoBlock[lp].RecordCount; i++)
                        {
                            myInfoBox[i].write(br);
                        }
                        break;
                    case FINGER_PRINT.SYLEVO_COURSE_INFO:
                        // CS
                        myInfoBlock[lp].RecordCount = myCourseInformation.Length;
                        myInfoBlock[lp].write(br);
                        for (short i = 0; i < myInfoBlock[lp].RecordCount; i++)
                        {
                            myCourseInformation[i].write(br);
                        }
                        break;
                    default:
                        throw new Exception("unknown FINGER_PRINT!");
                }
            }
        }
        public bool addSYLEVOData(SYLEVO_Data addSYLEVOData)
        {

            // Needs ownPGMFData set with a positive total, a time-based program (TimeDist 0), and
            // the same PGMFTimeDist on the added object.
            if (this._ownPGMFData == null || PGMFTotalTimeDist <= 0)
                throw new System.ArgumentException("PGMF-Data isn't defined!");
            if (_ownPGMFData.myGeneralInformation[0].TimeDist != 0)   // is program based on distance ?
                throw new System.ArgumentException("Add function only for time based programs!");
            // Frame offset at which the added course starts: the first program's length times its
            // frame rate. Example: 600 s at 25 fps gives 15000.
            int frameOffset = (int)(PGMFTotalTimeDist * myVideoInfo[0].FrameRate);
            if (PGMFTimeDist != addSYLEVOData.PGMFTimeDist)
            {
                throw new System.ArgumentException("unequal type of program for addition!");
            }

            // Gathers the own blocks into slots 0 to 3 by fingerprint. The slots hold the same
            // descriptor objects as myInfoBlock, so count changes below also show through the old
            // array.
            Info_Block[] _myInfoBlock = new Info_Block[4];
            Video_Info[] _myVideoInfo = null;
            InfoBox[] _myInfoBox = null;
            Course_Information[] _myCourseInformation = null;
            Frame_Distance_Mapping[] _myFDMapping = null;
            for (short iLP = 0; iLP < myHeaderBlock.BlockCount; iLP++)
            {
                switch ((FINGER_PRINT)myInfoBlock[iLP].BlockFingerprint)
                {
                    case FINGER_PRINT.SYLEVO_VIDEO_INFO:
                        // V
                        _myInfoBlock[0] = myInfoBlock[iLP];
                        // Only one video record is kept; the added object's video block has no
                        // case below and is ignored.
                        _myInfoBlock[0].RecordCount = 1;    // ignore other Aviodfiles
                        _myVideoInfo = myVideoInfo;
                        break;
                    case FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING:
                        // FDM
                        _myInfoBlock[1] = myInfoBlock[iLP];
                        _myFDMapping = myFDMapping;
                        break;
                    case FINGER_PRINT.SYLEVO_INFOBOX_INFO:
                        // IB
                        _myInfoBlock[2] = myInfoBlock[iLP];
                        _myInfoBox = myInfoBox;
                        break;
                    case FINGER_PRINT.SYLEVO_COURSE_INFO:
                        // CS
                        _myInfoBlock[3] = myInfoBlock[iLP];
                        _myCourseInformation = myCourseInformation;
                        break;
                }
            }
            for (short iLP = 0; iLP < addSYLEVOData.myHeaderBlock.BlockCount; iLP++)
            {
                switch ((FINGER_PRINT)addSYLEVOData.myInfoBlock[iLP].BlockFingerprint)
                {
                    case FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING:
                        {
                            // Added rows go after the existing ones with frames shifted by
                            // frameOffset: with an offset of 15000, a row at frame 100 becomes
                            // 15100. Only frame and dpf are copied.
                            int nOC = _myInfoBlock[1].RecordCount;

                            _myInfoBlock[1].RecordCount += addSYLEVOData.myInfoBlock[iLP].RecordCount;

                            Frame_Distance_Mapping[] newFDMapping = new Frame_Distance_Mapping[_myInfoBlock[1].RecordCount];
                            for (int ILP = 0; ILP < _myFDMapping.Length; ILP++)
                                newFDMapping[ILP] = _myFDMapping[ILP];
                            _myFDMapping = newFDMapping;

                            for (int ILP = 0; ILP < addSYLEVOData.myInfoBlock[iLP].RecordCount; ILP++)
                            {
                                _myFDMapping[ILP + nOC] = new Frame_Distance_Mapping();
                                _myFDMapping[ILP + nOC].FrameNummber = (uint)(frameOffset + addSYLEVOData.myFDMapping[ILP].FrameNummber);
                                _myFDMapping[ILP + nOC].DistancePerFrame = addSYLEVOData.myFDMapping[ILP].DistancePerFrame;
                            }
                            break;
                        }
                    case FINGER_PRINT.SYLEVO_INFOBOX_INFO:
                        {
                            // Info boxes are shifted by the same frame offset; only Frame and Cmd
                            // are copied, not Text or Hide.
                            int nOC = _myInfoBlock[2].RecordCount;
                            _myInfoBlock[2].RecordCount += addSYLEVOData.myInfoBlock[iLP].RecordCount;

                            InfoBox[] newInfoBox = new InfoBox[_myInfoBlock[2].RecordCount];
                            for (int ILP = 0; ILP < _myInfoBox.Length; ILP++)
                                newInfoBox[ILP] = _myInfoBox[ILP];
                            _myInfoBox = newInfoBox;

                            for (int ILP = 0; ILP < addSYLEVOData.myInfoBlock[iLP].RecordCount; ILP++)
                            {
                                _myInfoBox[ILP + nOC] = new InfoBox();
                                _myInfoBox[ILP + nOC].Frame = (frameOffset + addSYLEVOData.myInfoBox[ILP].Frame);
                                _myInfoBox[ILP + nOC].Cmd = addSYLEVOData.myInfoBox[ILP].Cmd;
                            }
                            break;
                        }
                    case FINGER_PRINT.SYLEVO_COURSE_INFO:
                        {
                            // Added segments are shifted by PGMFTotalTimeDist in program units,
                            // not in frames.
                            int nOC = _myInfoBlock[3].RecordCount;
                            _myInfoBlock[3].RecordCount += addSYLEVOData.myInfoBlock[iLP].RecordCount;

                            Course_Information[] newCourseInformation = new Course_Information[_myInfoBlock[3].RecordCount];
                            for (int ILP = 0; ILP < _myCourseInformation.Length; ILP++)
                                newCourseInformation[ILP] = _myCourseInformation[ILP];
                            _myCourseInformation = newCourseInformation;

                            for (int ILP = 0; ILP < addSYLEVOData.myInfoBlock[iLP].RecordCount; ILP++)
                            {
                                _myCourseInformation[ILP + nOC] = new Course_Information();
                                _myCourseInformation[ILP + nOC].Start = PGMFTotalTimeDist + addSYLEVOData.myCourseInformation[ILP].Start;
                                _myCourseInformation[ILP + nOC].End = PGMFTotalTimeDist + addSYLEVOData.myCourseInformation[ILP].End;
                                _myCourseInformation[ILP + nOC].TextFile = addSYLEVOData.myCourseInformation[ILP].TextFile;
                                _myCourseInformation[ILP + nOC].CourseSegmantName = addSYLEVOData.myCourseInformation[ILP].CourseSegmantName;
                            }
                            // One more segment spans the whole added program: 600 followed by an
                            // added 300 gives 600 to 900, named "Total Program (after addition)".
                            newCourseInformation = new Course_Information[_myInfoBlock[3].RecordCount + 1];
                            for (int ILP = 0; ILP < _myCourseInformation.Length; ILP++)
                                newCourseInformation[ILP] = _myCourseInformation[ILP];
                            _myCourseInformation = newCourseInformation;

                            _myCourseInformation[_myInfoBlock[3].RecordCount] = new Course_Information();
                            _myCourseInformation[_myInfoBlock[3].RecordCount].Start = PGMFTotalTimeDist;
                            _myCourseInformation[_myInfoBlock[3].RecordCount].End = PGMFTotalTimeDist + addSYLEVOData.PGMFTotalTimeDist;
                            _myCourseInformation[_myInfoBlock[3].RecordCount].TextFile = "";
                            _myCourseInformation[_myInfoBlock[3].RecordCount].CourseSegmantName = "Total Program (after addition)";

                            _myInfoBlock[3].RecordCount += 1;
                            break;
                        }
                }
            }
            // The new arrays replace the old ones. The cached DataTables are not rebuilt here, and
            // myHeaderBlock.BlockCount is left as it was.
            myVideoInfo = _myVideoInfo;
            myFDMapping = _myFDMapping;
            myInfoBox = _myInfoBox;
            myInfoBlock = _myInfoBlock;
            myCourseInformation = _myCourseInformation;
            return true;
        }

        public uint getFrameForDistance(float Distance)
        {
            // Uses the current mapping array, not the DataTable.
            return (getFrameForDistance(myFDMapping, Distance));
        }
        /// <summary>
        /// Walks the rows, summing each interval's frame span times its first row's dpf. It returns
        /// the frame inside the interval that holds the given distance, or 0 when the distance is
        /// past the table.
        /// </summary>
        public uint getFrameForDistance(Frame_Distance_Mapping[] FDMTable, float Distance)
        {
            double _distance = 0.0;
            for (int i = 1; i < FDMTable.Length; i++)
            {
                double _span = (FDMTable[i].FrameNummber - FDMTable[i - 1].FrameNummber) * FDMTable[i - 1].DistancePerFrame;
                // Example: rows at frames 0 (dpf 0.5), 100 (dpf 1) and 200; distance 60 passes the
                // first span of 50 and lies 10 into the second, giving frame 100 + 10 = 110. The
                // last row's dpf is never used.
                if (Distance < _distance + _span) return ((uint)Math.Round(FDMTable[i - 1].FrameNummber + (Distance - _distance) / FDMTable[i - 1].DistancePerFrame));
                _distance += _span;
            }
            return (0);
        }
        /// <summary>
        /// Inverse of getFrameForDistance: sums full interval lengths up to the interval holding
        /// Frame, then adds the part inside it; a frame at or past the last row gives the sum of
        /// all intervals.
        /// </summary>
        private double getTotalDistanceForFrame(Frame_Distance_Mapping[] FDMTable, uint Frame)
        {
            double _distance = 0.0;
            for (int i = 1; i < FDMTable.Length; i++)
            {
                // With the first row at frame 0, FrameNummber - 1 wraps as uint and the int cast
                // makes it -1, so frame 0 still matches. When frames rise, a frame one below a
                // later row's start is caught by the interval before it.
                if ((int)Frame >= (int)(FDMTable[i - 1].FrameNummber - 1) && Frame < FDMTable[i].FrameNummber)
                {
                    // The distance inside the interval is frames since the interval's start times
                    // the dpf of the interval's first row.
                    int _dInterval = (int)Frame - (int)FDMTable[i - 1].FrameNummber;
                    // Example: with the rows above, frame 150 gives 50 for the first interval plus
                    // 50 × 1 = 100.
                    double _dFrag = FDMTable[i - 1].DistancePerFrame * _dInterval;
                    return (_distance + _dFrag);
                }
                _distance += (FDMTable[i].FrameNummber - FDMTable[i - 1].FrameNummber) * FDMTable[i - 1].DistancePerFrame;
            }
            return (_distance);
        }

        ///  FrameDistanceMapping - DataTable //////////////////////////////////////////////
        /// 
        private DataTable _myFDMDataTable;
        private void myFDMapping_AcceptChanges()
        {
            // Copies the edited mapping table back into myFDMapping.
            myFDMapping_AcceptChanges(_myFDMDataTable);
        }
        private void myFDMapping_AcceptChanges(DataTable aFDMDataTable)
        {
            // Commits pending row changes, then builds new mapping objects from each row in table
            // order; values pass through ToString and Parse without a culture argument.
            _myFDMDataTable.AcceptChanges();
            Frame_Distance_Mapping[] newFDMapping = new Frame_Distance_Mapping[_myFDMDataTable.Rows.Count];
            for (int i = 0; i < _myFDMDataTable.Rows.Count; i++)
            {
                newFDMapping[i] = new Frame_Distance_Mapping();
                newFDMapping[i].FrameNummber = uint.Parse(_myFDMDataTable.Rows[i]["frame"].ToString());
                newFDMapping[i].Distance = float.Parse(_myFDMDataTable.Rows[i]["distance"].ToString());
                newFDMapping[i].DistancePerFrame = float.Parse(_myFDMDataTable.Rows[i]["dpf"].ToString());
            }
            myFDMapping = newFDMapping;
        }

        /// <summary>
        /// Set while code writes derived columns, so _FDMDataTable_ColumnChanged ignores those
        /// writes instead of starting another recalculation.
        /// </summary>
        public bool FDMchangingInProgress = false;
        private void recalculateFDMTable(int lp)
        {
            FDMchangingInProgress = true;

            // The derived columns are unlocked only for the recalculation and locked again at the
            // end.
            _myFDMDataTable.Columns["time"].ReadOnly = false;
            _myFDMDataTable.Columns["speed"].ReadOnly = false;
            _myFDMDataTable.Columns["total"].ReadOnly = false;

            // Works from row lp to the second-to-last row: each row's time and speed, and the next
            // row's total, follow from its frame, dpf and the next frame.
            for (; lp < _myFDMDataTable.Rows.Count - 1; lp++)
            {
                uint frame = uint.Parse(_myFDMDataTable.Rows[lp]["frame"].ToString());
                float distance = float.Parse(_myFDMDataTable.Rows[lp]["distance"].ToString());
                float dpf = float.Parse(_myFDMDataTable.Rows[lp]["dpf"].ToString());

                float ftotal = 0;
                // The total column holds the kilometres before the row, so it is turned back into
                // metres here.
                if (lp > 0) ftotal = float.Parse(_myFDMDataTable.Rows[lp]["total"].ToString()) * 1000;
                uint nframe = uint.Parse(_myFDMDataTable.Rows[lp + 1]["frame"].ToString());

                // Time is whole seconds split into h:m:s without padding: frame 90000 at 25 fps
                // gives 3600 s, "1:0:0".
                int ts = (int)((float)frame / this.myVideoInfo[0].FrameRate);
                int s = ts % 60;
                int min = (ts / 60) % 60;
                int hour = ts / 60 / 60;
                _myFDMDataTable.Rows[lp]["time"] = hour + ":" + min + ":" + s;
                if (lp < myFDMapping.Length - 1)
                {
                    // This speed is distance per second (dpf times fps), as in _SmoothSpeed. The
                    // next row's total is this row's start plus its distance.
                    float speed = (float)((dpf * this.myVideoInfo[0].FrameRate) * 1 * 1.0);
                    _myFDMDataTable.Rows[lp]["speed"] = speed;
                    // Example: start total 0.05 km and frames 100 to 200 at dpf 1 give a next
                    // total of (50 + 100) / 1000 = 0.15.
                    ftotal = ftotal + (nframe - frame) * dpf;
                    _myFDMDataTable.Rows[lp + 1]["total"] = ftotal / 1000.0;
                }
                else
                {
                    _myFDMDataTable.Rows[lp]["speed"] = 0;
                }
            }
            // This pass covers all rows, not only those from lp, so every distance matches the
            // totals.
            lp = 0;
            for (; lp < _myFDMDataTable.Rows.Count - 1; lp++)
            {
                double ftotal = Double.Parse(_myFDMDataTable.Rows[lp]["total"].ToString());
                double nftotal = Double.Parse(_myFDMDataTable.Rows[lp + 1]["total"].ToString());
                // Each distance is recomputed as the difference of neighbouring totals, which are
                // in kilometres, turned into metres.
                _myFDMDataTable.Rows[lp]["distance"] = (nftotal - ftotal) * 1000;

            }
            _myFDMDataTable.Columns["time"].ReadOnly = true;
            _myFDMDataTable.Columns["speed"].ReadOnly = true;
            _myFDMDataTable.Columns["total"].ReadOnly = true;


            FDMchangingInProgress = false;

        }
        public void _FDMDataTable_ColumnChanged(Object sender, DataColumnChangeEventArgs e)
        {
            // Ignores the event while a recalculation or smoothing is writing the table.
            if (FDMchangingInProgress) return;
            _mySYLEVODataTableChanged = true;
            if (e != null)
            {
                // Recalculation starts two below the edited row's 1-based lp, that is at the row
                // before it, whose interval ends at the edited row's frame: an edit in the row
                // with lp 5 starts at index 3. A null event recalculates the whole table.
                recalculateFDMTable(Math.Max(0,int.Parse(e.Row["lp"].ToString()) - 2));
            }
            else
                recalculateFDMTable(0);
        }
        private DataTable makeFDMDataTable()
        {
            // Columns lp, frame, dpf and distance come first; time, speed and total are derived
            // and read-only. No change handler is attached here; setColumnChangeHandler does that.
            _myFDMDataTable = new DataTable("FDMData");

            DataColumn column = new DataColumn("lp",
                                System.Type.GetType("System.Int32"));
            // lp is the 1-based row number that _FDMDataTable_ColumnChanged uses to find where to
            // start.
            column.ReadOnly = true;
            _myFDMDataTable.Columns.Add(column);

            column = new DataColumn("frame",
                                System.Type.GetType("System.UInt32"));
            _myFDMDataTable.Columns.Add(column);

            column = new DataColumn("dpf",
                                System.Type.GetType("System.Single"));
            _myFDMDataTable.Columns.Add(column);

            column = new DataColumn("distance",
                                System.Type.GetType("System.Single"));
            _myFDMDataTable.Columns.Add(column);

            column = new DataColumn("time",
                                System.Type.GetType("System.String"));
            _myFDMDataTable.Columns.Add(column);
            column.ReadOnly = true;

            column = new DataColumn("speed",
                                System.Type.GetType("System.Single"));
            _myFDMDataTable.Columns.Add(column);
            column.ReadOnly = true;

            column = new DataColumn("total",
                                System.Type.GetType("System.Single"));
            _myFDMDataTable.Columns.Add(column);
            column.ReadOnly = true;

            // total is the running sum of earlier rows' Distance in kilometres: lengths 50 and 100
            // give totals 0, 0.05 and 0.15.
            double ftotal = 0;
            double lastdist = 0;

            for (int lp = 0; lp < myFDMapping.Length; lp++)
            {
                Frame_Distance_Mapping _myFDM = myFDMapping[lp];
                DataRow myDataRow = _myFDMDataTable.NewRow();
                myDataRow["lp"] = lp + 1;
                myDataRow["frame"] = _myFDM.FrameNummber;
                myDataRow["distance"] = _myFDM.Distance;
                myDataRow["dpf"] = _myFDM.DistancePerFrame;
                // Seconds keep their fraction here, so frame 1 at 25 fps shows "0:0:0.04", while
                // recalculateFDMTable writes whole seconds.
                double tsec = (float)_myFDM.FrameNummber / this.myVideoInfo[0].FrameRate;
                double sec = tsec % 60;
                int min = (int)(tsec / 60.0) % 60;
                int hour = (int)(tsec / 60.0 / 60.0);
                myDataRow["time"] = hour + ":" + min + ":" + sec;
                // Speed is dpf times fps, a distance per second.
                double speed = (float)((_myFDM.DistancePerFrame * this.myVideoInfo[0].FrameRate) * 1.0 * 1.0);
                myDataRow["speed"] = speed;
                if (lp == 0)
                {
                    ftotal = 0;
                    myDataRow["total"] = ftotal;
                }
                else
                {
                    ftotal = ftotal + lastdist;
                    myDataRow["total"] = ftotal / 1000.0;
                }
                lastdist = _myFDM.Distance;
                _myFDMDataTable.Rows.Add(myDataRow);
            }

            return (_myFDMDataTable);
        }

        public void setColumnChangeHandler(DataColumnChangeEventHandler ColumnChangeHandle)
        {
            // Attaches only if the table has been built, for example by reading
            // FrameDistanceMapingDataTable; each call adds another subscription.
            if (_myFDMDataTable != null)
                _myFDMDataTable.ColumnChanged += new DataColumnChangeEventHandler(ColumnChangeHandle);
        }
        public DataTable FrameDistanceMapingDataTable
        {
            get
            {
                // Built once from the arrays and then reused, so later direct changes to
                // myFDMapping do not show until the table is rebuilt.
                if (_myFDMDataTable == null)
                    makeFDMDataTable();
                return _myFDMDataTable;
            }
        }

        /// <summary>
        /// Walks the table, not the array, so the table must be built. Returns the starting frame
        /// of the row whose length holds the distance, without interpolating: lengths 50 and 100
        /// put distance 70 at the second row's frame. Past the end it returns the second-to-last
        /// row's frame, and 0 for fewer than two rows.
        /// </summary>
        public uint getFrameFromDistance(double Distance)
        {
            float act = 0;
            uint frame = 0;
            for (int lp = 0; lp < _myFDMDataTable.Rows.Count - 1; lp++)
            {
                frame = uint.Parse(_myFDMDataTable.Rows[lp]["frame"].ToString());
                float distance = float.Parse(_myFDMDataTable.Rows[lp]["distance"].ToString());
                if (Distance >= act && Distance < act + distance)
                {
                    return (frame);
                }
                act = act + distance;
            }
            return (frame);
        }

        /// <param name="Factor">number of frames for the smoothing process</param>
        private void _SmoothSpeed(int Factor)
        {
            // ftotal holds the current row's starting total in metres.
            float ftotal = 0;
            // Marks the data changed so that AcceptChanges copies the smoothed values into the
            // array.
            _mySYLEVODataTableChanged = true;

            FDMchangingInProgress = true;

            _myFDMDataTable.Columns["time"].ReadOnly = false;
            _myFDMDataTable.Columns["speed"].ReadOnly = false;
            _myFDMDataTable.Columns["total"].ReadOnly = false;
            _myFDMDataTable.Columns["distance"].ReadOnly = false;
            // The first two and the last two rows keep their dpf.
            for (int lp = 2; lp < _myFDMDataTable.Rows.Count - 2; lp++)
            {
                uint nr = uint.Parse(_myFDMDataTable.Rows[lp]["frame"].ToString());

                double _dec;
                double _ddist = 0;
                int _di = 0;
                // The window runs from lp - Factor up to but not including lp + Factor, clipped to
                // the table: Factor 2 at row 5 averages rows 3 to 6. Earlier rows are already
                // smoothed when read, and Factor must be at least 1 for the window to hold a row.
                for (int i = Math.Max(lp - Factor, 0); i < Math.Min(lp + Factor, _myFDMDataTable.Rows.Count - 1); i++)
                {
                    _ddist += double.Parse(_myFDMDataTable.Rows[i]["dpf"].ToString());
                    _di++;
                }
                _dec = _ddist / _di;

                // The average is written as a string, which the DataTable converts to the column's
                // Single type.
                _myFDMDataTable.Rows[lp]["dpf"] = _dec.ToString();
                if (lp > 0) ftotal = float.Parse(_myFDMDataTable.Rows[lp]["total"].ToString()) * 1000;
                uint nframe = uint.Parse(_myFDMDataTable.Rows[lp + 1]["frame"].ToString());
                int ts = (int)((float)nr / this.myVideoInfo[0].FrameRate);
                int s = ts % 60;
                int min = (ts / 60) % 60;
                int hour = ts / 60 / 60;
                _myFDMDataTable.Rows[lp]["time"] = hour + ":" + min + ":" + s;
                if (lp < myFDMapping.Length - 1)
                {
                    // m/s from metres per frame: dpf times fps. Example: 0.4 m at 25 fps is 10 m/s.
                    float speed = (float)((_dec * this.myVideoInfo[0].FrameRate));
                    _myFDMDataTable.Rows[lp]["speed"] = speed;
                    // The next row's total is this row's start plus its smoothed distance.
                    ftotal = ftotal + (nframe - nr) * (float)_dec;
                    _myFDMDataTable.Rows[lp + 1]["total"] = ftotal / 1000.0;
                }
                else
                {
                    _myFDMDataTable.Rows[lp]["speed"] = 0;
                }
            }
            // The last row's total follows from the unsmoothed row before it.
            int last = _myFDMDataTable.Rows.Count - 1;
            // Needs more than four rows; with fewer, the loop above touched no total.
            if (last > 3) _myFDMDataTable.Rows[last]["total"] = float.Parse(_myFDMDataTable.Rows[last - 1]["total"].ToString())
                + (uint.Parse(_myFDMDataTable.Rows[last]["frame"].ToString()) - uint.Parse(_myFDMDataTable.Rows[last - 1]["frame"].ToString()))
                * float.Parse(_myFDMDataTable.Rows[last - 1]["dpf"].ToString()) / 1000.0;
            // Distances for all rows are then recomputed from neighbouring totals.
            for (int lp = 0; lp < _myFDMDataTable.Rows.Count - 1; lp++)
            {
                double ftot = Double.Parse(_myFDMDataTable.Rows[lp]["total"].ToString());
                double nftot = Double.Parse(_myFDMDataTable.Rows[lp + 1]["total"].ToString());
                _myFDMDataTable.Rows[lp]["distance"] = (nftot - ftot) * 1000;

            }

            _myFDMDataTable.Columns["time"].ReadOnly = true;
            _myFDMDataTable.Columns["speed"].ReadOnly = true;
            _myFDMDataTable.Columns["total"].ReadOnly = true;
            _myFDMDataTable.Columns["distance"].ReadOnly = true;

            FDMchangingInProgress = false;

        }
        public void SmoothSpeed(int Factor)
        {
            if (myFDMapping != null)
                _SmoothSpeed(Factor);
        }

        public bool recalculateFrameRate(float newFrameRate)
        {
            // Returns false only when the current rate is not positive.
            if (FrameRate <= 0.0) return (false);
            float OldFrameRate = FrameRate;
            foreach (Frame_Distance_Mapping _FDM in myFDMapping)
            {
                // Frames are rescaled so each keeps its time, and dpf so each interval keeps its
                // length: frame 250 at 25 fps becomes 500 at 50 fps, and dpf 0.4 becomes 0.2.
                // Frames are truncated toward zero.
                _FDM.FrameNummber = (uint)((float)_FDM.FrameNummber / OldFrameRate * newFrameRate);
                _FDM.DistancePerFrame *= OldFrameRate / newFrameRate;
            }
            foreach (InfoBox _IB in myInfoBox)
            {
                // Info-box frames are rescaled the same way.
                _IB.Frame = (int)(_IB.Frame / OldFrameRate * newFrameRate);
            }
            FrameRate = newFrameRate;
            // Both tables are rebuilt from the arrays, so pending table edits are dropped, and a
            // handler added with setColumnChangeHandler must be attached again to the new mapping
            // table.
            makeFDMDataTable();
            makeIBDataTable();
            return (true);
        }


        ///// /// InfoBox Data  /////////////////////////////
        /// 

        public bool isInfoBoxData()
        {
            // Needs myInfoBox to be non-null.
            return (myInfoBox.Length > 0);
        }
        private void myIBData_AcceptChanges()
        {
            // Rebuilds the info-box array from the table rows. Each box gets Cmd 1, and Hide is
            // not carried over from the old boxes.
            _myIBDataTable.AcceptChanges();
            InfoBox[] newInfoBoxes = new InfoBox[_myIBDataTable.Rows.Count];
            for (int i = 0; i < _myIBDataTable.Rows.Count; i++)
            {
                newInfoBoxes[i] = new InfoBox();
                newInfoBoxes[i].Frame = int.Parse(_myIBDataTable.Rows[i]["frame"].ToString());
                newInfoBoxes[i].Cmd = 1;
                newInfoBoxes[i].Text = _myIBDataTable.Rows[i]["text"].ToString();
            }
            myInfoBox = newInfoBoxes;
        }

        private DataTable _myIBDataTable;
        private void IBDataTable_ColumnChanged(Object sender, DataColumnChangeEventArgs e)
        {
            // Only marks the data changed, since info-box edits need no recalculation.
            _mySYLEVODataTableChanged = true;
        }
        private DataTable makeIBDataTable()
        {
            // Columns lp (1-based, read-only), frame and text, one row per info box; unlike the
            // mapping table, this table's change handler is attached here.
            _myIBDataTable = new DataTable("IBData");

            DataColumn column = new DataColumn("lp",
                               System.Type.GetType("System.Int32"));
            column.ReadOnly = true;
            _myIBDataTable.Columns.Add(column);

            column = new DataColumn("frame",
                                System.Type.GetType("System.Int32"));
            _myIBDataTable.Columns.Add(column);

            column = new DataColumn("text",
                                System.Type.GetType("System.String"));
            _myIBDataTable.Columns.Add(column);

            for (int lp = 0; lp < myInfoBox.Length; lp++)
            {
                InfoBox _IB = myInfoBox[lp];
                DataRow myDataRow = _myIBDataTable.NewRow();
                myDataRow["lp"] = lp + 1;
                myDataRow["frame"] = _IB.Frame;
                myDataRow["text"] = _IB.Text;
                _myIBDataTable.Rows.Add(myDataRow);
            }
            if (_myIBDataTable != null)
            {
                _myIBDataTable.ColumnChanged += new DataColumnChangeEventHandler(IBDataTable_ColumnChanged);
            }
            return (_myIBDataTable);
        }

        public DataTable InfoBoxDataTable
        {
            get
            {
                // Built once and then reused.
                if (_myIBDataTable == null)
                    makeIBDataTable();
                return _myIBDataTable;
            }
        }
        private string getStringFromHIDE(string _str)
        {
            // Returns the text between HIDE(" and the following "), matched case-insensitively:
            // TEXT("Climb");HIDE("15"); gives "15". Null when there is no HIDE(".
            if (String.IsNullOrEmpty(_str)) return (null);
            int j = _str.ToUpper().IndexOf("HIDE(\"");
            if (j < 0) return (null);
            string sub = _str.Substring(j);
            int i = sub.IndexOf("(\"");
            if (i >= 0)
            {
                i = i + 2;  //  == '(' 
                string k = sub.Substring(i, sub.IndexOf("\")") - i);
                return k;
            }
            return (null);
        }
        private string getStringFromTEXT(string _str)
        {
            // Cuts the line before HIDE(" and returns what lies between the first (" and the next
            // "), so TEXT("Climb");HIDE("15"); gives "Climb". The keyword before (" is not
            // checked, and the text cannot contain ").
            if (String.IsNullOrEmpty(_str)) return (null);
            int j = _str.ToUpper().IndexOf("HIDE(\"");
            string _sub = _str;
            // The cut applies only when HIDE(" starts after index 0.
            if (j > 0) _sub = _str.Remove(j);
            int i = _sub.IndexOf("(\"");
            if (i >= 0)
            {
                i = i + 2;  //  == '(' 
                string k = _sub.Substring(i, _sub.IndexOf("\")") - i);
                return k;
            }
            return (null);
        }
        public void insertText2InfoBoxData(String CmdFileName)
        {
            // Errors are shown in a message box instead of being thrown.
            try
            {
                FileStream fs = new FileStream(CmdFileName, FileMode.Open, System.IO.FileAccess.Read);
                insertText2InfoBoxData(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void insertText2InfoBoxData(System.IO.FileStream fs)
        {   // read Text for InfoBox
            // Reads from the stream's current position; the caller keeps the stream, which is not
            // closed here.
            StreamReader Cmd_File_Stream = new StreamReader(fs);
            bool _started = false;
            string _str = null;
            // Skips lines up to the first one containing TEXT(" in any case, such as past the
            // style line at the top of a CmdList file.
            while (!Cmd_File_Stream.EndOfStream && !(_started))
            {
                _str = Cmd_File_Stream.ReadLine();
                _started = ((0 <= _str.ToUpper().IndexOf("TEXT(\"")));
            }
            if (_started)
            {
                int j = 0;
                // Each following line then fills the next info box in order, until a line without
                // (", the end of the stream where ReadLine gives null, or the last box. Empty text
                // becomes "go :-)" and a missing HIDE becomes 10; a non-numeric HIDE throws in
                // int.Parse.
                while ((getStringFromTEXT(_str) != null) && (j < this.myInfoBox.Length))
                {
                    String _Text = getStringFromTEXT(_str);
                    if (!String.IsNullOrEmpty(_Text))
                    {
                        myInfoBox[j].Text = _Text;
                    }
                    else
                    {
                        myInfoBox[j].Text = "go :-)";
                    }
                    String _Hide = getStringFromHIDE(_str);
                    if (!String.IsNullOrEmpty(_Hide))
                        myInfoBox[j].Hide = int.Parse(_Hide);
                    else
                        myInfoBox[j].Hide = 10;
                    j = j + 1;
                    _str = Cmd_File_Stream.ReadLine();
                }
            }
        }
        public void saveCmdListFile(System.IO.FileStream fs)
        {
            // Writes only when the first box has text. Closing the StreamWriter in finally also
            // closes fs.
            if (this.myInfoBox.Length > 0 && myInfoBox[0].Text != null && myInfoBox[0].Text.Length > 0)
            {
                StreamWriter Cmd_File_Stream = new StreamWriter(fs);
                try
                {
                    // The first line is a constant style line; readers skip it because it holds no
                    // TEXT(".
                    Cmd_File_Stream.Write("*C body {  font-family: Verdana, Arial, Helvetica, sans-serif; font-size:40px; background-color: #FFFFFF;text-align: center}\n");
                    for (int i = 0; i < myInfoBox.Length; i++)
                    {
                        {
                            // A Hide below 5 is raised to 10 in the box itself, not only in the
                            // file.
                            if (myInfoBox[i].Hide < 5) myInfoBox[i].Hide = 10;
                            // Boxes without text get a constant placeholder line with HIDE 5.
                            if (myInfoBox[i].Text.Length > 0)
                                Cmd_File_Stream.Write("TEXT(\"" + myInfoBox[i].Text.ToString() + "\");HIDE(\"" + myInfoBox[i].Hide.ToString() + "\");\n");
                            else
                                Cmd_File_Stream.Write("TEXT(\"go!go!go!\");HIDE(\"5\");\n");
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    Cmd_File_Stream.Close();
                }
            }
        }
        public void insertText2InfoBoxListView(IBox_ListView ib_LV, String CmdFileName)
        {
            try
            {
                // Parses the command file like insertText2InfoBoxData but fills a list view
                // instead of the info boxes: one item per line with its number, the box's frame,
                // hide and text. myInfoBox is read but not changed.
                FileStream fs = new FileStream(CmdFileName, FileMode.Open, System.IO.FileAccess.Read);
                // read Text for InfoBox
                StreamReader Cmd_File_Stream = new StreamReader(fs);
                bool _started = false;
                string _str = null;
                while (!Cmd_File_Stream.EndOfStream && !(_started))
                {
                    _str = Cmd_File_Stream.ReadLine();
                    // Here the start line only needs TEXT, matched case-sensitively, without the
                    // (".
                    _started = ((0 <= _str.IndexOf("TEXT")));
                }
                if (_started)
                {
                    int j = 0;
                    while ((getStringFromTEXT(_str) != null) && (j < this.myInfoBox.Length))
                    {
                        ListViewItem lvi_IB = new ListViewItem((j + 1).ToString(), 0);
                        String _Text = getStringFromTEXT(_str);
                        if (String.IsNullOrEmpty(_Text)) _Text = "go :-)";

                        String _Hide = getStringFromHIDE(_str);
                        if (String.IsNullOrEmpty(_Hide)) _Hide = 10.ToString();

                        if (myInfoBox.Length > j) lvi_IB.SubItems.Add(this.myInfoBox[j].Frame.ToString());
                        lvi_IB.SubItems.Add(_Hide);
                        lvi_IB.SubItems.Add(_Text);
                        ib_LV.Items.Add(lvi_IB);
                        j = j + 1;
                        _str = Cmd_File_Stream.ReadLine();
                    }
                }
                Cmd_File_Stream.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box.
                MessageBox.Show(ex.Message);
            }
        }

        /// CourseInformation DataTable //////////////////////////////////////////////
        /// 
        private DataTable _myCIDataTable;
        private void myCIData_AcceptChanges()
        {
        }
        private void CIDataTable_ColumnChanged(Object sender, DataColumnChangeEventArgs e)
        {
            _mySYLEVODataTableChanged = true;
        }
        private DataTable makeCIDataTable()
        {
            // Columns lp (1-based, read-only), start, end, textfile and csname, one row per course
            // segment; no change handler is attached here.
            _myCIDataTable = new DataTable("CIData");

            DataColumn column = new DataColumn("lp",
                                System.Type.GetType("System.Int32"));
            column.ReadOnly = true;
            _myCIDataTable.Columns.Add(column);

            column = new DataColumn("start", System.Type.GetType("System.Single"));
            _myCIDataTable.Columns.Add(column);

            column = new DataColumn("end", System.Type.GetType("System.Single"));
            _myCIDataTable.Columns.Add(column);

            column = new DataColumn("textfile", System.Type.GetType("System.String"));
            _myCIDataTable.Columns.Add(column);

            column = new DataColumn("csname",
                                System.Type.GetType("System.String"));
            _myCIDataTable.Columns.Add(column);

            for (int lp = 0; lp < this.myCourseInformation.Length; lp++)
            {
                Course_Information _CI = myCourseInformation[lp];
                DataRow myDataRow = _myCIDataTable.NewRow();
                myDataRow["lp"] = lp + 1;
                myDataRow["start"] = _CI.Start;
                myDataRow["end"] = _CI.End;
                myDataRow["textfile"] = _CI.TextFile;
                myDataRow["csname"] = _CI.CourseSegmantName;
                _myCIDataTable.Rows.Add(myDataRow);
            }
            return (_myCIDataTable);
        }

        public DataTable CourseInformationDataTable
        {
            get
            {
                // Built once and then reused.
                if (_myCIDataTable == null)
                    makeCIDataTable();
                return _myCIDataTable;
            }
        }
    }
}
