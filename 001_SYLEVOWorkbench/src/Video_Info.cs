/*
 * Describes a video source by file name, frame rate, OrgRunWeight and frame offset, read from and
 * written to a binary stream as 522 chars, two singles and an Int32. The name that write emits is
 * not the loaded name but _VideoName2Save, which only setVideoName2Save fills, so that method must
 * be called before write.
 */
using System;
using System.IO;

namespace SYLEVO_Workbench
{
    public class Video_Info
    {
        private char[] _videoFileName; 
        private char[] _VideoName2Save;
        public float FrameRate; 
        public float OrgRunWeight;
        public int FrameOffset;

        public string VideoFileName 
        {
            get { return (_videoFileName == null) ? null : SYLEVO_WB_Tools.convertCharArrToStr(_videoFileName); }
            set { _videoFileName = SYLEVO_WB_Tools.convertStr2CharArr(value, 522); }
        }

        public Video_Info()
        {
            _videoFileName = null;
            FrameRate = 0;
            OrgRunWeight = 0;
            FrameOffset = 0;
        }
        
        public Video_Info(Video_Info copyVI)
        {
            // Only the loaded name is copied; the name to save stays unset until setVideoName2Save
            // is called on the copy.
            VideoFileName = copyVI.VideoFileName;
            FrameRate = copyVI.FrameRate;
            OrgRunWeight = copyVI.OrgRunWeight;
            FrameOffset = copyVI.FrameOffset;
        }
        
        public Video_Info(BinaryReader bReader)
        {
            _videoFileName = bReader.ReadChars(522);
            FrameRate = bReader.ReadSingle();
            OrgRunWeight = bReader.ReadSingle();
            FrameOffset = bReader.ReadInt32();
        }

        public void write(BinaryWriter bWriter)
        {
            bWriter.Write(_VideoName2Save);
            bWriter.Write(FrameRate);
            bWriter.Write(OrgRunWeight);
            bWriter.Write(FrameOffset);
        }

        public void setVideoName2Save(string SYLEVOFileName, short SYLEVOAviPath, string VideoPath2Save = "")
        {
            // AVI_ONLY keeps just the file name without its directory; RELATIVE, any unmatched
            // value and MANUALY with an empty path keep the loaded name as is.
            if (SYLEVOAviPath == (int)_AVI_PATH.AVI_ONLY)
            {
                _VideoName2Save = SYLEVO_WB_Tools.convertStr2CharArr(Path.GetFileName(VideoFileName), 522);
            }
            else if (SYLEVOAviPath == (int)_AVI_PATH.RELATIVE)
                _VideoName2Save = _videoFileName;
            else if (SYLEVOAviPath == (int)_AVI_PATH.MANUALY)
            {
                string tmpPath2Write = "";
                
                if (!string.IsNullOrEmpty(VideoPath2Save))
                {
                    // A trailing backslash is added if missing, so a VideoPath2Save of D:\clips
                    // with a VideoFileName of C:\v\run.avi gives D:\clips\run.avi.
                    if (VideoPath2Save[VideoPath2Save.Length - 1] != '\\')
                        VideoPath2Save += "\\";
                        
                    tmpPath2Write = VideoPath2Save + Path.GetFileName(VideoFileName);
                    _VideoName2Save = SYLEVO_WB_Tools.convertStr2CharArr(tmpPath2Write, 522);
                }
                else
                    _VideoName2Save = _videoFileName;
            }
            else
                _VideoName2Save = _videoFileName;
        }
    }
}
