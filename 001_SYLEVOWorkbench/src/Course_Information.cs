/*
 * Holds one course segment record: a start and end value, a segment name and a text file path. The
 * record moves to and from a binary stream in one fixed layout: two singles, then 66 chars of
 * name, then 522 chars of path. A record written by write can therefore be read back by the reader
 * constructor in the same order.
 */
using System.Collections.Generic;
using System.IO;

namespace SYLEVO_Workbench
{
    public class Course_Information
    {
        public float Start;
        public float End;
        private char[] _courseSegmantName;
        private char[] _textFile;

        public string CourseSegmantName 
        {
            get { return (_courseSegmantName == null) ? null : SYLEVO_WB_Tools.convertCharArrToStr(_courseSegmantName);  }
            set 
            {
                // Names longer than 30 characters are cut to their first 30 before being packed
                // into the 66-char buffer.
                if (value.Length > 30)
                {
                    value = value.Remove(30);
                }
                _courseSegmantName = SYLEVO_WB_Tools.convertStr2CharArr(value, 66);
            }
        }
        
        public string TextFile 
        {
            get { return (_textFile == null) ? null : SYLEVO_WB_Tools.convertCharArrToStr(_textFile); }
            set { _textFile = SYLEVO_WB_Tools.convertStr2CharArr(value, 522); }
        }

        public Course_Information()
        {
            Start = 0.0f;
            End = 0.0f;
            _courseSegmantName = null;
            _textFile = null;
        }

        public Course_Information(Course_Information copyCI)
        {
            Start = copyCI.Start;
            End = copyCI.End;
            // A name or text file that was never set stays unset in the copy.
            if (copyCI._courseSegmantName != null)
                CourseSegmantName = copyCI.CourseSegmantName;
            if (copyCI._textFile != null)
                TextFile = copyCI.TextFile;
        }

        public Course_Information(BinaryReader bReader)
        {
            Start = bReader.ReadSingle();
            End = bReader.ReadSingle();
            // These char counts must match the lengths passed to the property setters, or the next
            // record in the stream is read from the wrong position.
            _courseSegmantName = bReader.ReadChars(66);
            _textFile = bReader.ReadChars(522);
        }

        public void write(BinaryWriter bWriter)
        {
            bWriter.Write(Start);
            bWriter.Write(End);
            bWriter.Write(_courseSegmantName);
            bWriter.Write(_textFile);
        }
    }
}
