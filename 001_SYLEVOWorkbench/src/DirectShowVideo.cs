/*
 * Plays an AVI file inside a WinForms panel through the DirectShow filter graph COM interop, after
 * reading the file's stream facts through AviFile. Constructors that get a panel call initialize,
 * which reads frame rate, frame count and size, renders the file into a new graph, fits the video
 * window into the panel, casts the graph to its event, position and control interfaces and leaves
 * it paused. Seeking is done in frames and converted to seconds with the cached frame rate, so it
 * needs initialize to have run. The static helpers reopen a file on their own to read one value.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace SYLEVO_Workbench
{
    public class DirectShowVideo
    {
        public DirectShowVideo()
        {
        }
        /// <summary>
        /// Only checks and stores the name; no graph, frame rate or panel is set up until
        /// initialize(Panel) is called.
        /// </summary>
        public DirectShowVideo(String fileName)
        {
            VideoFileName = fileName;
        }
        public DirectShowVideo(String fileName, Panel videoPanel)
        {
            initialize(fileName, videoPanel);
        }

        /// <summary>
        /// Needs VideoFileName to be set already, since the private initialize reads and renders
        /// that file.
        /// </summary>
        public void initialize(Panel videoPanel)
        {
            myVideoPanel = videoPanel;
            initialize();
        }
        public void initialize(String fileName, Panel videoPanel)
        {
            VideoFileName = fileName;
            myVideoPanel = videoPanel;
            initialize();
        }

        /// <summary>
        /// Shrinks the native frame to fit the panel, never enlarging it: first fit the height,
        /// then, if still too wide, the width. Example: 800x400 into a 400x300 panel gives zoom
        /// 0.75, so 600x300 with left -100; then width 600 &gt; 400 gives zoom 0.667, so 400x200,
        /// top (300-200)/2 = 50, left 0.
        /// </summary>
        public void resize()
        {
            try
            {
                // Any failure here, including a call made before initialize has created the graph,
                // is swallowed and leaves VideoVideoWindow null.
                VideoVideoWindow = (QuartzTypeLib.IVideoWindow)VideoFilterGraph;
                VideoVideoWindow.Owner = (int)myVideoPanel.Handle;
                // The video window becomes a child of the panel, so it moves and clips with it.
                VideoVideoWindow.WindowStyle = WS_CHILD | WS_CLIPCHILDREN;

                int left, top, height, width;
                double zoom;

                left = myVideoPanel.DisplayRectangle.Left;
                top = myVideoPanel.DisplayRectangle.Top;
                height = InitVideoHeight;
                width = InitVideoWidth;

                if (height > myVideoPanel.DisplayRectangle.Height)
                {
                    zoom = ((double)myVideoPanel.DisplayRectangle.Height / (double)height);
                    height = myVideoPanel.DisplayRectangle.Height;
                    width = (int)((double)width * zoom);
                    top = myVideoPanel.ClientRectangle.Top;
                    // Centers horizontally; this can go negative when the scaled width still
                    // exceeds the panel, which the width block below then corrects.
                    left = (Math.Abs(myVideoPanel.DisplayRectangle.Right - myVideoPanel.DisplayRectangle.Left) - width) / 2;
                }

                if (width > myVideoPanel.DisplayRectangle.Width)
                {
                    zoom = ((double)myVideoPanel.DisplayRectangle.Width / (double)width);
                    width = myVideoPanel.DisplayRectangle.Width;
                    height = (int)((double)height * zoom);
                    top = (Math.Abs(myVideoPanel.DisplayRectangle.Bottom - myVideoPanel.DisplayRectangle.Top) - height) / 2;
                    left = myVideoPanel.DisplayRectangle.Left;
                }

                VideoVideoWindow.SetWindowPosition(left, top, width, height);
            }
            catch(Exception ex) 
            {
                VideoVideoWindow = null;
            };
        }


        /// <summary>
        /// On failure the message is shown in a box and the fields keep their old values, zero on a
        /// new object, which turns setVideoPosition into a no-op.
        /// </summary>
        private void readVideoInfo()
        {
            AviFile.AviManager aviManager = null;
            AviFile.VideoStream stream = null;
            try
            {
                aviManager = new AviFile.AviManager(VideoFileName, true, true);
                stream = aviManager.GetVideoStream();

                fps = stream.FrameRate;
                countFrames = stream.CountFrames;
                InitVideoWidth = videoWidth = stream.Width;
                InitVideoHeight = videoHeight = stream.Height;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Both handles are closed even after a failure, so the file is not left open.
                if (stream != null)
                    stream.Close();
                if (aviManager != null)
                    aviManager.Close();
            }
            
          
        }

        /// <summary>
        /// Requires a panel, since it is used at once. readVideoInfo must come before resize, which
        /// scales from the native size, and RenderFile before resize and the casts, since the video
        /// window exists only in a rendered graph.
        /// </summary>
        private void initialize()
        {
            readVideoInfo();

            myVideoPanel.BackColor = Color.Black;
            myVideoPanel.Invalidate();

            VideoFilterGraph = new QuartzTypeLib.FilgraphManager();            
            VideoFilterGraph.RenderFile(myVideFileName);
            
            resize();

            VideoMediaEvent = (QuartzTypeLib.IMediaEvent)VideoFilterGraph;
            VideoMediaEventEx = (QuartzTypeLib.IMediaEventEx)VideoFilterGraph;
            VideoMediaPosition = (QuartzTypeLib.IMediaPosition)VideoFilterGraph;
            VideoMediaControl = (QuartzTypeLib.IMediaControl)VideoFilterGraph;

            // Ends paused rather than running, so the caller decides when playback starts.
            VideoMediaControl.Pause();
        }


        public String VideoFileName
        {
            get
            {
                return myVideFileName;
            }
            set
            {
                // The file is checked only when set through this property; a missing file throws
                // and the previous name is kept.
                FileInfo fileVideo = new FileInfo(value);
                if (!fileVideo.Exists)
                {
                    throw (new Exception("Video file " + value + " not found!"));
                }
                else
                    myVideFileName = value;
            }
        }

        public double FrameRate
        {
            get
            {
                return fps;
            }
        }
        public int CountFrames
        {
            get
            {
                return countFrames;
            }
        }
        /// <summary>
        /// Reopens the file on each call instead of returning the cached fps.
        /// </summary>
        public double getFrameRate()
        {
            return getFrameRate(myVideFileName);
        }
        public int getCountFrames()
        {
            return getCountFrames(myVideFileName);
        }
        /// <summary>
        /// Clamps below to 0 and above to the graph's duration. An fps of 0 means the stream info
        /// was never read, so nothing is sought. Example: at 25 fps frame 50 goes to 2.0 s.
        /// </summary>
        public void setVideoPosition(int frame)
        {
            if (fps == 0)
                return;

            if (frame < 0)
                frame = 0;

            if (frame / fps > VideoMediaPosition.Duration)
            {
                VideoMediaPosition.CurrentPosition = VideoMediaPosition.Duration;
                return;
            }
            // Kept unrounded: at 30 fps frame 10 rounded to 0.3333 s would read back as 9.
            VideoMediaPosition.CurrentPosition = frame / fps;
        }

        /// <summary>
        /// Rounding to four decimals before the cast keeps float error from dropping a frame: 10/30
        /// s times 30 may come out as 9.9999999, which rounds to 10.0 and casts to 10.
        /// </summary>
        public int getVideoPosition()
        {
            return (int)Math.Round(VideoMediaPosition.CurrentPosition * fps, 4);
        }

        /// <summary>
        /// Returns 0 after showing the error in a message box when the file can't be read.
        /// </summary>
        public static double getFrameRate(String VideoFileName)
        {
            double fps = 0;

            AviFile.AviManager aviManager = null;
            AviFile.VideoStream stream = null;
            try
            {
                aviManager = new AviFile.AviManager(VideoFileName, true, true);
                stream = aviManager.GetVideoStream();
                fps = stream.FrameRate;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (aviManager != null)
                    aviManager.Close();
            }
            return fps;
        }
        /// <summary>
        /// Returns 0 after showing the error in a message box when the file can't be read.
        /// </summary>
        public static int getCountFrames(String VideoFileName)
        {
            int countFr = 0;

            AviFile.AviManager aviManager = null;
            AviFile.VideoStream stream = null;
            try
            {
                aviManager = new AviFile.AviManager(VideoFileName, true, true);
                stream = aviManager.GetVideoStream();
                countFr = stream.CountFrames;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (aviManager != null)
                    aviManager.Close();
            }
            return countFr;
        }
        #region Public Members
        public QuartzTypeLib.FilgraphManager VideoFilterGraph;
        public QuartzTypeLib.IVideoWindow VideoVideoWindow;
        public QuartzTypeLib.IMediaEvent VideoMediaEvent;
        public QuartzTypeLib.IMediaEventEx VideoMediaEventEx;
        public QuartzTypeLib.IMediaPosition VideoMediaPosition;
        public QuartzTypeLib.IMediaControl VideoMediaControl;
        public enum MediaStatus
        {
            None,
            Stopped,
            Paused,
            Running
        }
        public const int WM_APP = 0x8000;
        /// <summary>
        /// WM_APP + 1, that is 0x8001, the first private message number after WM_APP.
        /// </summary>
        public const int WM_GRAPHNOTIFY = WM_APP + 1;
        public const int EC_COMPLETE = 0x01;
        public const int WS_CHILD = 0x40000000;
        public const int WS_CLIPCHILDREN = 0x02000000;
        #endregion
        #region Private Members
        private String myVideFileName;
        private System.Windows.Forms.Panel myVideoPanel;
        private double fps;
        private int countFrames;
        private int videoWidth;
        private int videoHeight;
        /// <summary>
        /// Native frame size from the AVI stream, which resize scales down from.
        /// </summary>
        private int InitVideoWidth;
        private int InitVideoHeight;
        #endregion
    }
}
