/*
 * Reads and writes a binary file made of a header followed by blocks, each an info block and then
 * its fixed-width records, and keeps the loaded records in public arrays. Each of the four record
 * classes reads its fields from a BinaryReader in a fixed order and writes them back in the same
 * order, so a record's reading constructor and its write method must change together. SYLEVO_Data
 * reads the header, then for each info block picks a record class by the block's fingerprint and
 * reads that many records. Saving walks the same blocks, first resetting each block's record count
 * from the array it is about to write.
 */
using System;
using System.Linq;
using System.IO;

namespace SyveTo
{
    /// <summary>
    /// One 534-byte record: a 522-char name, two floats and an int, read and written in that order.
    /// </summary>
    public class Video_Info
    {
        public char[] VideoFileName;            //522 BYTE
        public float FrameRate;                 //4 BYTE
        public float OrgRunWeight;              //4 BYTE
        public int FrameOffset;                    //4 BYTE 

        public Video_Info()
        {
            VideoFileName = null;
            FrameRate = 0.0f;
            OrgRunWeight = 0.0f;
            FrameOffset = 0;
        }

        /// <summary>
        /// Copies field by field, but the char array is shared by reference, so changing its
        /// elements through one instance shows in the other.
        /// </summary>
        public Video_Info(Video_Info copyVI)
        {
            VideoFileName = copyVI.VideoFileName;
            FrameRate= copyVI.FrameRate;
            OrgRunWeight= copyVI.OrgRunWeight;
            FrameOffset= copyVI.FrameOffset;
        }

        public Video_Info(BinaryReader bReader)
        {
            // Because the file is opened with a Latin-1 reader, 522 chars are exactly 522 bytes.
            VideoFileName   = bReader.ReadChars(522);
            FrameRate       = bReader.ReadSingle();
            OrgRunWeight    = bReader.ReadSingle();
            FrameOffset     = bReader.ReadInt32();
        } // public Video_Info(BinaryReader bReader)

        public void write(BinaryWriter bWriter)
        {
            // Writes the array's chars with no length prefix, so the record keeps its 534-byte
            // width only while VideoFileName holds exactly 522 chars.
            bWriter.Write(VideoFileName);
            bWriter.Write(FrameRate);
            bWriter.Write(OrgRunWeight);
            bWriter.Write(FrameOffset);
        } // public void write(BinaryWriter bWriter)

    } // end class Video_Info


    /// <summary>
    /// An 8-byte record: an unsigned frame number followed by a float.
    /// </summary>
    public class Frame_Distance_Mapping
    {
        public UInt32 FrameNummber;
        public float DistancePerFrame;

        public Frame_Distance_Mapping()
        {
            FrameNummber = 0;
            DistancePerFrame = 0.0f;
        }

        public Frame_Distance_Mapping(Frame_Distance_Mapping copyFDM)
        {
            FrameNummber= copyFDM.FrameNummber;
            DistancePerFrame = copyFDM.DistancePerFrame;
        }

        public Frame_Distance_Mapping(BinaryReader bReader)
        {
            // Field order here must match write below, or the reader drifts out of step with the
            // rest of the file.
            FrameNummber        = bReader.ReadUInt32();
            DistancePerFrame    = bReader.ReadSingle();
        } // public Frame_Distance_Mapping(BinaryReader bReader)

        public void write(BinaryWriter bWriter)
        {
            bWriter.Write(FrameNummber);
            bWriter.Write(DistancePerFrame);
        } // public void write(BinaryWriter bWriter)
    } // end Frame_Distance_Mapping


    /// <summary>
    /// An 8-byte record of two ints.
    /// </summary>
    public class InfoBox
    {
        public int Frame;
        public int Cmd;

        public InfoBox()
        {
            Frame = 0;
            Cmd = 0;
        }

        public InfoBox(InfoBox copyIB)
        {
            Frame = copyIB.Frame;
            Cmd = copyIB.Cmd;
        }

        public InfoBox(BinaryReader bReader)
        {
            Frame   = bReader.ReadInt32();
            Cmd     = bReader.ReadInt32();
        }

        public void write(BinaryWriter bWriter)
        {
            bWriter.Write(Frame);
            bWriter.Write(Cmd);
        }
    }

	/// <summary>
	/// A 596-byte record (4 + 4 + 66 + 522), with the two floats stored before the two char fields.
	/// </summary>
	public class Course_Information
	{
		public float Start;				//4 BYTE 
		public float End;				//4 BYTE 
		public char[] CourseSegmantName;	// 66 BYTE
		public char[] TextFile;				// 522 BYTE

        public Course_Information()
        {
            Start = 0.0f;
            End = 0.0f;
            CourseSegmantName = null;
            TextFile = null;
        }

        /// <summary>
        /// Both char arrays are shared with the source rather than duplicated.
        /// </summary>
        public Course_Information(Course_Information copyCI)
        {
            Start = copyCI.Start;
            End = copyCI.End;
            CourseSegmantName = copyCI.CourseSegmantName;
            TextFile = copyCI.TextFile;
        }

        public Course_Information(BinaryReader bReader)
        {
            Start = bReader.ReadSingle();
            End = bReader.ReadSingle();
            CourseSegmantName = bReader.ReadChars(66);
            TextFile = bReader.ReadChars(522);
        } // public Course_Information(BinaryReader bReader)

        public void write(BinaryWriter bWriter)
        {
            bWriter.Write(Start);
            bWriter.Write(End);
            // As in Video_Info.write, the arrays are written as they are, so they must hold 66 and
            // 522 chars to keep the layout.
            bWriter.Write(CourseSegmantName);
            bWriter.Write(TextFile);
        } // public void write(BinaryWriter bWriter)
	}	// end class Course_Information


    /// <summary>
    /// Holds one file's header, its info blocks and one array per record type. An array stays null
    /// when no file read so far held that block type.
    /// </summary>
    public class SYLEVO_Data
    {
        public Header_Block					myHeaderBlock;
        public Info_Block[]					myInfoBlock;
        public Video_Info[]					myVideoInfo;
        public Frame_Distance_Mapping[]		myFDMapping;
        public InfoBox[]					myInfoBox;
        public Course_Information[]			myCourseInformation;
        public string				        SYLEVOFileName;

        /// <summary>
        /// The getter reads the name from the first video record only. The setter writes the same
        /// name into every video record.
        /// </summary>
        public string VideoFileName
        {
            get
            {
                // Returns null before any video block has been read; an empty array would still
                // fail on index 0.
                if (myVideoInfo == null)
                    return null;
                return SYLEVOTools.convertCharArrToStr(myVideoInfo[0].VideoFileName);
            }
            set
            {
                // Requires myVideoInfo to be loaded. The value is converted to a 522-char array so
                // the record width holds.
                foreach (Video_Info u in myVideoInfo)
                    u.VideoFileName = SYLEVOTools.convertStr2CharArr(value, 522);
            }
        }

        public bool saveData(string newSYLEVOFileName)
        {
            // The name is stored before saving, so it changes even when the save returns false.
            SYLEVOFileName = newSYLEVOFileName;
            return saveSYLEVOData(SYLEVOFileName);
        }

        // constructor
        public SYLEVO_Data()
        {
        }

        // constructor with file name
        public SYLEVO_Data(string  newSYLEVOFileName)
        {
            // readSYLEVOFile opens with FileMode.Open, so a missing file throws here rather than
            // returning false.
            SYLEVOFileName = newSYLEVOFileName;
            // The result is discarded; check the arrays or call readSYLEVOFile again to know whether
            // loading succeeded.
            readSYLEVOFile();
        }


        public bool readSYLEVOFile()
        {
            // Without a stored name there is no file to open.
            if(SYLEVOFileName == null)
                return false;
            return readSYLEVOFile(SYLEVOFileName);
        }

        // read the data from the given file
        public bool readSYLEVOFile(string newSYLEVOFileName)
        {
            using FileStream reader = new FileStream(newSYLEVOFileName,
                        FileMode.Open, FileAccess.Read);

            BinaryReader bReader  = new BinaryReader(reader, System.Text.Encoding.GetEncoding(28591));   // Latin-1: a name's chars are its bytes

            // The header comes first and sets how many info blocks follow.
            myHeaderBlock   = new Header_Block(bReader);
            if(!myHeaderBlock.isSYLEVOBlock())
            {
                reader.Close();
                return false;
            }
                
            // Blocks are read in file order, and each info block is followed directly by its
            // records. Each case must consume exactly RecordCount records before the next info
            // block is read.
            myInfoBlock = new Info_Block[myHeaderBlock.BlockCount];
            for(int i=0; i<myHeaderBlock.BlockCount; i++)
            {
                myInfoBlock[i] = new Info_Block(bReader);
                switch((FINGER_PRINT)myInfoBlock[i].BlockFingerprint)
                {
                case FINGER_PRINT.SYLEVO_VIDEO_INFO:
                    // A later block of the same type replaces this array. Arrays for types absent
                    // from this file keep the values from any earlier read.
                    myVideoInfo = new Video_Info[myInfoBlock[i].RecordCount];
                    for(short j=0; j<myInfoBlock[i].RecordCount; j++)
                    {
                        myVideoInfo[j] = new Video_Info(bReader);
                    }
                    break;

                case FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING:
                    myFDMapping = new Frame_Distance_Mapping[myInfoBlock[i].RecordCount];
                    for(int j=0; j<myInfoBlock[i].RecordCount; j++)
                    {
                        myFDMapping[j] = new Frame_Distance_Mapping(bReader);
                    }
                    break;

                case FINGER_PRINT.SYLEVO_INFOBOX_INFO:
                    myInfoBox = new InfoBox[myInfoBlock[i].RecordCount];
                    for(short j=0; j<myInfoBlock[i].RecordCount; j++)
                    {
                        myInfoBox[j] = new InfoBox(bReader);
                    }
                    break;

                case FINGER_PRINT.SYLEVO_COURSE_INFO:
                    myCourseInformation = new Course_Information[myInfoBlock[i].RecordCount];
                    for(short j=0; j<myInfoBlock[i].RecordCount; j++)
                    {
                        myCourseInformation[j] = new Course_Information(bReader);
                    }
                    break;

                // An unknown fingerprint stops reading because that type's record width is not
                // known, so its records cannot be skipped. Arrays filled from earlier blocks stay
                // assigned.
                default:
                    reader.Close();
                    return false;
                }
            }
            // The stored name changes only after a full, successful read.
            SYLEVOFileName = newSYLEVOFileName;
            reader.Close();
            return true;
        }   // end readSYLEVOFile

        bool saveSYLEVOData(string newSYLEVOFileName)
        {
            using FileStream writer = new FileStream(newSYLEVOFileName,
                     FileMode.Create, FileAccess.Write);

            BinaryWriter bWriter = new BinaryWriter(writer, System.Text.Encoding.GetEncoding(28591));   // Latin-1: a name's chars are its bytes

            // The header is written unchanged, so its BlockCount must still match the length of
            // myInfoBlock.
            myHeaderBlock.write(bWriter);

            // Each info block is written just before its records, mirroring the read order.
            for(int i=0; i<myHeaderBlock.BlockCount; i++)
            {
                switch((FINGER_PRINT)myInfoBlock[i].BlockFingerprint)
                {
                case FINGER_PRINT.SYLEVO_VIDEO_INFO:
                    // we can only have and use one.
                    myInfoBlock[i].RecordCount = 1;
                    myInfoBlock[i].write(bWriter);
                    for(short j=0; j<myInfoBlock[i].RecordCount; j++)
                    {
                        myVideoInfo[j].write(bWriter);
                    }
                    break;

                case FINGER_PRINT.SYLEVO_FRAMEDISTANCE_MAPPING:
                    // Counts are recomputed from the arrays, so records added or removed since
                    // loading are counted correctly. The array for each fingerprint listed in
                    // myInfoBlock must be non-null.
                    myInfoBlock[i].RecordCount = myFDMapping.Length;
                    myInfoBlock[i].write(bWriter);
                    for(int j=0; j<myFDMapping.Length; j++)
                    {
                        myFDMapping[j].write(bWriter);
                    }
                    break;

                case FINGER_PRINT.SYLEVO_INFOBOX_INFO:
                    myInfoBlock[i].RecordCount = myInfoBox.Length;
                    myInfoBlock[i].write(bWriter);
                    for(short j=0; j<myInfoBlock[i].RecordCount; j++)
                    {
                        myInfoBox[j].write(bWriter);
                    }
                    break;

                case FINGER_PRINT.SYLEVO_COURSE_INFO:
                    myInfoBlock[i].RecordCount = myCourseInformation.Length;
                    myInfoBlock[i].write(bWriter);
                    for(short j=0; j<myInfoBlock[i].RecordCount; j++)
                    {
                        myCourseInformation[j].write(bWriter);
                    }
                    break;

                // FileMode.Create has already truncated the file, so returning here leaves it
                // holding only the blocks written so far.
                default:
                    writer.Close();
                    return false;
                }
            }
            // As with reading, the stored name is updated only after every block has been written.
            SYLEVOFileName = newSYLEVOFileName;
            writer.Close();
            return true;
        }   // end saveSYLEVOData
    }   // end class SYLEVO_Data
}   // end namespace SyveTo
