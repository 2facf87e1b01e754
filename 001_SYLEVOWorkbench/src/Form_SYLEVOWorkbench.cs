/*
 * Provides static helpers for number and text conversion, altitude and slope from percent grades,
 * great-circle distance, registry colors and time-span arithmetic, plus two fixed-size blocks of a
 * binary log format. The helpers keep no state and can be called in any order. Header_Block and
 * Info_Block read their fields from a BinaryReader and write them in the same order and widths, so
 * a block written by write reads back unchanged through the reader constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SYLEVO_Workbench {
    public class SYLEVO_WB_Tools {
        /// <summary>
        /// A value containing a dot is parsed with the invariant culture, so "3.5" gives 3.5 on any
        /// machine; without a dot the current culture applies, so a comma decimal works where that
        /// culture uses one. Null or empty input throws.
        /// </summary>
        public static double convertStr2double( String strValue ) {
            if ( String.IsNullOrEmpty( strValue ) ) throw new System.Exception( "String value corrupt!!" );
            if ( strValue.IndexOf( '.' ) > -1 )
                return ( Convert.ToDouble( strValue, System.Globalization.NumberFormatInfo.InvariantInfo ) );
            else
                return ( Convert.ToDouble( strValue, System.Globalization.NumberFormatInfo.CurrentInfo ) );
        }

        /*
         * Conversion 16 Bit data blocks to strings (external/internal)
         */
        public static string convertCharArrToStr( char[] value ) {
            // For an empty array i starts at -1, the loop is skipped and Math.Min(0, 1) decodes
            // nothing. Example: chars H, NUL, i, NUL and four more NULs; i stops at 2, becomes 4,
            // and the four bytes decode as UTF-16 to "Hi".
            int i = value.Length - 1;
            while ( i > 0 && value[i] == '\0' ) {
                i--;
            }
            i += 2;

            // Decodes the chars, one byte each, as UTF-16, keeping at most value.Length bytes
            // or up to one byte past the last non-NUL char (i + 2), whichever is smaller.
            String result = Encoding.Unicode.GetString( Encoding.GetEncoding( 28591 ).GetBytes( value ), 0, Math.Min( value.Length, i ) );
            return ( result.Trim() );
        }

        /// <summary>
        /// Returns exactly count chars, and any position not written stays NUL. Example: "Hi" with
        /// count 8 gives H, NUL, i, NUL and four NULs, which convertCharArrToStr turns back into
        /// "Hi". A negative count throws when the array is allocated.
        /// </summary>
        public static char[] convertStr2CharArr( String value, int count ) {

            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;

            char[] result = new char[count];

            Byte[] utf8bytes = new UTF8Encoding( true ).GetBytes( value );

            // Turns the UTF-8 bytes into UTF-16 ones; only the first count of them fit the
            // buffer, so a longer text is cut to count / 2 chars.
            Byte[] unicodeBytes = Encoding.Convert( utf8, unicode, utf8bytes );

            Encoding.Unicode.GetChars( unicodeBytes, 0, Math.Min( unicodeBytes.Length, count ), result, 0 );

            // Runs after the Unicode decode and writes over the same chars from index 0, so this
            // second result, one char per UTF-16 byte (Latin-1), is the one returned.
            Encoding.GetEncoding( 28591 ).GetChars( unicodeBytes, 0, Math.Min( unicodeBytes.Length, count ), result, 0 );

            return ( result );
        }

        /// <summary>
        /// The slope is a percentage: currAlt 100, distance 200 and slope 5 give 100 + 0.05 * 200 =
        /// 110.
        /// </summary>
        public static double getNextAlt( double currAlt, double distance, double slope ) {

            if ( distance != 0 ) {
                double Dest_Alt = (( slope / 100 ) * distance ) + currAlt;
                return ( Dest_Alt );
            }
            else {
                return ( currAlt );
            }
        }

        /// <summary>
        /// Inverse of getNextAlt: altitudes 100 to 110 over 200 give 5 percent. A zero distance
        /// returns 0 instead of dividing by zero.
        /// </summary>
        public static double getSlope( double currAlt, double nextAlt, double dist ) {
            {
                if ( dist != 0 ) {
                    return ( 100 * ( (nextAlt - currAlt) / dist ) );
                }
                else {
                    return ( 0 );
                }
            }
        }

        /// <summary>
        /// Converts degrees to radians and applies the spherical law of cosines. Two equator points
        /// one degree apart give about 111,200 in the units of radiusEarth, and identical points
        /// give 0.
        /// </summary>
        public static double getDist( double lon_A, double lat_A, double lon_B, double lat_B ) {
            double PI = 3.1416;
            double radiusEarth = 6372204;

            double dLat_A = lat_A / 180.0f * PI;
            double dLon_A = lon_A / 180.0f * PI;

            double dLat_B = lat_B / 180.0f * PI;
            double dLon_B = lon_B / 180.0f * PI;

            double dist = Math.Sin( dLat_A ) * Math.Sin( dLat_B ) + Math.Cos( dLat_A ) * Math.Cos( dLat_B ) * Math.Cos( dLon_B - dLon_A );
            // Clamping to [-1, 1] keeps rounding error from pushing the cosine outside the domain
            // of Acos, which would return NaN.
            dist = Math.Acos( Math.Min( 1.0f, Math.Max( -1.0f, dist ) ) );
            dist = Math.Abs( dist * radiusEarth );

            return ( dist );
        }

        /// <summary>
        /// A missing value yields Blue, and a string ColorConverter cannot parse yields Red.
        /// Otherwise a known color name such as "Green" is returned as that color.
        /// </summary>
        public static Color readColor( RegistryKey rk, String Name ) {
            Object value = rk.GetValue( Name );
            if ( value == null ) {
                return ( Color.Blue );
            }
            try {
                ColorConverter conv = new ColorConverter();
                return ( (Color)conv.ConvertFromString( rk.GetValue( Name ).ToString() ) );
            } catch {
                return ( Color.Red );
            }
        }

        public static void Assert( bool condition, String Message ) {
        }

        /// <summary>
        /// Adds the two spans component by component, then carries upward once per unit. Each sum
        /// of normalized components is under two units, so a single carry is enough. Example:
        /// 0:00:59.800 plus 0:00:00.500 gives 1300 ms, then 60 s, and ends as 0:01:00.300.
        /// </summary>
        public static TimeSpan AddTimeSpan( TimeSpan aTS, TimeSpan bTS ) {

            int miSeconds = aTS.Milliseconds + bTS.Milliseconds;
            int seconds = aTS.Seconds + bTS.Seconds;
            int minutes = aTS.Minutes + bTS.Minutes;
            int hours = aTS.Hours + bTS.Hours;
            int days = aTS.Days + bTS.Days;

            if ( miSeconds > 999 ) {
                seconds += miSeconds / 1000;
                miSeconds = miSeconds % 1000;
            }
            if ( seconds > 59 ) {
                minutes += seconds / 60;
                seconds = seconds % 60;
            }
            if ( minutes > 59 ) {
                hours += minutes / 60;
                minutes = minutes % 60;
            }
            if ( hours > 23 ) {
                days += hours / 24;
                hours = hours % 24;
            }

            TimeSpan result = new TimeSpan( days, hours, minutes, seconds, miSeconds );

            return ( result );
        }

        /// <summary>
        /// Subtracts component by component and borrows one from the next unit when a part goes
        /// negative. Example: 0:01:00.300 minus 0:00:59.800 gives -500 ms and -59 s. Borrowing
        /// yields 500 ms and -60 s, then 0 s and 0 min, so the result is 0:00:00.500.
        /// </summary>
        public static TimeSpan SubTimeSpan( TimeSpan aTS, TimeSpan bTS ) {

            int miSeconds = aTS.Milliseconds - bTS.Milliseconds;
            int seconds = aTS.Seconds - bTS.Seconds;
            int minutes = aTS.Minutes - bTS.Minutes;
            int hours = aTS.Hours - bTS.Hours;
            int days = aTS.Days - bTS.Days;

            if ( miSeconds < 0 ) {
                seconds -= 1;
                miSeconds = 1000 + miSeconds;
            }

            if ( seconds < 0 ) {
                minutes -= 1;
                seconds = 60 + seconds;
            }
            if ( minutes < 0 ) {
                hours -= 1;
                minutes = 60 + minutes;
            }
            if ( hours < 0 ) {
                days -= 1;
                hours = 24 + hours;
            }

            TimeSpan result = new TimeSpan( days, hours, minutes, seconds, miSeconds );

            return ( result );
        }

        /// <summary>
        /// Days are always 0, so "00:39:37.000" becomes 39 minutes 37 seconds. Non-numeric parts
        /// make int.Parse throw.
        /// </summary>
        public static TimeSpan ConvertStringToTimeSpan( String TimeSpanStr ) {
            // Input on Serial: 00:12:56.121
            //Input on NMEA  : HH:MM:SS.SSS 00:39:37.000 

            String[] splitTime;
            String[] splitMiSec;

            // Expects "HH:MM:SS.mmm" or "HH:MM:SS"; the fraction is parsed as an integer count of
            // milliseconds, so ".5" means 5 ms, not 500 ms.
            splitTime = TimeSpanStr.Split( ':' );

            // Exactly two colons are required.
            if ( splitTime.Length != 3 )
                throw new System.Exception( "cannot convert TimeSpanStr to TimeSpan!" );

            // At most one dot is allowed in the seconds part.
            splitMiSec = splitTime[2].Split( '.' );
            if ( splitMiSec.Length > 2 )
                throw new System.Exception( "cannot convert TimeSpanStr to TimeSpan!" );

            return ( new TimeSpan( 0, int.Parse( splitTime[0] ), int.Parse( splitTime[1] ), int.Parse( splitMiSec[0] ), ( splitMiSec.Length == 2 ) ? int.Parse( splitMiSec[1] ) : 0 ) );
        }

        /// <summary>
        /// Days are not printed, so a span of one day and two hours shows as "02:00:00.000". A span
        /// under a day round-trips through ConvertStringToTimeSpan: "00:00:05.007" reads back as 7
        /// ms.
        /// </summary>
        public static String ConvertTimeSpan2String( TimeSpan iTimeSpan ) {
            String aTimeStr = iTimeSpan.Hours.ToString( "00" ) + ":" + iTimeSpan.Minutes.ToString( "00" ) + ":" + iTimeSpan.Seconds.ToString( "00" ) + "." + iTimeSpan.Milliseconds.ToString( "000" );

            return ( aTimeStr );
        }

    }

    #region Log_Data

    /// <summary>
    /// Eight bytes on disk: two Int16 fields followed by one Int32.
    /// </summary>
    public class Header_Block {
        public Int16 FileFingerprint;
        public Int16 FileVersion;
        public Int32 BlockCount;

        public Header_Block() {
            FileFingerprint = 0;
            FileVersion = 0;
            BlockCount = 0;
        }

        public Header_Block( Header_Block copyHB ) {
            this.FileFingerprint = copyHB.FileFingerprint;
            this.FileVersion = copyHB.FileVersion;
            this.BlockCount = copyHB.BlockCount;
        }

        /// <summary>
        /// Consumes eight bytes from the reader's current position in field order; a shorter stream
        /// makes the reader throw.
        /// </summary>
        public Header_Block( BinaryReader bReader ) {
            this.FileFingerprint = bReader.ReadInt16();
            this.FileVersion = bReader.ReadInt16();
            this.BlockCount = bReader.ReadInt32();
        }

        /// <summary>
        /// Writes in the same order and widths the reader constructor expects.
        /// </summary>
        public void write( BinaryWriter bWriter ) {
            bWriter.Write( this.FileFingerprint );
            bWriter.Write( this.FileVersion );
            bWriter.Write( this.BlockCount );
        }

        public bool isSYLEVOBlock() {
            // A fingerprint of 2000 marks the header as an SYLEVO file.
            return ( FileFingerprint == (int)FINGER_PRINT.SYLEVO_FILE );
        }

    }

    /// <summary>
    /// Twelve bytes on disk: two Int16 fields followed by two Int32 fields, read and written in
    /// declaration order.
    /// </summary>
    public class Info_Block {
        public Int16 BlockFingerprint;
        public Int16 BlockVersion;
        public Int32 RecordCount;
        public Int32 RecordSize;

        public Info_Block() {
            BlockFingerprint = 0;
            BlockVersion = 0;
            RecordCount = 0;
            RecordSize = 0;
        }

        public Info_Block( Info_Block copyIB ) {
            this.BlockFingerprint = copyIB.BlockFingerprint;
            this.BlockVersion = copyIB.BlockVersion;
            this.RecordCount = copyIB.RecordCount;
            this.RecordSize = copyIB.RecordSize;
        }
        /// <summary>
        /// Consumes twelve bytes from the current stream position, in the same order write uses.
        /// </summary>
        public Info_Block( BinaryReader bReader ) {
            this.BlockFingerprint = bReader.ReadInt16();
            this.BlockVersion = bReader.ReadInt16();
            this.RecordCount = bReader.ReadInt32();
            this.RecordSize = bReader.ReadInt32();
        }

        public void write( BinaryWriter bWriter ) {
            bWriter.Write( this.BlockFingerprint );
            bWriter.Write( this.BlockVersion );
            bWriter.Write( this.RecordCount );
            bWriter.Write( this.RecordSize );
        }
    }
    #endregion Log_Data
}
