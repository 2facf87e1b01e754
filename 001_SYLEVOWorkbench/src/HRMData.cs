/*
 * Parses a heart-rate recording from an HRM text file with bracketed section headers, and saves or
 * restores it in binary form. GeneralParameter reads the key=value lines after [Params]. From
 * Version and the SMode flag string it works out which tab-separated columns each sample carries
 * and at which index. ExtendedHRData.readHRMData then reopens the file, seeks [HRData] and turns
 * each line into a sample, stamping a time of day and a cumulative distance that both advance by
 * Interval. HRMData keeps both and looks samples up by time or, with linear interpolation, by
 * distance; each binary constructor must read fields in exactly the order its write method emits
 * them.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace SYLEVO_Workbench
{
    public class HRMData
    {
        /// <summary>
        /// Reads one line through sr and compares it with searchStr by exact, case-sensitive
        /// equality, so a trailing space makes it fail. At end of stream ReadLine returns null and
        /// the result is false for any non-null searchStr. fs.Position is saved before the read and
        /// set back after it.
        /// </summary>
        public static bool isNextElementEQ(FileStream fs, StreamReader sr, string searchStr)
        {
            long currPos = fs.Position;
            String fileLine = sr.ReadLine();
            fs.Position = currPos;
            return fileLine == searchStr;
        }
        /// <summary>
        /// Wraps fs in a fresh StreamReader for a single check; a null stream throws a plain
        /// Exception before anything is read.
        /// </summary>
        public static bool isNextElementEQ(FileStream fs, String searchStr)
        {
            if (null == fs)
            {
                throw new System.Exception("FileStream fs is null!");
            }
            StreamReader sr = new StreamReader(fs);
            return isNextElementEQ(fs, sr, searchStr);
        }
        /// <summary>
        /// A line counts as a section header when its first character is '[', e.g. "[HRData]" or
        /// "[Note]". Null and empty strings give false instead of throwing on str[0]. The
        /// GeneralParameter constructor and readHRMData use this to stop reading at the next
        /// section.
        /// </summary>
        public static bool isNextElementaAKeywort(String str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return false;
            }
            return ('[' == str[0]);
        }
        /// <summary>
        /// Scans line by line for an exact match and returns the stream position taken before that
        /// line was read, or -1 at end of stream. Because the reader buffers, that position is
        /// where the underlying stream stood, not the byte offset of the line. The stream is left
        /// where sr has it, so the caller's next sr.ReadLine() yields the line after the match.
        /// </summary>
        public static long searchElement(FileStream fs, StreamReader sr, String searchStr)
        {
            while (!sr.EndOfStream)
            {
                long currPos = fs.Position;
                String fileLine = sr.ReadLine();
                if (fileLine == searchStr)
                {
                    return currPos;
                }
            }
            return -1;
        }
        /// <summary>
        /// Creates its own StreamReader, which the caller never sees, so only the returned value
        /// and fs.Position are left to continue from; a null stream throws before any reading.
        /// </summary>
        public static long searchElement(FileStream fs, String searchStr)
        {
            if (null == fs)
            {
                throw new System.Exception("FileStream fs is null!");
            }
            StreamReader sr = new StreamReader(fs);
            return searchElement(fs, sr, searchStr);
        }

        /// <summary>
        /// Holds the [Params] settings and the column layout of sample lines derived from them.
        /// Each *Index field is the zero-based tab column of that value, or -1 when absent.
        /// Example: Version 106 with SMode "11100000" gives HRIndex 0, SpeedIndex 1, CadenceIndex
        /// 2, AltitudeIndex 3 and PowerIndex -1. Text parsing fills the indices; the binary
        /// constructor reads them back as stored.
        /// </summary>
        public class GeneralParameter
        {
            /// <summary>
            /// -1 marks a column the sample lines do not contain; the text constructor replaces it
            /// only for HR, speed, cadence, altitude and power.
            /// </summary>
            private int _HRIndex = -1;
            private int _SpeedIndex = -1;
            private int _CadenceIndex = -1;
            private int _AltitudeIndex = -1;
            private int _PowerIndex = -1;
            private int _isPowerLRBalAndPedIndex = -1;
            private int _AirPressureIndex = -1;

            /// <summary>
            /// isSpeed, isCadence, isAlitude, isPower, isHR_CCData and isUS_Euro require a Version
            /// of at least 106, and isAirPressure at least 107. Below that they return false
            /// without touching SMode, so a file without a Version key (left at 0) yields only
            /// heart rate.
            /// </summary>
            public int Version;             //=106 (ist im Grunde die Version der Software) SyleVo: Version=104  in aelteren Dateien kommt der Parametereintrag noch nicht vor !siehe isSpeed()
            //[Note]                        bei neueren Dateien, scheint Version keinen Unterschied zu machen bei speed (bei V107 muss auch Disance da sein
            //[IntTimes]
            //[ExtraData
            public int Monitor;             //331     diese und folgende Werte der Software unbekannt SyleVo: Monitor=0
            public int Mode;                //0                    SyleVo: Mode=2
            /// <summary>
            /// The flag methods read single characters by position: [0] speed, [1] cadence, [2]
            /// altitude, [3] power, [6] isHR_CCData, [7] isUS_Euro, [8] isAirPressure; only '1'
            /// counts as set. Once Version passes the threshold, a null SMode or one too short for
            /// the position throws instead of returning false.
            /// </summary>
            public string SMode;            //11100000     gibt die Möglichkeiten an : 1. bit = Speed/Distance, 2. = Cadence, 3. = Altitude, 4.= Power(W/kg), 5. =Bike1/Bike2, 6. = Multisport 7. =CC Data 8. = US/Non_US units  	// SMode=10001000   SyleVo: SMode=1110?00
            //[Summary_123]
            public string Date;             //20050116 Trainings Datum
            public string StartTime;        //09:56:22 Start der Aufzeichnung
            /// <summary>
            /// Built from Date and StartTime at the end of each constructor and not written by
            /// write; stays default(DateTime) when the length test on either string fails.
            /// </summary>
            public DateTime RecordTime;
            public string Length;           //x:08:08 Dauer des Trainings : x = von Sek. 00 bis 99 , Min.00 bis 59 ,Std. 0 bis 999 // Length=0:54:58  SyleVo: Length=3:10:53
            /// <summary>
            /// Seconds between samples, parsed as an integer. It multiplies Speed into stepDist,
            /// advances each sample's currTime by Interval * 1000 ms, and divides the elapsed
            /// seconds in getHRMData4Time.
            /// </summary>
            public int Interval;            //5     Gibt Intervall der Abtastrate an    SyleVo: Interval=1
            //[Summary_TH]
            public int Upper1;              //24250   MaxHerzschlag von Zone 1          SyleVo: Upper1=58
            public int Lower1;              //22678
            public int Upper2;              //22680
            public int Lower2;              //20408
            public int Upper3;              //20410
            public int Lower3;              //15692

            public string Timer1;           //0:55:20    Sec.,Min.,Std. im Trainingsbereich 1  //  Timer1=0:53:20 SyleVo: Timer1=2:40:10 (das sind in der Regel die größten Zeiten
            public string Timer2;           //0:00:00                                          // Timer2=0:00:00 SyleVo: Timer2=0:28:40
            public string Timer3;           //0:00:00                                          // Timer3=0:00:00 SyleVo: Timer3=0:00:00
            public int ActiveLimit;         //0
            public int MaxHR;               //24250
            public int RestHR;              //11339   SyleVo: RestHR=0
            public int StartDelay;          //0

            public int VO2max;              //4133
            public int Weight;              //7645    SyleVo: Weight=0

            public GeneralParameter() 
            {
            }

            /// <summary>
            /// Opens the file itself and closes reader and stream in finally, also when parsing
            /// throws. Reading starts after "[Params]" and stops at the first empty line, the next
            /// '[' line or end of stream. Keys not listed in the switch are ignored, and a repeated
            /// key keeps its last value. Int32.Parse throws FormatException for a non-numeric
            /// integer value. Column indices and RecordTime are worked out only after the streams
            /// are closed.
            /// </summary>
            public GeneralParameter(String FileName)
            {
                FileStream fs = null;
                StreamReader sr = null;
                try
                {
                    fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                    sr = new StreamReader(fs);

                    // [Params] seachen
                    if (-1 == HRMData.searchElement(fs, sr, "[Params]"))
                    {
                        throw new System.Exception(fs.Name + " isn't a HRM-File!\n [Params] is not not available!");
                    }

                    // searchElement consumed the header line through sr, so this is the first
                    // parameter line.
                    String FileLine = sr.ReadLine();

                    // An empty line ends the section, so parameters after a blank line inside
                    // [Params] are not read.
                    while ((!String.IsNullOrEmpty(FileLine)) && (!HRMData.isNextElementaAKeywort(FileLine)))
                    {
                        // Split('=') must give exactly two parts. "Interval=5" passes, while
                        // "Interval" (one part) and "a=b=c" (three parts) throw. "Interval="
                        // passes with an empty value that Int32.Parse then rejects, whereas string
                        // fields such as Timer1 accept it.
                        String[] s = FileLine.Split('=');
                        if (s.Length != 2)
                        {
                            throw new System.Exception(fs.Name + " Paramter corrupt: " + FileLine);
                        }
                        // Key matching is exact and case-sensitive, so "version=106" falls through
                        // and leaves Version at 0.
                        switch (s[0])
                        {
                            case "Version":
                                this.Version = Int32.Parse(s[1]);
                                break;
                            case "Monitor":
                                this.Monitor = Int32.Parse(s[1]);
                                break;
                            case "Mode":
                                this.Mode = Int32.Parse(s[1]);
                                break;
                            case "SMode":
                                this.SMode = s[1];
                                break;
                            case "Date":
                                this.Date = s[1];
                                break;
                            case "StartTime":
                                this.StartTime = s[1];
                                break;
                            case "Length":
                                this.Length = s[1];
                                break;
                            case "Interval":
                                this.Interval = Int32.Parse(s[1]);
                                break;
                            case "Upper1":
                                this.Upper1 = Int32.Parse(s[1]);
                                break;
                            case "Lower1":
                                this.Lower1 = Int32.Parse(s[1]);
                                break;
                            case "Upper2":
                                this.Upper2 = Int32.Parse(s[1]);
                                break;
                            case "Lower2":
                                this.Lower2 = Int32.Parse(s[1]);
                                break;
                            case "Upper3":
                                this.Upper3 = Int32.Parse(s[1]);
                                break;
                            case "Lower3":
                                this.Lower3 = Int32.Parse(s[1]);
                                break;
                            case "Timer1":
                                this.Timer1 = s[1];
                                break;
                            case "Timer2":
                                this.Timer2 = s[1];
                                break;
                            case "Timer3":
                                this.Timer3 = s[1];
                                break;
                            case "ActiveLimit":
                                this.ActiveLimit = Int32.Parse(s[1]);
                                break;
                            case "MaxHR":
                                this.MaxHR = Int32.Parse(s[1]);
                                break;
                            case "RestHR":
                                this.RestHR = Int32.Parse(s[1]);
                                break;
                            case "StartDelay":
                                this.StartDelay = Int32.Parse(s[1]);
                                break;
                            case "VO2max":
                                this.VO2max = Int32.Parse(s[1]);
                                break;
                            case "Weight":
                                this.Weight = Int32.Parse(s[1]);
                                break;
                        }
                        // ReadLine at the end would return null anyway; setting null explicitly
                        // ends the loop through the IsNullOrEmpty test.
                        if (!sr.EndOfStream)
                        {
                            FileLine = sr.ReadLine();
                        }
                        else
                        {
                            FileLine = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (null != sr)
                    {
                        sr.Close();
                    }
                    if (null != fs)
                    {
                        fs.Close();
                    }
                }

                // The counter hands out consecutive indices in the fixed order HR, speed, cadence,
                // altitude, power. That is the same order in which the ExtendedHRData line
                // constructor consumes columns, so changing one order without the other misreads
                // every sample. isHR returns true unconditionally, so HR takes index 0.
                int index = 0;
                if (isHR())
                {
                    _HRIndex = index++;
                }
                if (isSpeed())
                {
                    _SpeedIndex = index++;
                }
                if (isCadence())
                {
                    _CadenceIndex = index++;
                }
                if (isAlitude())
                {
                    _AltitudeIndex = index++;
                }
                if (isPower())
                {
                    _PowerIndex = index++;
                }

                // Date needs at least 8 characters (yyyyMMdd) and StartTime at least 8 (hh:mm:ss,
                // as "09:56:22", or more); shorter ones fall through to the default DateTime.
                // Date or StartTime missing from [Params] stays null and throws here.
                if ((7 < Date.Length) && (7 < StartTime.Length))
                {
                    // Date is read as four year digits, two month digits and two day digits.
                    // StartTime is read as hh:mm:ss, with the separators skipped by Substring(3,
                    // 2) and Substring(6, 2); "09:56:22" gives hour 9, minute 56, second 22.
                    // Non-digit parts throw FormatException, and out-of-range values such as month
                    // 13 make the DateTime constructor throw ArgumentOutOfRangeException.
                    int year = Int32.Parse(Date.Substring(0, 4));
                    int month = Int32.Parse(Date.Substring(4, 2));
                    int day = Int32.Parse(Date.Substring(6, 2));
                    int hour = Int32.Parse(StartTime.Substring(0, 2));
                    int min = Int32.Parse(StartTime.Substring(3, 2));
                    int sec = Int32.Parse(StartTime.Substring(6, 2));
                    this.RecordTime = new DateTime(year, month, day, hour, min, sec);
                }
                else
                {
                    this.RecordTime = new DateTime();
                }
            }

            /// <summary>
            /// Restores the state written by write, so every read must match write's order and type
            /// (Int32 or length-prefixed string); a field added to one needs the same position in
            /// the other. The column indices are taken from the stream rather than recomputed from
            /// SMode; only RecordTime is rebuilt from Date and StartTime. A truncated stream throws
            /// EndOfStreamException.
            /// </summary>
            public GeneralParameter(BinaryReader br)
            {
                this.Version = br.ReadInt32();
                this.Monitor = br.ReadInt32();
                this.Mode = br.ReadInt32();
                this.SMode = br.ReadString();
                this.Date = br.ReadString();
                this.StartTime = br.ReadString();
                this.Length = br.ReadString();
                this.Interval = br.ReadInt32();
                this.Upper1 = br.ReadInt32();
                this.Lower1 = br.ReadInt32();
                this.Upper2 = br.ReadInt32();
                this.Lower2 = br.ReadInt32();
                this.Upper3 = br.ReadInt32();
                this.Lower3 = br.ReadInt32();
                this.Timer1 = br.ReadString();
                this.Timer2 = br.ReadString();
                this.Timer3 = br.ReadString();
                this.ActiveLimit = br.ReadInt32();
                this.MaxHR = br.ReadInt32();
                this.RestHR = br.ReadInt32();
                this.StartDelay = br.ReadInt32();
                this.VO2max = br.ReadInt32();
                this.Weight = br.ReadInt32();
                // The seven column indices come last, in the order write emits them, including the
                // two that text parsing leaves at -1.
                this._HRIndex = br.ReadInt32();
                this._SpeedIndex = br.ReadInt32();
                this._CadenceIndex = br.ReadInt32();
                this._AltitudeIndex = br.ReadInt32();
                this._PowerIndex = br.ReadInt32();
                this._isPowerLRBalAndPedIndex = br.ReadInt32();
                this._AirPressureIndex = br.ReadInt32();

                // Decodes Date and StartTime by the same substring positions as the text
                // constructor, falling back to default(DateTime) when the length test fails.
                if ((7 < Date.Length) && (8 < StartTime.Length))
                {
                    int year = Int32.Parse(Date.Substring(0, 4));
                    int month = Int32.Parse(Date.Substring(4, 2));
                    int day = Int32.Parse(Date.Substring(6, 2));
                    int hour = Int32.Parse(StartTime.Substring(0, 2));
                    int min = Int32.Parse(StartTime.Substring(3, 2));
                    int sec = Int32.Parse(StartTime.Substring(6, 2));
                    this.RecordTime = new DateTime(year, month, day, hour, min, sec);
                }
                else
                {
                    this.RecordTime = new DateTime();
                }
            }

            /// <summary>
            /// BinaryWriter.Write(string) throws ArgumentNullException for null. SMode, Date,
            /// StartTime, Length and the three Timer strings must therefore all be set, i.e. each
            /// key must have appeared in [Params] or been read from a binary stream. Strings get a
            /// length prefix, which ReadString in the binary constructor expects.
            /// </summary>
            public void write(BinaryWriter bw)
            {
                bw.Write(Version);
                bw.Write(Monitor);
                bw.Write(Mode);
                bw.Write(SMode);
                bw.Write(Date);
                bw.Write(StartTime);
                bw.Write(Length);
                bw.Write(Interval);
                bw.Write(Upper1);
                bw.Write(Lower1);
                bw.Write(Upper2);
                bw.Write(Lower2);
                bw.Write(Upper3);
                bw.Write(Lower3);
                bw.Write(Timer1);
                bw.Write(Timer2);
                bw.Write(Timer3);
                bw.Write(ActiveLimit);
                bw.Write(MaxHR);
                bw.Write(RestHR);
                bw.Write(StartDelay);
                bw.Write(VO2max);
                bw.Write(Weight);
                bw.Write(_HRIndex);
                bw.Write(_SpeedIndex);
                bw.Write(_CadenceIndex);
                bw.Write(_AltitudeIndex);
                bw.Write(_PowerIndex);
                bw.Write(_isPowerLRBalAndPedIndex);
                bw.Write(_AirPressureIndex);
            }

            public int HRIndex
            {
                get { return _HRIndex; }
            }

            /// <summary>
            /// Heart rate is treated as present in every file and as the first column of each
            /// sample line.
            /// </summary>
            public bool isHR()
            {
                return true;
            }

            public int SpeedIndex
            {
                get { return _SpeedIndex; }
            }

            /// <summary>
            /// Short-circuit evaluation means SMode is indexed only once Version passes the
            /// threshold. Example: Version 106 with SMode "10001000" gives true, while Version 104
            /// gives false whatever SMode holds.
            /// </summary>
            public bool isSpeed()
            {
                bool erg = Version >= 106 && SMode[0] == '1';
                return erg;
            }
            
            public int CadenceIndex
            {
                get { return _CadenceIndex; }
            }

            public bool isCadence()
            {
                bool erg = Version >= 106 && SMode[1] == '1';
                return erg;
            }

            public int AltitudeIndex
            {
                get { return _AltitudeIndex; }
            }

            public bool isAlitude()
            {
                bool erg = Version >= 106 && SMode[2] == '1';
                return erg;
            }

            public int PowerIndex
            {
                get { return _PowerIndex; }
            }

            public bool isPower()
            {
                bool erg = Version >= 106 && SMode[3] == '1';
                return erg;
            }

            public int PowerLRBalAndPedIndex
            {
                get { return _isPowerLRBalAndPedIndex; }
            }

            /// <summary>
            /// Returns false, so the line constructor never reads a power-balance column and
            /// PowerBalance stays 0 for text-parsed samples.
            /// </summary>
            public bool isPowerLRBalAndPed()
            {
                return false;
            }

            public bool isHR_CCData()
            {
                bool erg = Version >= 106 && SMode[6] == '1';
                return erg;
            }

            public bool isUS_Euro()
            {
                bool erg = Version >= 106 && SMode[7] == '1';
                return erg;
            }

            public int AirPressureIndex
            {
                get { return _AirPressureIndex; }
            }
            
            /// <summary>
            /// With Version 107 or higher this needs a ninth SMode character; an eight-character
            /// string such as "11100000" makes SMode[8] throw IndexOutOfRangeException.
            /// </summary>
            public bool isAirPressure()
            {
                bool erg = Version >= 107 && SMode[8] == '1';
                return erg;
            }
        }
        /// <summary>
        /// Null until read or a constructor sets it; the FileStream constructor sets it only when
        /// the flag after the samples is true. getRecordTime, getInterval, getStartTime, getLength
        /// and the is* wrappers all dereference it.
        /// </summary>
        private HRMData.GeneralParameter myParameter;

        // store all read Data
        private ArrayList myHRData;

        /// <summary>
        /// Casts the stored element back to ExtendedHRData. myHRData holds the samples in file
        /// order, with index i starting i intervals after the start. Out-of-range indices throw
        /// ArgumentOutOfRangeException from ArrayList.
        /// </summary>
        public ExtendedHRData this[int i]
        {
            get
            {
                return (ExtendedHRData)myHRData[i];
            }
            set
            {
                myHRData[i] = value;
            }
        }

        // Note
        private class Note
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }

            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        //IntTimes
        private class IntTimes
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }
            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        // ExtraData
        private class ExtraData
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }
            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }  
        }

        // Summary123
        private class Summary_123
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }

            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }        
        }

        // SummaryTH
        private class Summary_TH
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }

            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        // HRZones
        private class HRZones
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }
            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        // SwapTimes
        private class SwapTimes
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }

            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        // Trip
        private class Trip
        {
            public void read(FileStream fs)
            {
                StreamReader sr = new StreamReader(fs);
            }

            public void read(String FileName)
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                try
                {
                    read(fs);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        // one comlete line for the data collection
        public class ExtendedHRData
        {
            /// <summary>
            /// One sample per instance. stepDist is Speed times Interval, totDist is the sum of the
            /// stepDist of all earlier samples, and currTime is the start time plus one Interval
            /// per earlier sample. The line constructor sets stepDist; readHRMData sets the other
            /// two.
            /// </summary>
            public int HR;
            public double Speed;
            public int Cadence;
            public double Alitude;
            public double Power;
            public int PowerBalance;    // not used
            public double AirPresure;   // not used

            public double stepDist;
            public double totDist;
            public TimeSpan currTime;

            public ExtendedHRData()
            { }

            /// <summary>
            /// Copies every field, so getHRMData4Distance can adjust the copy without touching the
            /// stored sample.
            /// </summary>
            public ExtendedHRData(ExtendedHRData src)
            {
                this.HR = src.HR;
                this.Speed = src.Speed;
                this.Cadence = src.Cadence;
                this.Alitude = src.Alitude;
                this.Power = src.Power;
                this.PowerBalance = src.PowerBalance;
                this.AirPresure = src.AirPresure;

                this.stepDist = src.stepDist;
                this.totDist = src.totDist;

                this.currTime = src.currTime;
            }

            // single line of the HRD file
            public ExtendedHRData(string HRMLine, HRMData.GeneralParameter param)
            {
                // Columns are consumed left to right in the order HR, speed, cadence, altitude,
                // power, power balance, air pressure, with Index advancing only for values the
                // parameters mark present. Example: with HR, speed and cadence present,
                // "120\t250\t85" gives HR 120, raw speed 250 and Cadence 85. A non-integer column
                // throws FormatException and too few columns throw IndexOutOfRangeException; extra
                // trailing columns are ignored. Absent values stay 0.
                String[] HRMParameter = HRMLine.Split('\t');
                if (0 == HRMParameter.Length)
                {
                    return;
                }

                int Index = 0;
                if (param.isHR())
                {
                    this.HR = Int32.Parse(HRMParameter[Index++]);
                }
                if (param.isSpeed())
                {
                    this.Speed = Int32.Parse(HRMParameter[Index++]);
                    // Example: a raw value of 250 gives 250 * 100 / 3600 ≈ 6.94.
                    this.Speed = (this.Speed * 100.0  / 3600.0); // km/h in m/Sek umgerechnet
                }
                // Computed even without a speed column, which gives 0 and so no growth in
                // distance. Example: 6.94 at Interval 5 gives stepDist ≈ 34.7.
                this.stepDist = this.Speed * param.Interval;  // distance per step
                if (param.isCadence())
                {
                    this.Cadence = Int32.Parse(HRMParameter[Index++]);
                }
                if (param.isAlitude())
                {
                    // Altitude, power, balance and air pressure are parsed as integers, so a value
                    // such as "12.5" throws FormatException even though the fields are double.
                    this.Alitude = Int32.Parse(HRMParameter[Index++]);
                }
                if (param.isPower())
                {
                    this.Power = Int32.Parse(HRMParameter[Index++]);
                }
                if (param.isPowerLRBalAndPed())
                {
                    this.PowerBalance = Int32.Parse(HRMParameter[Index++]);
                }
                if (param.isAirPressure())
                {
                    this.AirPresure = Int32.Parse(HRMParameter[Index++]);
                }
            }
            
            public static ArrayList readHRMData(String FileName, HRMData.GeneralParameter param)
            {
                FileStream fs = null;
                StreamReader sr = null;
                ArrayList ergArray = null;
                double totalDist = 0.0;

                // currTime starts at StartTime, and each sample takes it before it is advanced, so
                // sample 0 carries the start time itself.
                TimeSpan currTime = SYLEVO_WB_Tools.ConvertStringToTimeSpan(param.StartTime);

                try
                {
                    // Opens the file a second time, independently of the GeneralParameter
                    // constructor, and closes reader and stream in finally whether or not parsing
                    // throws.
                    fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                    sr = new StreamReader(fs);
                    ergArray = new ArrayList();

                    // [HRData] seachen
                    if (-1 == HRMData.searchElement(fs, sr, "[HRData]"))
                    {
                        throw new System.Exception(fs.Name + " isn't a HRM-File!\n [HRData] is not not available!");
                    }

                    String fileLine = sr.ReadLine();
                    // The end conditions match the [Params] loop: a blank line, a '[' line or end
                    // of stream ends the samples, so a blank line inside [HRData] drops every
                    // sample after it.
                    while ((!String.IsNullOrEmpty(fileLine)) && (!HRMData.isNextElementaAKeywort(fileLine)))
                    {
                        ExtendedHRData erg = new ExtendedHRData(fileLine, param);
                        erg.currTime = currTime;
                        // Rebuilt from whole milliseconds. Example: start 09:56:22 with Interval 5
                        // gives 09:56:22 for sample 0, 09:56:27 for sample 1 and 09:56:32 for
                        // sample 2.
                        currTime = new TimeSpan(0, 0, 0, 0, (int)(currTime.TotalMilliseconds + param.Interval * 1000));

                        ergArray.Add(erg);

                        // erg is already in the list, but as a reference type the list entry sees
                        // this assignment. totDist is taken before the sample's own stepDist is
                        // added: with stepDist 34.7 each, totDist runs 0, 34.7, 69.4.
                        erg.totDist = totalDist;
                        totalDist += erg.stepDist;

                        if (!sr.EndOfStream)
                        {
                            fileLine = sr.ReadLine();
                        }
                        else
                        {
                            fileLine = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (null != sr)
                    {
                        sr.Close();
                    }
                    if (null != fs)
                    {
                        fs.Close();
                    }
                }
                return ergArray;
            }

            /// <summary>
            /// Field order and types must match write; currTime arrives as five Int32 parts.
            /// </summary>
            public ExtendedHRData(BinaryReader br)
            {
                this.HR = br.ReadInt32();
                this.Speed = br.ReadDouble();
                this.Cadence = br.ReadInt32();
                this.Alitude = br.ReadDouble();
                this.Power = br.ReadDouble();
                this.PowerBalance = br.ReadInt32();
                this.AirPresure = br.ReadDouble();

                this.stepDist = br.ReadDouble();
                this.totDist = br.ReadDouble();

                // Only days, hours, minutes, seconds and milliseconds are stored, so ticks below a
                // millisecond are lost in a write/read round trip.
                int days = br.ReadInt32(); int hours = br.ReadInt32(); int mins = br.ReadInt32(); int secs = br.ReadInt32(); int msecs = br.ReadInt32();
                currTime = new TimeSpan(days, hours, mins, secs, msecs);
            }

            public void write(BinaryWriter bWriter)
            {
                bWriter.Write(this.HR);
                bWriter.Write(this.Speed);
                bWriter.Write(this.Cadence);
                bWriter.Write(this.Alitude);
                bWriter.Write(this.Power);
                bWriter.Write(this.PowerBalance);
                bWriter.Write(this.AirPresure);

                bWriter.Write(this.stepDist);
                bWriter.Write(this.totDist);
                // Writes currTime as its five components, not as ticks, matching the five
                // ReadInt32 calls of the reading constructor.
                bWriter.Write(currTime.Days); bWriter.Write(currTime.Hours); bWriter.Write(currTime.Minutes); bWriter.Write(currTime.Seconds); bWriter.Write(currTime.Milliseconds);
            }
        }

        /// <summary>
        /// Within this class these flags are only written by saveHRMData and read back by the
        /// FileStream constructor, in the same order.
        /// </summary>
        public bool ImportDateFromHRM = true;

        public bool ImportHR = false;
        public bool ImportCadence = false;
        public bool ImportAltitude = false;
        public bool ImportAirPressure = false;
        public bool ImportPower = false;

        public Boolean DistanceSynchro = true;
        public HRMData()
        {
        }

        private string FileName;
        /// <summary>
        /// Parses the file at once; any exception from read reaches the caller.
        /// </summary>
        public HRMData(string _FileName)
        {
            this.FileName = _FileName;
            this.read(this.FileName);
        }

        /// <summary>
        /// Parameters must be parsed first because readHRMData needs Version, SMode, Interval and
        /// StartTime. If sample parsing throws, myParameter already holds the new settings while
        /// myHRData keeps its previous list.
        /// </summary>
        public void read(String FileName)
        {
            try
            {
                this.myParameter = new GeneralParameter(FileName);
                this.myHRData = ExtendedHRData.readHRMData(FileName, myParameter);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Layout: seven flags, the sample count, each sample, then a true flag and the settings
        /// ([Params]), which the reading constructor reads back.
        /// </summary>
        public void saveHRMData(FileStream fs)
        {
            // Writes the whole object at fs's current position; the FileStream constructor must
            // start reading from that same position.
            BinaryWriter bw = new System.IO.BinaryWriter(fs);
            bw.Write(ImportHR);
            bw.Write(ImportCadence);
            bw.Write(ImportAltitude);
            bw.Write(ImportAirPressure);
            bw.Write(ImportPower);
            bw.Write(ImportDateFromHRM);
            bw.Write(DistanceSynchro);
            // The count precedes the samples so the reading side knows how many to read; an empty
            // list writes 0 and no samples.
            bw.Write(myHRData.Count);
            for (int i = 0; i < myHRData.Count; ++i)
            {
                ((ExtendedHRData)myHRData[i]).write(bw);
            }

            bw.Write(true);    // Platzhalter für weitere Eigenschaften: the settings follow
            myParameter.write(bw);
        }

        // restore serial data
        // read all file information
        public HRMData(FileStream fs)
        {
            // Mirrors saveHRMData: the seven flags, the count, that many samples, then the flag
            // deciding whether GeneralParameter follows. If the flag is false, myParameter stays
            // null and each method that goes through it throws NullReferenceException.
            BinaryReader br = new System.IO.BinaryReader(fs);

            this.ImportHR = br.ReadBoolean();
            this.ImportCadence = br.ReadBoolean();
            this.ImportAltitude = br.ReadBoolean();
            this.ImportAirPressure = br.ReadBoolean();
            this.ImportPower = br.ReadBoolean();
            this.ImportDateFromHRM = br.ReadBoolean();
            this.DistanceSynchro = br.ReadBoolean();

            // A negative count leaves the loop unentered, giving an empty list.
            int cnt = br.ReadInt32();
            this.myHRData = new ArrayList();

            for (int i = 0; i < cnt; ++i)
            {
                ExtendedHRData tmp = new ExtendedHRData(br);
                this.myHRData.Add(tmp);
            }            

            // saveHRMData writes true here, so streams it produced carry the parameters.
            bool parameterFollows = br.ReadBoolean();     // Platzhalter
            if (parameterFollows) this.myParameter = new GeneralParameter(br);
        }

        /// <summary>
        /// Converts the StartTime string on each call through
        /// SYLEVO_WB_Tools.ConvertStringToTimeSpan.
        /// </summary>
        public TimeSpan getStartTime()
        {
            return SYLEVO_WB_Tools.ConvertStringToTimeSpan(this.myParameter.StartTime);
        }

        public string getLength()
        {
            return this.myParameter.Length;
        }

        public Boolean isSpeed() { return this.myParameter.isSpeed(); }
        public Boolean isHR() { return this.myParameter.isHR(); }
        public Boolean isCadence() { return this.myParameter.isCadence(); }
        public Boolean isAlitude() { return this.myParameter.isAlitude(); }
        public Boolean isPower() { return this.myParameter.isPower(); }

        public Boolean isAirPressure() { return this.myParameter.isAirPressure(); }

        // find HRM Data with a special Time
        public ExtendedHRData getHRMData4Time(DateTime searchTime)
        {
            // Uses the day of the month as the days part and ignores month and year; day 16 at
            // 09:57:22 becomes 16 days 09:57:22. The TimeSpan overload copies those days into the
            // start span it compares with, so only the time of day decides the result.
            return getHRMData4Time(new TimeSpan(searchTime.Day, searchTime.Hour, searchTime.Minute, searchTime.Second, searchTime.Millisecond));
        }

        /// <summary>
        /// Returns the sample for a time of day. Times at or before the start give the first
        /// sample; otherwise the index is elapsed seconds / Interval (sample i starts i intervals
        /// after the start), clamped to the list. For example, start 09:56:22, search 09:57:22,
        /// Interval 5: 60 / 5 = 12. An empty list throws.
        /// </summary>
        public ExtendedHRData getHRMData4Time(TimeSpan searchTime)
        {
            DateTime dtRecordTime = getRecordTime();
            // Carries the same day count as searchTime plus the record hour, minute and second
            // (milliseconds dropped), so the two spans compare by time of day alone.
            System.TimeSpan tsRecordTime = new TimeSpan(searchTime.Days, dtRecordTime.Hour, dtRecordTime.Minute, dtRecordTime.Second);

            // Searches at or before the start return sample 0; an empty list throws
            // ArgumentOutOfRangeException here.
            if (searchTime.TotalSeconds <= tsRecordTime.TotalSeconds)
            {
                return (ExtendedHRData)this.myHRData[0];
            }
            else
            {
                double diffSec = SYLEVO_WB_Tools.SubTimeSpan(searchTime, tsRecordTime).TotalSeconds;
                // The cast truncates toward zero: 62 s at Interval 5 is 12.4, giving index 12.
                int idx = Math.Max(0, (int)(diffSec / getInterval()));

                // Searches past the last sample return the last sample instead of throwing.
                return (ExtendedHRData)this.myHRData[Math.Min(this.myHRData.Count - 1, idx)];
            }
        }

        /// <summary>
        /// Linear interpolation between two neighbouring samples around the distance. Example:
        /// totDist 100, stepDist 40, dist 120 gives factor 0.5, so values fall halfway to the next
        /// sample. The last sample reaches over its own step (getTotalDistance) to one interval
        /// later, keeping its values, and takes every distance from its start on. Returns null
        /// if dist lies before the first sample or no sample exists.
        /// </summary>
        public ExtendedHRData getHRMData4Distance(double dist)
        {
            for (int i = 0; i < myHRData.Count; ++i)
            {
                // The last sample has no real successor, so a copy stands in with totDist equal to
                // getTotalDistance() and currTime one Interval later. Because that copy keeps the
                // last sample's measured values, interpolation there changes only totDist and
                // currTime.
                ExtendedHRData next = (i < myHRData.Count - 1) ? (ExtendedHRData)myHRData[i + 1]
                    : new ExtendedHRData((ExtendedHRData)myHRData[i])
                    {
                        totDist = getTotalDistance(),
                        currTime = ((ExtendedHRData)myHRData[i]).currTime.Add(TimeSpan.FromSeconds(getInterval()))
                    };
                // Both tests are inclusive, so a distance on a boundary matches the earlier sample
                // first. Example: totDist 100, stepDist 40, next at 140 and dist 140 give
                // coefficient 1 and the next sample's values. The last sample matches any distance
                // from its totDist on, so beyond the total distance the coefficient exceeds 1 and
                // currTime runs on past the end.
                if ((((ExtendedHRData)myHRData[i]).totDist <= dist)
                    && (next.totDist >= dist || i == myHRData.Count - 1))
                {
                    ExtendedHRData current = new ExtendedHRData(((ExtendedHRData)myHRData[i]));
                    // A zero stepDist (no speed column or Speed 0) would make the division
                    // undefined, so the copy is returned without interpolation.
                    if (current.stepDist != 0)
                    {
                        // For samples read from text, next.totDist - totDist equals stepDist, so
                        // the interpolated totDist comes out equal to dist.
                        double coeficient = (dist - current.totDist) / current.stepDist;
                        // Integer fields are truncated toward zero after scaling: HR 120 to 130 at
                        // coefficient 0.33 gives 120 + (int)3.3 = 123. Double fields keep the
                        // fraction.
                        current.HR += (int)((next.HR - current.HR) * coeficient);
                        current.Speed += (next.Speed - current.Speed) * coeficient;
                        current.Cadence += (int)((next.Cadence - current.Cadence) * coeficient);
                        current.Alitude += (next.Alitude - current.Alitude) * coeficient;
                        current.Power += (next.Power - current.Power) * coeficient;
                        current.PowerBalance += (int)((next.PowerBalance - current.PowerBalance) * coeficient);
                        current.AirPresure += (next.AirPresure - current.AirPresure) * coeficient;
                        current.stepDist += (next.stepDist - current.stepDist) * coeficient;
                        current.totDist += (next.totDist - current.totDist) * coeficient;

                        // Time is interpolated over the millisecond gap between the two samples; a
                        // 5000 ms gap at coefficient 0.5 adds 2500 ms.
                        TimeSpan ts = SYLEVO_WB_Tools.SubTimeSpan(next.currTime, current.currTime);
                        double milsecs = ts.TotalMilliseconds;

                        double totMilsecs = current.currTime.TotalMilliseconds;
                        totMilsecs += milsecs * coeficient;
                        // Rebuilt from the whole milliseconds of the interpolated total, with
                        // fractions cut off.
                        current.currTime = new TimeSpan(0,0,0,0,(int)(totMilsecs));
                    }
                    return current;
                }
            }

            return null;
        }

        public TimeSpan getTime4Distance(double dist)
        {
            // A null result, for a distance before the first sample or an empty list, maps to a
            // zero TimeSpan.
            ExtendedHRData erg = getHRMData4Distance(dist);
            if (null != erg)
            {
                return erg.currTime;
            }
            else
            {
                TimeSpan nullTime = new TimeSpan();
                return nullTime;
            }
        }

        public double getTotalDistance()
        {
            // The last sample's totDist already covers all earlier steps, so adding its own
            // stepDist gives the end distance; totDist 3000 plus stepDist 34.7 is 3034.7. An empty
            // list throws ArgumentOutOfRangeException at index -1.
            ExtendedHRData lastObj = (ExtendedHRData)myHRData[myHRData.Count - 1];
            return (lastObj.totDist + lastObj.stepDist);
        }

        public DateTime getRecordTime()
        {
            return this.myParameter.RecordTime;
        }

        public int getInterval()
        {
            return this.myParameter.Interval;
        }
    }
}
