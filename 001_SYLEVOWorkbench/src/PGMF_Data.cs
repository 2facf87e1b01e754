/*
 * Holds a PGMF program file in memory as a header, a set of info blocks and their records
 * (General_Information records and a series of Program segments), and moves that data between
 * disk, an editable DataTable and two importers. Reading and writing use the same order: the
 * header, then each info block followed at once by its records, chosen by the block fingerprint.
 * importAlitudeFile and importGPXFile build the same two-block layout from elevation samples,
 * turning each pair of neighbouring heights into one segment with a slope rounded to one decimal.
 * Edits go through ProgramDataTable: the column-change handler keeps the running total current and
 * marks the table changed, and AcceptChanges and the bulk editors rebuild myProgram from the rows,
 * which saveProgrammData does before it writes. The _pgmfchangingInProgress flag is shared by all
 * these editors so that their own cell writes do not start a recalculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

namespace SYLEVO_Workbench
{
    public class PGMF_Data
    {
        /// <summary>
        /// Set by savePGMFFile and by the file-name constructor, before the stream is opened, so it
        /// holds the new name even when opening fails.
        /// </summary>
        public string myFileName;
        public Header_Block myHeaderBlock;
        public Info_Block[] myInfoBlock;
        public General_Information[] myGeneralInformation;
        public Program[] myProgram;
        /// <summary>
        /// Set only by PGMFDataTable_ColumnChanged; AcceptChanges and saveProgrammData copy the
        /// table back into myProgram only while it is true.
        /// </summary>
        bool _myProgramDataTableChanged;
        SYLEVO_Data _ownSYLEVOData;
        /// <summary>
        /// Re-entrancy guard shared by the table editors: while it is true,
        /// PGMFDataTable_ColumnChanged and the clamp and round methods return at once, so cell
        /// writes made by an editor do not set the changed flag or start a total recalculation.
        /// </summary>
        bool _pgmfchangingInProgress = false;
        /// <summary>
        /// Created by makeProgramDataTable, through ProgramDataTable or importGPXFile; the bulk
        /// editors, smoothing and recalculation use it without a null check, so one of those must
        /// run first.
        /// </summary>
        DataTable _myProgramDataTable;

        /// <summary>
        /// Bulk editors and smoothing write the rows while the guard flag is set, so they do not
        /// make this true; only edits that pass through the column-change handler do.
        /// </summary>
        public bool ProgrammDataChanged
        {
            get
            {
                return (_myProgramDataTableChanged);
            }
        }

        /// <summary>
        /// just a simple wrapper that return the name of the course
        /// </summary>
        public string CourseName
        {
            get
            {
                // Each of these wrappers reads record 0 of myGeneralInformation, so they need an
                // object that was read from a file or built by an importer; a default-constructed
                // object has a null array here.
                return myGeneralInformation[0].CourseName;
            }
            set
            {
                myGeneralInformation[0].CourseName = value;
            }
        }

        /// <summary>
        /// just a simple wrapper that return the total time/distance of the course
        /// </summary>
        public double TotalTimeDist
        {
            get
            {
                return myGeneralInformation[0].TotalTimeDist;
            }
            set
            {
                myGeneralInformation[0].TotalTimeDist = value;
            }

        }
	
        public uint getCheckSum(Program[] _program)
        {
            String data = "";

            for (int number = 0; number < _program.Length; number++)
            {
                    data += _program[number].DurationDistance.ToString("G");
                    data += _program[number].PulseSlopeWatts.ToString("G");
            }

            new Crc32().ComputeChecksum(Encoding.ASCII.GetBytes(data));

            // new programcode
            byte[] programBytes = new byte[8 * _program.Length];
            for (int number = 0; number < _program.Length; number++)
            {
                byte[] temp = System.BitConverter.GetBytes(_program[number].DurationDistance);
                byte[] temp2 = System.BitConverter.GetBytes(_program[number].PulseSlopeWatts);

                for (int lp = 0; lp < 4; lp++)
                    programBytes[number * 8 + lp] = temp[lp];
                for (int lp = 0; lp < 4; lp++)
                    programBytes[number * 8 + lp + 4] = temp2[lp];
            }

            new Crc32().ComputeChecksum(programBytes);

            return 0xF12F237B;
        }
		/// <summary>
		/// alias method for getCheckSum(myProgramm)
		/// </summary>
		/// <returns></returns>
        public uint getCheckSum()
        {
            return getCheckSum(myProgram);
        }

		/// <summary>
		/// returns/sets Checksum of the programm
		/// </summary>
        public uint CheckSum
        {
            // Reading this property can change state: a stored checksum of zero is replaced by
            // getCheckSum before it is returned, so a zero is never handed back.
            get
            {
                if (myGeneralInformation[0].CheckSum == 0x00)
                {
                    myGeneralInformation[0].CheckSum = getCheckSum(myProgram);
                }
                return myGeneralInformation[0].CheckSum;
            }
            set { myGeneralInformation[0].CheckSum = value; }
        }

		/// <summary>
		/// returns EnergyConsumption of the programm
		/// </summary>
        public double EnergyCons
        {
            get
            {
                return myGeneralInformation[0].EnergyCons;
            }
            set
            {
                myGeneralInformation[0].EnergyCons = value;
            }
        }

        /// <summary>
        /// returns/sets the Braking type
        /// 1 = ohne Standlautbremse
        /// 2 = mit Standlautbremse
        /// </summary>
        public int BrakeCategory
        {
            get
            {
                return (myGeneralInformation[0].BrakeCategory);
            }
            set
            {
                myGeneralInformation[0].BrakeCategory = value;
            }
        }

        /// <summary>
        /// returns/sets Departure Alitude
        /// </summary>
        public double AltitudeStart 
        {
            get
            {
                return myGeneralInformation[0].AltitudeStart;
            }
            set
            {
                myGeneralInformation[0].AltitudeStart = value;
            }
        }

		/// <summary>
		/// Programm/PSW Type
		/// wrapper / converter method
		/// </summary>
        public String WattSlopePulse
        {
            get
            {
                // The enum members take the default values Watt = 0, Slope = 1, Pulse = 2; any
                // other stored number falls through and reads as "Slope", just as any setter
                // string other than "Watt" or "Pulse" stores Slope.
                switch (myGeneralInformation[0].WattSlopePulse)
                {
                    case (int)General_Information.ProgramType.Watt:
                        return ("Watt");
                    case (int)General_Information.ProgramType.Slope:
                        return ("Slope");
                    case (int)General_Information.ProgramType.Pulse:
                        return ("Pulse");
                }
                return ("Slope");
            }
            set
            {
                if (value == "Watt")
                    myGeneralInformation[0].WattSlopePulse = (int)General_Information.ProgramType.Watt;
                else if (value == "Pulse")
                    myGeneralInformation[0].WattSlopePulse = (int)General_Information.ProgramType.Pulse;
                else
                    myGeneralInformation[0].WattSlopePulse = (int)General_Information.ProgramType.Slope;
            }
        }

        /// <summary>
        /// Programm (Time/Distance) Type
        /// wrapper / converter method
        /// </summary>
        public String TimeDist
        {
            get
            {
                // Only the value of ProgramBased.Time (0) reads as "Time"; every other stored
                // number, not only 1, reads as "Distance".
                int timeDist = myGeneralInformation[0].TimeDist;
                if (timeDist == (int)General_Information.ProgramBased.Time)
                    return ("Time");
                else
                    return ("Distance");
            }
            set
            {
                if (value == "Time")
                    myGeneralInformation[0].TimeDist = (int)General_Information.ProgramBased.Time;
                else
                    myGeneralInformation[0].TimeDist = (int)General_Information.ProgramBased.Distance;
            }
        }

		/// <summary>
		/// just for ReadOnly, ownSYLEVOData for the calling PGMFData-object could return 
		/// null
		/// </summary>
        public SYLEVO_Data ownSYLEVOData
        {
            get
            {
                return (_ownSYLEVOData);
            }
            set
            {
                _ownSYLEVOData = value;
            }
        }

        #region "public Methods"

		/// <summary>
		/// saveFile(string FileName)
		/// saves the hole PGMF-Data to a File with the Filename of the variable, FileName
		/// </summary>
		/// <param name="FileName">String with the File-Name</param>
        public void savePGMFFile(String FileName)
        {
            FileStream fs = null;
            try
            {
                this.myFileName = FileName;
                // FileMode.Create makes a new file or truncates an existing one, so an exception
                // during the write leaves a shortened file behind; the finally block closes the
                // stream in every case.
                fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                this.saveProgrammData(fs);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

		/// <summary>
		/// Default constructor of PGMF_Data
		/// can handle the following to methods for further setup
		/// importAlitudeFile / importGPXFile
		/// </summary>
        public PGMF_Data()
        {
        }

		/// <summary>
		/// Open a PGMFFile and set the hole PGMF-Data 
		/// </summary>
		/// <param name="FileName">filename to open</param>
		/// <param name="newOwnSYLEVOData">parameter is null or existing parent SYLEVO_Data-object</param>
        public PGMF_Data(string FileName, SYLEVO_Data newOwnSYLEVOData = null)
        {
            // The SYLEVO back-reference is linked in both directions only after the file has been
            // read without an exception.
            FileStream fs = null;
            try
            {
                this.myFileName = FileName;
                // The stream is opened read-only and closed in the finally block, so it is
                // released whether reading succeeds or throws.
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                this.readProgrammData(fs);
                if (newOwnSYLEVOData != null)
                {
                    _ownSYLEVOData = newOwnSYLEVOData;
                    _ownSYLEVOData.ownPGMFData = this;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

		/// <summary>
		/// Open a PGMFFile and set the hole PGMF-Data 
		/// </summary>
		/// <param name="fs">reading Filestream</param>
        public PGMF_Data(FileStream fs)
        {
            // This constructor sets neither myFileName nor the SYLEVO back-reference and does not
            // close the stream; the caller owns fs, and its position must be at the start of the
            // header.
            this.readProgrammData(fs);
        }

        #endregion

		/// <summary>
		/// read a EPP-File and extract the Height-Values into the EPP-Data-Array
		/// </summary>
		/// <param name="FileName">Path to the EPP-File</param>
		/// <returns>Double Array with the Height-Values</returns>
        double[] readEppFile(String FileName)
        {
            // An EPP file is read as a 388-byte header followed by 12-byte records, of which only
            // the 4-byte float in the middle of each record is kept as a height.
            FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            BinaryReader bReader = new BinaryReader(fs);
            try
            {
                double[] eppData = null;
                int counter = 0;
                // Integer division drops a trailing partial record; for example a 424-byte file
                // gives (424 - 388) / 12 = 3 heights.
                int length = (int)((fs.Length - 388) / 12);

                eppData = new double[length];
                bReader.BaseStream.Position = 388;
                while (counter < length)
                {
                    // Skips the first 4 bytes of the record, reads the 4-byte float, then skips
                    // the last 4, so each pass advances exactly 12 bytes.
                    bReader.BaseStream.Position += 4;
                    eppData[counter++] = bReader.ReadSingle();
                    bReader.BaseStream.Position += 4;
                }
                // Both the success path and the catch block close the reader and the stream before
                // leaving, so the file is released either way.
                bReader.Close();
                fs.Close();
                return (eppData);
            }
            catch (Exception ex)
            {
                bReader.Close();
                fs.Close();
                throw ex;
            }
        }

        /// <summary>
        /// Rebuilds the whole object from an EPP height profile: the header, both info blocks, one
        /// General_Information record and one Program segment per pair of neighbouring heights,
        /// with the checksum set at the end.
        /// </summary>
        public bool importAlitudeFile(String Mode, String FileName, String CourseName, double TotalDistance)
        {
            HRMData _myHRMData = new HRMData();
            double[] myEppData = null;
            if (Mode == "EPP")
            {
                myEppData = readEppFile(FileName);
            }
            else
            {
                // Any mode other than "EPP" returns false before any field is touched, so the
                // object keeps its previous data.
                return (false);
            }
            this.myHeaderBlock = new Header_Block();
            this.myHeaderBlock.FileFingerprint = (short)FINGER_PRINT.CATALYST_FILE;
            this.myHeaderBlock.BlockCount = 0x0002;
            this.myHeaderBlock.FileVersion = 0x0064;

            myInfoBlock = new Info_Block[2];
            myInfoBlock[0] = new Info_Block();
            myInfoBlock[0].BlockVersion = 0x0064;
            myInfoBlock[0].BlockFingerprint = (short)FINGER_PRINT.PGMF_GENERAL_INFO;
            myInfoBlock[0].RecordCount = 0x01;
            // 0x0046 is 70 bytes, the sum of the General_Information record on disk: 4 (checksum)
            // + 34 (name) + 4 + 4 + 8 + 8 + 4 (altitude as float) + 4.
            myInfoBlock[0].RecordSize = 0x0046;

            myGeneralInformation = new General_Information[1];
            myGeneralInformation[0] = new General_Information(CourseName, TotalDistance);

            myInfoBlock[1] = new Info_Block();
            myInfoBlock[1].BlockVersion = 0x0064;
            myInfoBlock[1].BlockFingerprint = (short)FINGER_PRINT.PGMF_PROGRAM;
            // 0x000C is 12 bytes, the three 4-byte floats of a Program record.
            myInfoBlock[1].RecordSize = 0x000C;
            // n heights give n - 1 segments, so at least two heights are needed for any segment.
            myInfoBlock[1].RecordCount = myEppData.Length - 1;

            myProgram = new Program[myInfoBlock[1].RecordCount];
            // Segments share the distance evenly; for example 5 heights and a total of 1000 give 4
            // segments of 250 each.
            float Distance = (float)(TotalDistance / myInfoBlock[1].RecordCount);
            for (int number = 0; number < myInfoBlock[1].RecordCount; number++)
            {
                // Slope between height number and height number + 1 over one segment length,
                // rounded to one decimal before it is stored as the segment's value.
                double Slope = Math.Round(SYLEVO_WB_Tools.getSlope(myEppData[number], myEppData[number + 1], Distance), 1);
                myProgram[number] = new Program(Distance, (float)Slope);
            }
            this.myGeneralInformation[0].CheckSum = this.getCheckSum(myProgram);

            return (true);
        }

        /// <summary>
        /// Open a PGMFFile and set the hole PGMF-Data 
        /// </summary>
        /// <param name="fs">reading Filestream</param>
        public void readProgrammData(FileStream fs)
        {
            try
            {
                BinaryReader bReader = new BinaryReader(fs, Encoding.GetEncoding(28591));   // Latin-1: a name's chars are its bytes

                // The header supplies BlockCount, which sets how many info blocks follow and so
                // how far the rest of the stream is read.
                myHeaderBlock = new Header_Block(bReader);
                // A header that identifies itself as an SYLEVO block is rejected here, so SYLEVO files
                // cannot be opened as program files.
                if (myHeaderBlock.isSYLEVOBlock())
                {
                    throw new Exception("PGMF Header_Block is corrupt!");
                }
                myInfoBlock = new Info_Block[myHeaderBlock.BlockCount];

                for (int number = 0; number < myHeaderBlock.BlockCount; number++)
                {
                    myInfoBlock[number] = new Info_Block(bReader);

                    // Each info block is followed straight away by its records, so the records
                    // must be consumed here in the same pass before the next info block can be
                    // read.
                    switch ((int)myInfoBlock[number].BlockFingerprint)
                    {
                        // Allgemeine Informationen "ALLGN_INFO_1010"
                        case (int)FINGER_PRINT.PGMF_GENERAL_INFO:
                            // A second block of the same fingerprint replaces the array built from
                            // the first.
                            myGeneralInformation = new General_Information[myInfoBlock[number].RecordCount];
                            for (short recordNumber = 0; recordNumber < myInfoBlock[number].RecordCount; recordNumber++)
                            {
                                myGeneralInformation[recordNumber] = new General_Information(bReader);
                            }
                            break;

                        // Programm data "PROGRAMM_1020"
                        case (int)FINGER_PRINT.PGMF_PROGRAM:
                            myProgram = new Program[myInfoBlock[number].RecordCount];
                            for (short recordNumber = 0; recordNumber < myInfoBlock[number].RecordCount; recordNumber++)
                            {
                                myProgram[recordNumber] = new Program(bReader);
                            }
                            break;
                        default:
                            // An unknown fingerprint stops the read; the fields already assigned
                            // from earlier blocks stay in place.
                            throw new Exception("unknown FINGER_PRINT");
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Copies the table back into myProgram only when a user edit has been recorded; otherwise
        /// myProgram is left as it is.
        /// </summary>
        public void AcceptChanges()
        {
            if (this._myProgramDataTableChanged)
            {
                this.myProgrammData_AcceptChanges();
            }
        }

        void myProgrammData_AcceptChanges()
        {
            myProgrammData_AcceptChanges(_myProgramDataTable);
        }

        void myProgrammData_AcceptChanges(DataTable _myProgramDataTable)
        {
            // AcceptChanges commits the pending row edits before the rows are read, so the values
            // copied are the current ones.
            _myProgramDataTable.AcceptChanges();
            Program[] myNewProgram = new Program[_myProgramDataTable.Rows.Count];
            for (int lp = 0; lp < _myProgramDataTable.Rows.Count; lp++)
            {
                myNewProgram[lp] = new Program();
                // Values go through ToString and float.Parse, so they follow the current culture,
                // which matches the strings written by the bulk editors with ToString in the same
                // culture.
                myNewProgram[lp].DurationDistance = float.Parse(_myProgramDataTable.Rows[lp]["duration"].ToString());
                myNewProgram[lp].PulseSlopeWatts = float.Parse(_myProgramDataTable.Rows[lp]["psw_value"].ToString());
                myNewProgram[lp].RollingFriction = float.Parse(_myProgramDataTable.Rows[lp]["rolling"].ToString());
            }
            // The new array has one Program per table row, so the number of rows in the table sets
            // the segment count; lp and total are not copied back.
            myProgram = myNewProgram;
            return;
        }

        public void saveProgrammData(FileStream fs)
        {
            // The table is copied into myProgram first, so the checksum and the written records
            // reflect the latest edits.
            this.AcceptChanges();

            BinaryWriter bWriter = new BinaryWriter(fs, Encoding.GetEncoding(28591));   // Latin-1: a name's chars are its bytes
            // Record 0 always gets a freshly computed checksum before anything is written.
            this.myGeneralInformation[0].CheckSum = this.getCheckSum(myProgram);
            // The write order mirrors readProgrammData exactly: header, then each info block
            // followed by its records.
            myHeaderBlock.write(bWriter);
            for (int number = 0; number < myHeaderBlock.BlockCount; number++)
            {
                myInfoBlock[number].write(bWriter);

                switch ((int)myInfoBlock[number].BlockFingerprint)
                {
                    case (int)FINGER_PRINT.PGMF_GENERAL_INFO:
                        for (short recordNumber = 0; recordNumber < myInfoBlock[number].RecordCount; recordNumber++)
                        {
                            // Other General_Information records only get a computed checksum when
                            // theirs is still zero.
                            if (myGeneralInformation[recordNumber].CheckSum == 0x00)
                            {
                                myGeneralInformation[recordNumber].CheckSum = this.getCheckSum(myProgram);
                            }
                            myGeneralInformation[recordNumber].write(bWriter);
                        }
                        break;

                    case (int)FINGER_PRINT.PGMF_PROGRAM:
                        // The loop count comes from the info block's RecordCount, not from
                        // myProgram.Length, so the two have to agree after rows were added or
                        // removed in the table.
                        for (short recordNumber = 0; recordNumber < myInfoBlock[number].RecordCount; recordNumber++)
                        {
                            myProgram[recordNumber].write(bWriter);
                        }
                        break;
                    default:
                        throw new Exception("unknown FINGER_PRINT");
                }
            }
        }

        /// <summary>
        /// Rounds every psw_value in the table to the given digits and copies the rows into
        /// myProgram; it returns at once if another editor holds the guard flag.
        /// </summary>
        public void roundPSWValue(int digits)
        {
            if (_pgmfchangingInProgress)
                return;

            _pgmfchangingInProgress = true;
            for (int lp = 0; lp < _myProgramDataTable.Rows.Count; lp++)
            {
                float pswValue = float.Parse(_myProgramDataTable.Rows[Math.Max(0, lp)]["psw_value"].ToString());

                // Math.Round rounds midpoints to the even digit, so 2.25 with one digit becomes
                // 2.2 while 2.35 is stored as a float slightly off the midpoint and follows that
                // stored value.
                _myProgramDataTable.Rows[lp]["psw_value"] = Math.Round(pswValue, digits).ToString();
            }
            this.myProgrammData_AcceptChanges();
            _pgmfchangingInProgress = false;
        }
        /// <summary>
        /// Clamps psw_value from below, for example with 0 a value of -1.5 becomes 0 and 2 is left
        /// as it is, then copies the rows into myProgram.
        /// </summary>
        public void setMinPSWValue(double MinValue)
        {
            if (_pgmfchangingInProgress)
                return;

            _pgmfchangingInProgress = true;
            for (int lp = 0; lp < _myProgramDataTable.Rows.Count; lp++)
            {
                double pswValue = float.Parse(_myProgramDataTable.Rows[Math.Max(0, lp)]["psw_value"].ToString());

                pswValue = Math.Max(pswValue, MinValue);
                _myProgramDataTable.Rows[lp]["psw_value"] = pswValue.ToString();
            }
            this.myProgrammData_AcceptChanges();
            _pgmfchangingInProgress = false;
        }
        /// <summary>
        /// Clamps psw_value from above the same way, for example with 8 a value of 9.5 becomes 8,
        /// then copies the rows into myProgram.
        /// </summary>
        public void setMaxPSWValue(double MaxValue)
        {
            if (_pgmfchangingInProgress)
                return;

            _pgmfchangingInProgress = true;
            for (int lp = 0; lp < _myProgramDataTable.Rows.Count; lp++)
            {
                double pswValue = float.Parse(_myProgramDataTable.Rows[Math.Max(0, lp)]["psw_value"].ToString());

                pswValue = Math.Min(pswValue, MaxValue);

                _myProgramDataTable.Rows[lp]["psw_value"] = pswValue.ToString();
            }
            this.myProgrammData_AcceptChanges();
            _pgmfchangingInProgress = false;
        }

        /// <summary>
        /// Sets the same rolling friction on every row; it does not check the guard flag first, but
        /// sets it so the column-change handler ignores these writes, and clears it at the end.
        /// </summary>
        public void setRollingFriction(double RFValue)
        {
            _pgmfchangingInProgress = true;
            for (int lp = 0; lp < _myProgramDataTable.Rows.Count; lp++)
            {
                _myProgramDataTable.Rows[lp]["rolling"] = RFValue.ToString();
            }
            this.myProgrammData_AcceptChanges();
            _pgmfchangingInProgress = false;
        }

		/// <summary>
		/// adds a new PGMFFile-data to the object
		/// </summary>
		/// <param name="addPGMFData">PGMF_Data-Object</param>
		/// <returns>the PGMF-Data-Object (itself)</returns>
        PGMF_Data addPGMFData(PGMF_Data addPGMFData)
        {
            // Appends another program to this one: records must share the time/distance basis, the
            // course names are joined, totals added and the other program's segments copied after
            // this one's.
            if (this.myGeneralInformation[0].TimeDist != addPGMFData.myGeneralInformation[0].TimeDist)
                throw new ArgumentException("unequal type of program for addition!");

            // Slot 0 takes the general-information block and slot 1 the program block, whatever
            // order they had in this object.
            Info_Block[] newInfoBlock = new Info_Block[2];
            General_Information[] newGInfoBlock = null;
            Program[] newProgram = null;

            for (int number = 0; number < this.myHeaderBlock.BlockCount; number++)
            {
                switch ((int)this.myInfoBlock[number].BlockFingerprint)
                {
                    // Allgemeine Informationen "ALLGN_INFO_1010"
                    case (int)FINGER_PRINT.PGMF_GENERAL_INFO:
                        // The same Info_Block and General_Information objects are reused, not
                        // copied, so the name, total and record count changes below act on this
                        // object's own blocks.
                        newInfoBlock[0] = this.myInfoBlock[number];
                        newGInfoBlock = this.myGeneralInformation;
                        break;

                    // Programm data "PROGRAMM_1020"
                    case (int)FINGER_PRINT.PGMF_PROGRAM:
                        newInfoBlock[1] = this.myInfoBlock[number];
                        newProgram = this.myProgram;
                        break;
                }
            }
            for (short number = 0; number < addPGMFData.myHeaderBlock.BlockCount; number++)
            {
                switch ((int)addPGMFData.myInfoBlock[number].BlockFingerprint)
                {
                    // Allgemeine Informationen "ALLGN_INFO_1010"
                    case (int)FINGER_PRINT.PGMF_GENERAL_INFO:
                        // Names are joined with an underscore, for example "Alpe" and "Loop" give
                        // "Alpe_Loop", and the CourseName setter then cuts the result to 17
                        // characters.
                        string NewCourseName = newGInfoBlock[0].CourseName.ToString() + "_"
                                             + addPGMFData.myGeneralInformation[0].CourseName.ToString();
                        newGInfoBlock[0].CourseName = NewCourseName;
                        newGInfoBlock[0].TotalTimeDist += addPGMFData.myGeneralInformation[0].TotalTimeDist;
                        break;

                    // Programm data "PROGRAMM_1020"
                    case (int)FINGER_PRINT.PGMF_PROGRAM:
                        // With 3 records here and 2 in the other program, lastSavePosition is 3,
                        // RecordCount becomes 5 and the added records land at indexes 3 and 4.
                        int lastSavePosition = newInfoBlock[1].RecordCount;
                        newInfoBlock[1].RecordCount += addPGMFData.myInfoBlock[number].RecordCount;
                        Program[] extendLastProgram = new Program[newInfoBlock[1].RecordCount];
                        for (int lp = 0; lp < newProgram.Length; lp++)
                        {
                            extendLastProgram[lp] = newProgram[lp];
                        }
                        newProgram = extendLastProgram;
                        for (int newlp = 0; newlp < addPGMFData.myInfoBlock[number].RecordCount; newlp++)
                        {
                            // Appended segments are new Program objects holding copies of the
                            // three values, so later edits to the other program do not reach this
                            // one.
                            newProgram[lastSavePosition + newlp] = new Program();
                            newProgram[lastSavePosition + newlp].DurationDistance = addPGMFData.myProgram[newlp].DurationDistance;
                            newProgram[lastSavePosition + newlp].PulseSlopeWatts = addPGMFData.myProgram[newlp].PulseSlopeWatts;
                            newProgram[lastSavePosition + newlp].RollingFriction = addPGMFData.myProgram[newlp].RollingFriction;
                        }

                        break;
                }

                // These assignments run at the end of every pass over the other program's blocks,
                // so the fields always hold the latest merged state.
                this.myInfoBlock = newInfoBlock;
                this.myGeneralInformation = newGInfoBlock;
                this.myProgram = newProgram;
            }

            return this;
        }

        public bool PGMFChangingInProgress
        {
            get
            {
                return(_pgmfchangingInProgress);
            }
        }

		/// <summary>
		/// recalculate the total Column
		/// </summary>
		/// <param name="lp">Number of the Programm-Row - 1</param>
        void recalculateProgramDataTable(int lp)
        {
            // Recomputes the running total column from row lp to the end; negative starts are
            // clamped to 0 and the guard flag keeps its own writes to the total column from
            // re-entering the handler.
            if (_pgmfchangingInProgress)
                return;

            if(lp < 0)
                lp = 0;
            _pgmfchangingInProgress = true;
            // The total column is read-only for users and is opened only while this method writes
            // to it, then locked again below.
            _myProgramDataTable.Columns["total"].ReadOnly = false;
            // The running total restarts from the total of the row just before the start row. For
            // example, a start of 3 continues from the total in row 2; a start of 0 from 0.
            float total = (lp == 0) ? 0 : float.Parse(_myProgramDataTable.Rows[Math.Max(0,lp - 1)]["total"].ToString());
            // Starting at 0 with durations 100, 200 and 150, the totals become 100, 300 and 450.
            for (; lp < _myProgramDataTable.Rows.Count; lp++)
            {
                float pswValue = float.Parse(_myProgramDataTable.Rows[Math.Max(0, lp)]["psw_value"].ToString());
                float duration = float.Parse(_myProgramDataTable.Rows[Math.Max(0, lp)]["duration"].ToString());
                total += duration;
                _myProgramDataTable.Rows[lp]["total"] = total.ToString();
            }
            _myProgramDataTable.Columns["total"].ReadOnly = true;
            _pgmfchangingInProgress = false;
        }

		/// <summary>
		/// Column of ProgramDataTable changed..
		/// -> recalculateProgramDataTable(Row of the changed value)
		/// </summary>
		/// <param name="sender">Sender-Object</param>
		/// <param name="e">Event-Object</param>
        public void PGMFDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Writes made by an editor holding the guard flag are ignored; only outside edits set
            // the changed flag and refresh the totals.
            if (_pgmfchangingInProgress)
                return;
            _myProgramDataTableChanged = true;
            // lp holds the 1-based row number, so minus 2 gives the index of the row before the
            // changed one; an edit in the row with lp 4 (index 3) recalculates from index 2, and
            // rows 1 and 2 clamp to 0.
            int lp = Math.Max(0, int.Parse(e.Row["lp"].ToString()) - 2);

            this.recalculateProgramDataTable(lp);
            return;
        }


		/// <summary>
		/// Create a new DataTable from all the Program-Data of the PGMF-File
		/// </summary>
		/// <returns>DataTable (same as. ProgramDataTable)</returns>
        private DataTable makeProgramDataTable()
        {
            // Each call makes a new table and replaces the field, so a handler attached to an
            // earlier table does not carry over and has to be attached again.
            _myProgramDataTable = new DataTable("ProgramData");
            DataColumn lpColumn = new DataColumn("lp",typeof(int));
            lpColumn.ReadOnly = true;
            _myProgramDataTable.Columns.Add(lpColumn);
            DataColumn durationColumn = new DataColumn("duration", typeof(float));
            _myProgramDataTable.Columns.Add(durationColumn);
            DataColumn totalColumn = new DataColumn("total", typeof(float));
            _myProgramDataTable.Columns.Add(totalColumn);
            DataColumn pswValueColumn = new DataColumn("psw_value", typeof(float));
            _myProgramDataTable.Columns.Add(pswValueColumn);
            DataColumn rollingColumn = new DataColumn("rolling", typeof(float));
            _myProgramDataTable.Columns.Add(rollingColumn);
            float myTotal = 0.0f;
            for (int lp = 0; lp < this.myProgram.Length; lp++)
            {
                Program myProgramm = this.myProgram[lp];
                DataRow myRow = _myProgramDataTable.NewRow();
                // lp is 1-based and read-only, and PGMFDataTable_ColumnChanged relies on that
                // numbering.
                myRow["lp"] = lp + 1;
                myRow["duration"] = myProgramm.DurationDistance;
                myTotal += myProgramm.DurationDistance;
                // total is the cumulative duration up to and including this row, for example
                // durations 100 and 200 give 100 and 300.
                myRow["total"] = myTotal;
                myRow["psw_value"] = myProgramm.PulseSlopeWatts;
                myRow["rolling"] = myProgramm.RollingFriction;
                _myProgramDataTable.Rows.Add(myRow);
            }
            _myProgramDataTable.Columns["total"].ReadOnly = true;
            return (_myProgramDataTable);
        }

		/// <summary>
		/// readonly property, 
		/// creates a new ProgramDataTable (if not exists) and them returns this DataTable
		/// </summary>
		/// <returns>the DataTable of the Programm Table</returns>
        public DataTable ProgramDataTable
        {
            get
            {
                // The table is built on first access only; later reads return the same object even
                // if myProgram has been replaced since.
                if (_myProgramDataTable == null)
                    return (this.makeProgramDataTable());
                return (_myProgramDataTable);
            }
        }

		/// <summary>
		/// assign EventHandler for ColumnChanged-Event
		/// </summary>
		/// <param name="ColumnChangeHandle">new EventHandler</param>
        public void setColumnChangeHandler(DataColumnChangeEventHandler ColumnChangeHandle)
        {
            // When the table has not been created yet, nothing is attached, so ProgramDataTable
            // must be read before this call.
            if(_myProgramDataTable!=null)
            { 
               _myProgramDataTable.ColumnChanged += new DataColumnChangeEventHandler(ColumnChangeHandle);
            }
        }

        /// <summary>
        /// Import the selected GPX-File to the Workbench
        /// </summary>
        /// <param name="CourseName">String with the Name of the Course</param>
        /// <param name="_myGPXData">GPX_Data-Object</param>
        /// <param name="_mySYLEVOData">SYLEVO_Data-Object</param>
        /// <returns>true if succeed / false if failed</returns>
        public Boolean importGPXFile(String CourseName, GPX_Data _myGPXData, SYLEVO_Data _mySYLEVOData)
        {
            // Rebuilds the object from GPX points in the same two-block layout as
            // importAlitudeFile, except that each segment takes the distance stored on its own
            // point; it returns false when either argument is null.
            if (_myGPXData == null || _mySYLEVOData == null)
                return (false);

            this.myHeaderBlock = new Header_Block();
            this.myHeaderBlock.FileFingerprint = (short)FINGER_PRINT.CATALYST_FILE;
            this.myHeaderBlock.BlockCount = 0x0002;
            this.myHeaderBlock.FileVersion = 0x0064;

            myInfoBlock = new Info_Block[2];
            myInfoBlock[0] = new Info_Block();
            myInfoBlock[0].BlockVersion = 0x0064;
            myInfoBlock[0].BlockFingerprint = (short)FINGER_PRINT.PGMF_GENERAL_INFO;
            myInfoBlock[0].RecordCount = 0x01;
            myInfoBlock[0].RecordSize = 0x0046;

            myGeneralInformation = new General_Information[1];
            myGeneralInformation[0] = new General_Information(CourseName, 0f);

            myInfoBlock[1] = new Info_Block();
            myInfoBlock[1].BlockVersion = 0x0064;
            myInfoBlock[1].BlockFingerprint = (short)FINGER_PRINT.PGMF_PROGRAM;
            myInfoBlock[1].RecordSize = 0x000C;
            // n points give n - 1 segments, so the point list needs at least two entries.
            myInfoBlock[1].RecordCount = _myGPXData.Count - 1;

            myProgram = new Program[myInfoBlock[1].RecordCount];
            this.myGeneralInformation[0].TotalTimeDist = 0f;
            // The start altitude is the elevation of the first point.
            this.AltitudeStart = _myGPXData[0].ele;

            for (int number = 0; number < myInfoBlock[1].RecordCount; number++)
            {
                double myEle = _myGPXData[number].ele;
                double myNextEle = _myGPXData[number + 1].ele;

                float nextSlope = 0.0f;
                // Every segment, the last one too, gets the slope to its following point.
                nextSlope = (float)Math.Round(SYLEVO_WB_Tools.getSlope(myEle, myNextEle, _myGPXData[number].distance),1);
                // The distances are summed and rounded to whole units after the loop, for example
                // 120.4 + 80.3 = 200.7 becomes 201.
                this.myGeneralInformation[0].TotalTimeDist += _myGPXData[number].distance;
                myProgram[number] = new Program((float)_myGPXData[number].distance, nextSlope);
            }
            // Maximum Distance
            this.myGeneralInformation[0].TotalTimeDist = Math.Round(this.myGeneralInformation[0].TotalTimeDist, 0);

            // The table is built here from the new segments, replacing any earlier table and the
            // handlers attached to it.
            this.makeProgramDataTable();
            // The checksum is set from the new segments before the method reports success.
            this.myGeneralInformation[0].CheckSum = this.getCheckSum(myProgram);
            return (true);
        }

        public void SmoothPgmfdata(int Factor, String pswValueTyp = "Slope")
        {
            // Only the exact string "Alitude" (the chart type combo's item) selects altitude
            // smoothing; every other value smooths the slope.
            if (pswValueTyp == "Alitude")
            {
                SmoothAltitude(Factor);
            }
            else
            {
                SmoothSlope(Factor);
            }

        }

        /// <summary>
        /// Replaces each psw_value from row index 2 to Count - 3 with the mean of a window of
        /// neighbours and copies the rows into myProgram; tables with fewer than 5 rows are left
        /// unchanged.
        /// </summary>
        void SmoothSlope(int Factor)
        {
            _pgmfchangingInProgress = true;
            this._myProgramDataTable.Columns["psw_value"].ReadOnly = false;

            for (int lp = 2; lp < _myProgramDataTable.Rows.Count - 2; lp++)
            {
                int pswvaluesCount = 0;
                double pswValue = 0.0;
                int lp2;
                // The window runs from lp - Factor up to but not including lp + Factor, clipped to
                // [0, Count - 1); with Factor 2 and lp 5 it averages rows 3, 4, 5 and 6.
                for (lp2 = Math.Max(lp - Factor, 0); lp2 < Math.Min(lp + Factor, _myProgramDataTable.Rows.Count - 1); lp2++)
                {
                    pswValue += double.Parse(_myProgramDataTable.Rows[lp2]["psw_value"].ToString());
                    pswvaluesCount++;
                }
                // Rows are overwritten in place, so later windows already see the smoothed values
                // of earlier rows; a Factor of 0 leaves the window empty and the division gives
                // NaN.
                double newPswValue = pswValue / pswvaluesCount;
                this._myProgramDataTable.Rows[lp]["psw_value"] = newPswValue.ToString();
            }

            this._myProgramDataTable.Columns["psw_value"].ReadOnly = false;
            // Durations are not touched, so the total column stays valid without a recalculation.
            this.myProgrammData_AcceptChanges();
            _pgmfchangingInProgress = false;
        }

        /// <summary>
        /// Runs the same windowed averaging over psw_value as SmoothSlope, over the same row range,
        /// then copies the rows into myProgram.
        /// </summary>
        void SmoothAltitude(int Factor)
        {
            _pgmfchangingInProgress = true;
            this._myProgramDataTable.Columns["psw_value"].ReadOnly = false;

            for (int lp = 2; lp < _myProgramDataTable.Rows.Count - 2; lp++)
            {
                int pswvaluesCount = 0;
                double pswValue = 0.0;
                int lp2;
                for (lp2 = Math.Max(lp - Factor, 0); lp2 < Math.Min(lp + Factor, _myProgramDataTable.Rows.Count - 1); lp2++)
                {
                    pswValue += double.Parse(_myProgramDataTable.Rows[lp2]["psw_value"].ToString());
                    pswvaluesCount++;
                }
                double newPswValue = pswValue / pswvaluesCount;
                this._myProgramDataTable.Rows[lp]["psw_value"] = newPswValue.ToString();
            }

            this._myProgramDataTable.Columns["psw_value"].ReadOnly = false;
            this.myProgrammData_AcceptChanges();
            _pgmfchangingInProgress = false;
        }

        #region "Underlying PGMF-DataStructure"
        /// <summary>
        /// this Class-Object represent the General_Information_Block of
        /// the PGMF-File
        /// </summary>
        public class General_Information
        {
            uint _checkSum;
            /// <summary>
            /// The name is kept as a raw char array so it can be written back with the same length
            /// it was read with.
            /// </summary>
            char[] _courseName;
            public int WattSlopePulse;
            public int TimeDist;
            double _totalTimeDist;
            double _energyCons;
            public double AltitudeStart;
            public int BrakeCategory;

            /// <summary>
            /// The numeric values of these enums are what is stored in WattSlopePulse and TimeDist
            /// on disk.
            /// </summary>
            internal enum ProgramType
            {
                Watt, Slope, Pulse
            };
            internal enum ProgramBased
            {
                Time, Distance
            };

            /// <summary>
            /// CheckSum of the Program/PGMF-File
            /// </summary>
            public uint CheckSum
            {
                get { return _checkSum; }
                set { _checkSum = value; }
            }

            /// <summary>
            /// Name of the Course / Program
            /// max. 34
            /// </summary>
            public string CourseName
            {
                get
                {
                    // A record built without a name returns null here instead of an empty string.
                    if (_courseName == null)
                        return (null);
                    return (SYLEVO_WB_Tools.convertCharArrToStr(this._courseName));
                }
                set
                {
                    // Names longer than 17 characters keep only their first 17; a null name throws
                    // at the length check.
                    if (value.Length > 17)
                        value = value.Remove(17);
                    // The array is built with length 34, the size the reader expects and the
                    // writer emits.
                    _courseName = SYLEVO_WB_Tools.convertStr2CharArr(value, 34);
                }
            }

            /// <summary>
            /// total distance / allover time
            /// </summary>
            public double TotalTimeDist 
            {
                get { return _totalTimeDist; }
                set { _totalTimeDist = value; }
            }

            /// <summary>
            /// energy-consumption of hole programm
            /// </summary>
            public double EnergyCons
            {
                get { return _energyCons; }
                set { _energyCons = value; }
            }

            /// <summary>
            /// read the General_Information_Block from the PGMF-File
            /// </summary>
            /// <param name="bReader">BinaryReader</param>
            public General_Information(BinaryReader bReader)
            {
                // Reads the 70-byte record in a fixed order; write must keep the same order and
                // sizes, and with the Latin-1 reader the 34 name characters take 34 bytes.
                this.CheckSum = bReader.ReadUInt32();
                this._courseName = bReader.ReadChars(34);
                this.WattSlopePulse = bReader.ReadInt32();
                this.TimeDist = bReader.ReadInt32();
                this.TotalTimeDist = bReader.ReadDouble();
                this.EnergyCons = bReader.ReadDouble();
                this.AltitudeStart = bReader.ReadSingle();
                this.BrakeCategory = bReader.ReadInt32();
            }

            /// <summary>
            /// default constructor for a General_Information_Block-Object
            /// </summary>
            /// <param name="newCourseName"></param>
            /// <param name="newTotalDistance"></param>
            public General_Information(string newCourseName, double newTotalDistance)
            {
                // Starts as a slope program based on distance with a zero checksum, so the
                // checksum is computed later when it is read or saved.
                this.CheckSum = 0x00;
                this.CourseName = newCourseName;
                this.WattSlopePulse = (int)ProgramType.Slope;
                this.TimeDist = (int)ProgramBased.Distance;
                this.TotalTimeDist = newTotalDistance;
                this.EnergyCons = 0;
                this.AltitudeStart = 0.0;
                this.BrakeCategory = 0;
            }

            /// <summary>
            /// default constructor for a General_Information_Block-Object
            /// </summary>
            /// <param name="newCourseName"></param>
            /// <param name="newTotalDistance"></param>
            public General_Information(char[] newCourseName, double newTotalDistance)
            {
                // The array is stored as given without trimming or resizing, so it must have 34
                // elements or the written record will not be 70 bytes.
                this.CheckSum = 0x00;
                this._courseName = newCourseName;
                this.WattSlopePulse = (int)ProgramType.Slope;
                this.TimeDist = (int)ProgramBased.Distance;
                this.TotalTimeDist = newTotalDistance;
                this.EnergyCons = 0;
                this.AltitudeStart = 0.0;
                this.BrakeCategory = 0;
            }

            /// <summary>
            /// writes the General_Information_Block to the PGMF-File
            /// </summary>
            /// <param name="bWriter">BinaryWriter-Object</param>
            public void write(BinaryWriter bWriter)
            {
                // Field order and sizes mirror the reading constructor exactly.
                bWriter.Write(this._checkSum);
                bWriter.Write(this._courseName);
                bWriter.Write(this.WattSlopePulse);
                bWriter.Write(this.TimeDist);
                bWriter.Write(this.TotalTimeDist);
                bWriter.Write(this.EnergyCons);
                // The cast keeps the altitude a 4-byte float on disk.
                bWriter.Write((float)this.AltitudeStart);
                bWriter.Write(this.BrakeCategory);
            }
        }

		/// <summary>
		/// class that represent a Program-Data/Value
		/// </summary>
        public class Program
        {
            /// <summary>
            /// Duration in Meters/sec
            /// </summary>
            public float DurationDistance;
            /// <summary>
            /// Slope/Pulse/Watt Value depend on the Programtype
            /// </summary>
            public float PulseSlopeWatts;
            /// <summary>
            /// Rolling Friction it's a constant..
            /// </summary>
            public float RollingFriction;

            /// <summary>
            /// Constant: Rolling Friction
            /// </summary>
            public const float ROLLING_FRICTION = 4.6007e-41f;

            /// <summary>
            /// Contructor takes Distance and Slope (Values)
            /// </summary>
            /// <param name="_Distance">Distance</param>
            /// <param name="_Slope">Slope</param>
            public Program(float _Distance, float _Slope)
            {
                // Every new segment gets the ROLLING_FRICTION constant; only segments read from a
                // file or set through the table carry another value.
                DurationDistance = _Distance;
                PulseSlopeWatts = _Slope;
                RollingFriction = ROLLING_FRICTION;
            }

            /// <summary>
            /// Constructor reads next Program-Block from a File using the given BinaryReader
            /// </summary>
            /// <param name="bReader">BinaryReader</param>
            public Program(BinaryReader bReader)
            {
                // Reads the three 4-byte floats of a 12-byte record in the order the writer emits
                // them.
                this.DurationDistance = bReader.ReadSingle();
                this.PulseSlopeWatts = bReader.ReadSingle();
                this.RollingFriction = bReader.ReadSingle();
            }
	
            /// <summary>
            /// writes the Program-Block to the PGMF-File
            /// </summary>
            /// <param name="bWriter">BinaryWriter</param>
            public void write(BinaryWriter bWriter)
            {
                // The order must match the reading constructor: duration or distance, psw value,
                // rolling friction.
                bWriter.Write(this.DurationDistance);
                bWriter.Write(this.PulseSlopeWatts);
                bWriter.Write(this.RollingFriction);
            }

            /// <summary>
            /// default constructor for a empty Program-Object
            /// </summary>
            public Program()
            {
                // Used when the table rows are copied back; the fields are set from the row values
                // straight after construction.
                DurationDistance = 0.0f;
                PulseSlopeWatts = 0.0f;
                RollingFriction = ROLLING_FRICTION;
            }
        }
        #endregion
    }
}
