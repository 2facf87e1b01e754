// Stand-in for the DirectShow filter graph (quartz.dll, COM class FilgraphManager), which does
// not exist on Linux/Mono. It decodes and shows no video: it reads the duration from the AVI
// headers (through the AviFile stand-in), keeps run/pause state, rate and position - the position
// runs on with the clock while the graph runs - and keeps the video window settings it is given.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace QuartzTypeLib
{
    [Guid("56A868B6-0AD4-11CE-B03A-0020AF0BA770"), TypeIdentifier, ComImport]
    public interface IMediaEvent
    {
    }

    [Guid("56A868C0-0AD4-11CE-B03A-0020AF0BA770"), TypeIdentifier, ComImport]
    public interface IMediaEventEx : IMediaEvent
    {
    }

    public class FilgraphManager : IVideoWindow, IMediaControl, IMediaPosition, IMediaEventEx
    {
        /// <summary>
        /// Duration = frame count / frame rate of the AVI's video stream. A file that is not an
        /// AVI throws.
        /// </summary>
        public void RenderFile(string strFilename)
        {
            AviFile.AviManager aviManager = new AviFile.AviManager(strFilename, true, true);
            try
            {
                AviFile.VideoStream stream = aviManager.GetVideoStream();
                duration = stream.FrameRate > 0 ? stream.CountFrames / stream.FrameRate : 0;
                stream.Close();
            }
            finally
            {
                aviManager.Close();
            }
            position = 0;
        }

        public void Run()
        {
            if (!clock.IsRunning)
                clock.Restart();
        }

        public void Pause()
        {
            position = CurrentPosition;
            clock.Reset();
        }

        public double Duration
        {
            get { return duration; }
        }

        /// <summary>
        /// Seconds; while running it grows by the elapsed time times Rate, up to Duration.
        /// </summary>
        public double CurrentPosition
        {
            get { return Math.Min(duration, position + clock.Elapsed.TotalSeconds * rate); }
            set
            {
                position = Math.Max(0, Math.Min(duration, value));
                if (clock.IsRunning)
                    clock.Restart();
            }
        }

        public double Rate
        {
            get { return rate; }
            set
            {
                CurrentPosition = CurrentPosition;
                rate = value;
            }
        }

        public int WindowStyle { get; set; }

        public int Owner { get; set; }

        public void SetWindowPosition(int Left, int Top, int Width, int Height)
        {
            windowLeft = Left;
            windowTop = Top;
            windowWidth = Width;
            windowHeight = Height;
        }

        private double duration;
        private double position;
        private double rate = 1.0;
        private Stopwatch clock = new Stopwatch();
        private int windowLeft, windowTop, windowWidth, windowHeight;
    }
}
