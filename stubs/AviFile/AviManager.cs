// Stand-in for the AviFile library (a .NET wrapper of the Windows AVIFile API, avifil32.dll),
// which does not exist on Linux/Mono. It reads only what the callers ask for - frame rate,
// frame count and frame size of the first video stream - from the AVI file's RIFF headers
// (avih, strh 'vids', strf BITMAPINFOHEADER). It cannot write AVI files.
using System;
using System.IO;
using System.Text;

namespace AviFile
{
    public class AviManager
    {
        /// <summary>
        /// Opens an existing AVI file and reads its headers. A file that is not an AVI throws, as
        /// AVIFileOpen fails on it.
        /// </summary>
        public AviManager(String fileName, bool open, bool readOnly)
        {
            if (!open)
                throw new NotSupportedException("Creating AVI files is not supported: " + fileName);

            aviFile = new FileStream(fileName, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite, FileShare.Read);
            try
            {
                readHeaders(new BinaryReader(aviFile));
            }
            catch (EndOfStreamException)
            {
                aviFile.Close();
                throw new Exception("Exception in AVIFileOpen: " + aviFile.Name + " is truncated");
            }
            catch
            {
                aviFile.Close();
                throw;
            }
        }

        /// <summary>
        /// The first video stream of the file; throws when the file has none.
        /// </summary>
        public VideoStream GetVideoStream()
        {
            if (videoStream == null)
                throw new Exception("Exception in AVIFileGetStream: no video stream");
            return videoStream;
        }

        public void Close()
        {
            aviFile.Close();
        }

        /// <summary>
        /// RIFF 'AVI ' → LIST 'hdrl' → 'avih', then one LIST 'strl' per stream with 'strh' and
        /// 'strf'. Chunks are word aligned. The main header (avih) gives the values when a
        /// stream header leaves them zero.
        /// </summary>
        private void readHeaders(BinaryReader reader)
        {
            if (aviFile.Length < 12 || readFourCC(reader) != "RIFF")
                throw new Exception("Exception in AVIFileOpen: " + aviFile.Name + " is not a RIFF file");
            reader.ReadUInt32();
            if (readFourCC(reader) != "AVI ")
                throw new Exception("Exception in AVIFileOpen: " + aviFile.Name + " is not an AVI file");

            if (readFourCC(reader) != "LIST")
                throw new Exception("Exception in AVIFileOpen: " + aviFile.Name + " has no header list");
            uint hdrlSize = reader.ReadUInt32();
            long hdrlEnd = aviFile.Position + hdrlSize;
            if (readFourCC(reader) != "hdrl")
                throw new Exception("Exception in AVIFileOpen: " + aviFile.Name + " has no header list");

            uint microSecPerFrame = 0, totalFrames = 0, width = 0, height = 0;
            while (aviFile.Position + 8 <= hdrlEnd)
            {
                string id = readFourCC(reader);
                uint size = reader.ReadUInt32();
                long next = aviFile.Position + size + (size & 1);
                if (id == "avih")
                {
                    microSecPerFrame = reader.ReadUInt32();
                    reader.ReadBytes(12);   // MaxBytesPerSec, PaddingGranularity, Flags
                    totalFrames = reader.ReadUInt32();
                    reader.ReadBytes(12);   // InitialFrames, Streams, SuggestedBufferSize
                    width = reader.ReadUInt32();
                    height = reader.ReadUInt32();
                }
                else if (id == "LIST" && readFourCC(reader) == "strl" && videoStream == null)
                {
                    videoStream = readStreamList(reader, aviFile.Position - 4 + size);
                }
                aviFile.Position = next;
            }
            if (videoStream != null)
                videoStream.takeMainHeader(microSecPerFrame, totalFrames, width, height);
        }

        /// <summary>
        /// A 'vids' stream list gives its VideoStream, any other stream null.
        /// </summary>
        private VideoStream readStreamList(BinaryReader reader, long end)
        {
            VideoStream stream = null;
            while (aviFile.Position + 8 <= end)
            {
                string id = readFourCC(reader);
                uint size = reader.ReadUInt32();
                long next = aviFile.Position + size + (size & 1);
                if (id == "strh")
                {
                    if (readFourCC(reader) != "vids")
                        return null;
                    reader.ReadBytes(16);   // fccHandler, Flags, Priority, Language, InitialFrames
                    uint scale = reader.ReadUInt32();
                    uint rate = reader.ReadUInt32();
                    reader.ReadUInt32();    // Start
                    uint length = reader.ReadUInt32();
                    stream = new VideoStream(scale, rate, length);
                }
                else if (id == "strf" && stream != null)
                {
                    reader.ReadUInt32();    // biSize
                    stream.setFormat(reader.ReadInt32(), reader.ReadInt32());
                }
                aviFile.Position = next;
            }
            return stream;
        }

        private static string readFourCC(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }

        private FileStream aviFile;
        private VideoStream videoStream;
    }

    public class VideoStream
    {
        internal VideoStream(uint scale, uint rate, uint length)
        {
            if (scale != 0)
                frameRate = (double)rate / (double)scale;
            countFrames = (int)length;
        }

        internal void setFormat(int biWidth, int biHeight)
        {
            // A negative biHeight marks a top-down bitmap of the same size.
            width = biWidth;
            height = Math.Abs(biHeight);
        }

        internal void takeMainHeader(uint microSecPerFrame, uint totalFrames, uint mainWidth, uint mainHeight)
        {
            if (frameRate == 0 && microSecPerFrame != 0)
                frameRate = 1000000.0 / microSecPerFrame;
            if (countFrames == 0)
                countFrames = (int)totalFrames;
            if (width == 0)
                width = (int)mainWidth;
            if (height == 0)
                height = (int)mainHeight;
        }

        /// <summary>
        /// Frames per second, dwRate / dwScale of the stream header.
        /// </summary>
        public double FrameRate
        {
            get { return frameRate; }
        }

        public int CountFrames
        {
            get { return countFrames; }
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        /// <summary>
        /// The header values were read when the stream was found, so there is nothing to release.
        /// </summary>
        public void Close()
        {
        }

        private double frameRate;
        private int countFrames;
        private int width;
        private int height;
    }
}
