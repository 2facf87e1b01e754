/*
 * Declares the state behind a GPS route analysis view: a logging base with export settings, a
 * device setup that fills fixed header and frame values, and an analyzer that holds the grids,
 * progress bar, list box, chart and text boxes passed in by its creator. The analyzer also owns a
 * configuration store, a project store built over the upload table and a course table, tuning
 * defaults, and nested record types for samples, segments and segment lists. Only constructors and
 * field defaults run here.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data;
using ZedGraph;
using System.Xml.Serialization;
class LogFileBase{
    private string _port;
    private FileStream fd;
    private BinaryWriter binWriter;
    public ExportSettings Options;
    public LogFileBase( )
    {
        Options = new ExportSettings ( );
    }
    /// <summary>
    /// Runs when the garbage collector finalizes the object, not at a known time, and closes the
    /// stream only when fd is non-null.
    /// </summary>
    ~LogFileBase ( )
    {
        if (fd != null)
            fd.Close ( );
    }
}
sealed class DeviceInitializer : LogFileBase
{
    private PacketHeader header;
    private FrameBuilder frameBuilder;
    private FrameTrailer frameTrailer;
    private FrameHeader setCourseCmd;
    public DeviceInitializer ( ) : base ( )
    {
        header        = new PacketHeader ( (ChannelId)1000 );
        header.Length ( 2 );
        header.Code ( 100 );
        frameBuilder  = new FrameBuilder ( );
        // Each builder is first set from its own Zero and StructSize values and then set again to
        // explicit constants, so the constants are the last values handed to the setters.
        frameBuilder.SetZero ( frameBuilder.Zero ( ) );
        frameBuilder.SetSize ( (short)frameBuilder.StructSize ( ) );
        frameBuilder.SetZero ( 0 );
        frameBuilder.SetSize ( 70 );
        frameBuilder.SetSampleSeconds ( 1 );
        frameBuilder.SetPttStatus ( 1 );
        frameBuilder.SetGainPerTick ( 0d );
        frameBuilder.SetOffset ( 0f );
        frameBuilder.SetFlags ( 0 );
        setCourseCmd  = new FrameHeader ( );
        setCourseCmd.SetZero ( setCourseCmd.Zero ( ) );
        setCourseCmd.SetSize ( (short)setCourseCmd.StructSize ( ) );
        setCourseCmd.SetZero ( 0 );
        setCourseCmd.SetSize ( 12 );
    }
}
sealed class GridViewHost
{
    private System.Windows.Forms.DataGridView gridPresetsOptions;
    /// <summary>
    /// The constructor is empty, so gridPresetsOptions stays null.
    /// </summary>
    public GridViewHost()
    {;}
}
sealed partial class GpsRouteAnalyzer : ProcessingBase {
    private System.Data.DataTable selectSampleDataTable;
    private System.Windows.Forms.DataGridView selectSampleDataDataGridView;    
    private System.Windows.Forms.DataGridView listViewCards;

    private System.Windows.Forms.ProgressBar uploadPBF;
    private System.Windows.Forms.CheckedListBox LB;

    private ConfigurationStore localConf;
    private ProjectStore projectStore;


    private int p_iter = -1;
    private DataTable dt;
    private bool checkBoxHideCompletedSegs;
    private int pressThresh;
    private int minDwell;
    private int avgSpanTime_p = 25;
    private int spinBoxBinAdd = 2;
    private int percentThreshold = 80;
    private SelectionMode selectionMode;
    private double maxBinWidth = 20.0;
    private double diltFact = 5.0;
    private double diltPwr = 2.0;
    private double velMinRed = 0.5;
    private bool fillMode = true;
    private int binLimit = 10;
    private int tailAvg = 30;
    private bool statusHide = true;
    private double reverseStepWidth = 0.6;
    private test.GPSFORMAT gpsformat = test.GPSFORMAT.eTCX;
    private string inputFile = String.Empty;
    private ExportSettings exportSettings = new ExportSettings();

    /// <summary>
    /// Both are copied once in the constructor from exportSettings.
    /// </summary>
    private string gpxPrefix;
    private string gpxSuffix;

    private SegmentList         totalData;

    private double MAXSEGLENG;
    private float  MAXTIMEGAP;


    private ZedGraphControl zedGraphControl1;
    private ProfileGraph zedProps;

    private System.Windows.Forms.TextBox textBoxRows;
    private System.Windows.Forms.TextBox textBoxCols;

    public ChartState ChartState;

    public GpsRouteAnalyzer( System.Data.DataTable uploadDataTable
                        ,System.Windows.Forms.DataGridView listViewCards
                        ,System.Windows.Forms.DataGridView selectSampleDataDataGridView
                        ,System.Windows.Forms.ProgressBar uploadPBF
                        ,CheckedListBox LB
                        ,ZedGraphControl zGC
                        ,System.Windows.Forms.TextBox textBoxRows
                        ,System.Windows.Forms.TextBox textBoxCols
            ) {
            gpxPrefix    = exportSettings.GpxPrefix;
            gpxSuffix    = exportSettings.GpxSuffix;
            setDataTable ( uploadDataTable );
            selectSampleDataTable = new DataTable ( StringResources.GetString ( 148055591 ) );
            this.listViewCards = listViewCards;
            this.selectSampleDataDataGridView     = selectSampleDataDataGridView;
            this.uploadPBF        = uploadPBF;
            this.LB               = LB;
            uploadPBF.Minimum     = 0;
            // With the range 0 to 1500, any Value written to the bar must stay inside it or
            // WinForms throws ArgumentOutOfRangeException.
            uploadPBF.Maximum     = 1500;
            // Builds defaults only; the configuration file is not read until LoadConfiguration is
            // called.
            localConf             = new ConfigurationStore ( );
            // ProjectStore adds both tables to its data sets, and a DataTable can belong to only
            // one DataSet, so neither table may already sit in another DataSet or the add throws.
            projectStore          = new ProjectStore ( uploadDataTable, getCoursesDataTable ( ) );
            this.zedGraphControl1 = zGC;
            // The chart control is held directly and also wrapped by ProfileGraph, so both refer
            // to the same control.
            zedProps              = new ProfileGraph ( zGC );
            ChartState            = new ChartState ( );
            this.textBoxRows      = textBoxRows;
            this.textBoxCols      = textBoxCols;
        }

    public sealed class SampleRecord {
        private int tick;
        private double microSecs;
        private double standardDeviation;
        private double speed;
        private double binWidth;
        private double sensitivity;
        private double newZone;
        private double distance;
        public SampleRecord() {
        }
        /// <summary>
        /// Only tick is set; every other field keeps its default of zero.
        /// </summary>
        public SampleRecord(int Tic) {
            tick = Tic;
        }
    }

    private sealed class SegmentRecord {
        private int iPoints;
        private int tPoints;
        private bool cViolations;
        private bool tViolations;
        private bool acorn;
        private int rPoints;
        private int fgPoints;
        private int checkStart;
        private int checkEnd;
        private SegmentPoint slantedStart;
        private SegmentPoint slantedEnd;
        private SampleRecord sample;
        public SegmentRecord() {
        }
    }

    public sealed class SegmentList  {
        /// <summary>
        /// Starts null, so a new list has no array until one is assigned.
        /// </summary>
        private SegmentRecord[] segments;
        private int numMissed;
        private int numBurned;
        private int iter;
        private int goodStart;
        public SegmentList ( ){
        }
    }
}
class ProcessingBase
{
    public ProcessingBase ( )
    {
    }
    /// <summary>
    /// Being a struct, assigning a Point3 copies its three coordinates rather than sharing them.
    /// </summary>
    public struct Point3
    {
        public double X;
        public double Y;
        public double Z;
    }
}
