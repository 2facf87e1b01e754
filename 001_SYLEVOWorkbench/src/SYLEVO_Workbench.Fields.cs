/*
 * Declares the fields of the main window together with its constructor and a few small helpers.
 * The fields fall into the designer-built controls, constants for the go-to targets and the
 * project-file block markers, the data of each file kind with its tables, video players and map
 * overlays, plain state values, and settings. The constructor builds the controls, creates the
 * four map overlays, seeds start and sentinel values and then reads the settings. The remaining
 * methods switch the window cursor and show the About box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using GMap.NET.WindowsForms;

namespace SYLEVO_Workbench
{
    public partial class SYLEVO_Workbench : System.Windows.Forms.Form
    {
        #region Designer fields

        // The controls built by InitializeComponent (SYLEVO_Workbench.cs).
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Menus use the classic MainMenu and MenuItem classes, not MenuStrip; the named items
        /// cover the project, GPX, SYLEVO and PGMF files plus About and Settings.
        /// </summary>
        private System.Windows.Forms.MainMenu MainMenu;
        private System.Windows.Forms.MenuItem ProjMenuItem;
        private System.Windows.Forms.MenuItem ProjNameMenuItem;
        private System.Windows.Forms.MenuItem ProjSaveMenuItem;
        private System.Windows.Forms.MenuItem ProjSaveAsMenuItem;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem ProjOpenMenuItem;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem ProjExitMenuItem;
        private System.Windows.Forms.MenuItem GPXFileMenuItem;
        private System.Windows.Forms.MenuItem NewGPXMenuItem;
        private System.Windows.Forms.MenuItem OpenGPXFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem AnalyseGPXFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem ImportHRMFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem SaveGPXFileMenuItem;
        private System.Windows.Forms.MenuItem SaveAsGPXFileMenuItem;
        private System.Windows.Forms.MenuItem SaveAsGPX_HRMFileMenuItem;
        private System.Windows.Forms.MenuItem SYLEVOFileMenuItem;
        private System.Windows.Forms.MenuItem NewSYLEVOMenuItem;
        private System.Windows.Forms.MenuItem OpenSYLEVOFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem SaveSYLEVOFileMenuItem;
        private System.Windows.Forms.MenuItem SaveAsSYLEVOFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem ImportEPMFileMenuItem;
        private System.Windows.Forms.MenuItem ImportGPXFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem PGMFFileMenuItem;
        private System.Windows.Forms.MenuItem NewPGMFMenuItem;
        private System.Windows.Forms.MenuItem OpenPGMFFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem SavePGMFFileMenuItem;
        private System.Windows.Forms.MenuItem SaveAsPGMFFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem ImportEppFileMenuItem;
        private System.Windows.Forms.MenuItem ImportGPX2FileMenuItem;
        private System.Windows.Forms.MenuItem AboutMenuItem;
        private System.Windows.Forms.MenuItem SettingsMenuItem;
        /// <summary>
        /// Each file kind has its own dialog instance, so properties such as FileName set on one do
        /// not carry over to the others.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openSYLEVOFileDialog;
        private System.Windows.Forms.OpenFileDialog openGPXFileDialog;
        /// <summary>
        /// DataGrid is the older Windows Forms grid, not DataGridView; its members and events
        /// differ from those of DataGridView.
        /// </summary>
        private System.Windows.Forms.DataGrid FrameDistanceGrid;
        private System.Windows.Forms.SaveFileDialog saveSYLEVOFileDialog;
        /// <summary>
        /// One tab page each for GPX, SYLEVO and PGMF work: GPXTabPage, SYLEVOTabPage and
        /// PGMFTabPage.
        /// </summary>
        private System.Windows.Forms.TabControl MyTabControl;
        private System.Windows.Forms.TabPage GPXTabPage;
        private System.Windows.Forms.SplitContainer GPXSplitContainer;
        private System.Windows.Forms.SplitContainer GPXSplitContainerVertical;
        private System.Windows.Forms.ComboBox GoToComboBox;
        private System.Windows.Forms.Button MarkDelAndCorruptItemsButton;
        private System.Windows.Forms.Button GoToItemButton;
        /// <summary>
        /// List view holding the GPX points; EditMultiGPXpoints reads and writes its item values by
        /// column through getItemValue and setItemValue.
        /// </summary>
        private GPX_ListView gpxlistView;
        private System.Windows.Forms.Button SearchAviFile4GPX;
        private System.Windows.Forms.TextBox AviFileName4GPXTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label FrameRateGPXLabel;
        private System.Windows.Forms.TextBox LastGpxFrameNumberTextBox;
        private System.Windows.Forms.TextBox FrameRateGPXTextBox;
        private System.Windows.Forms.Label LastGpxFrameNumberLabel;
        private System.Windows.Forms.Button EditAllItems;
        private System.Windows.Forms.TextBox SmoothGpxChartTextBox;
        /// <summary>
        /// Chart control from System.Windows.Forms.DataVisualization.Charting, the same namespace
        /// that supplies the DataPoint fields further down.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart GpxChart;
        private System.Windows.Forms.Button SmoothGpxChart;
        private System.Windows.Forms.Button ExportGpxChart2jpgButton;
        private System.Windows.Forms.ComboBox GpxViewTypeComboBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox ProviderComboBox;
        /// <summary>
        /// Its Value is a decimal, the same type as lastZoomFactor, so the two can be compared or
        /// assigned without conversion.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ZoomNumericUpDown;
        /// <summary>
        /// Map control from GMap.NET, the library that also supplies the GMapOverlay fields further
        /// down.
        /// </summary>
        private GMap.NET.WindowsForms.GMapControl gMapCtrl;
        private System.Windows.Forms.SplitContainer splitContainer10;
        private System.Windows.Forms.Panel GpxVideoPanel;
        private System.Windows.Forms.Panel SimValuesPanel;
        private System.Windows.Forms.Label SimCurrSpeedLabel;
        private System.Windows.Forms.Label SimCurrAltLabel;
        private System.Windows.Forms.Label SimCurrDistLabel;
        private System.Windows.Forms.Label SimCurrSlopeLabel;
        private System.Windows.Forms.Label CurrFrameRateLabel;
        /// <summary>
        /// The frame stepping buttons come in increments and decrements of 1, 10 and 100 frames,
        /// and the SYLEVO tab has a matching set.
        /// </summary>
        private System.Windows.Forms.Button PlayButton;
        private System.Windows.Forms.Button GoToFrameButton;
        private System.Windows.Forms.TextBox FrameNumberTextBox;
        private System.Windows.Forms.Button Inc10FramesGpxButton;
        private System.Windows.Forms.Button Dec1FramesGpxButton;
        private System.Windows.Forms.Button SynchroButton;
        private System.Windows.Forms.Button Inc100FramesGpxButton;
        private System.Windows.Forms.Button Inc1FramesGpxButton;
        private System.Windows.Forms.Button Dec10FramesGpxButton;
        private System.Windows.Forms.Button Dec100FramesGpxButton;
        private System.Windows.Forms.Button CancelSyncButton;
        private System.Windows.Forms.TabPage SYLEVOTabPage;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Button SmoothSylevoSpeedButton;
        private System.Windows.Forms.TextBox SYLEVOVideoFileNameTextBox;
        private System.Windows.Forms.Label TestVideoLabel;
        private System.Windows.Forms.TextBox FrameRateSYLEVOTextBox;
        private System.Windows.Forms.Label FRLabel;
        private System.Windows.Forms.Label FDMLabel;
        private System.Windows.Forms.TextBox LastFrameNumberTextBox;
        private System.Windows.Forms.Label LastFrameNumberLabel;
        private System.Windows.Forms.Button SearchSylevoVideoFileButton;
        private System.Windows.Forms.Button RefreshChartButton;
        private System.Windows.Forms.Label SmoothFactor;
        private System.Windows.Forms.TextBox SmoothSylevoSpeedTextBox;
        private System.Windows.Forms.DataVisualization.Charting.Chart SylevoSpeedFrameChart;
        private System.Windows.Forms.Button ExpSylevoChart2JpgButton;
        private System.Windows.Forms.Label SpeedFrameLabel;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.Label IBMLabel;
        private System.Windows.Forms.DataGrid InfoBoxGrid;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Label CourseInformationLabel;
        private System.Windows.Forms.Panel SylevoVideoPanel;
        private System.Windows.Forms.Label SylevoVideoLabel;
        private System.Windows.Forms.Label CurrFrameSylevoLabel;
        private System.Windows.Forms.Button Inc1FramesSylevoButton;
        private System.Windows.Forms.Button Inc100FramesSylevoButton;
        private System.Windows.Forms.Button Dec100FramesSylevoButton;
        private System.Windows.Forms.Button Inc10FramesSylevoButton;
        private System.Windows.Forms.Button Dec10FramesSylevoButton;
        private System.Windows.Forms.Button Dec1FramesSylevoButton;
        private System.Windows.Forms.TabPage PGMFTabPage;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private System.Windows.Forms.TextBox TotalTimeDistTextBox;
        private System.Windows.Forms.TextBox PGMFCourseNameTextBox;
        private System.Windows.Forms.Label CourseNamelabel;
        /// <summary>
        /// The program type and base combo boxes line up by name with the PROG and BASED_PROG
        /// enums.
        /// </summary>
        private System.Windows.Forms.ComboBox WattSlopePulseComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ProgramTypeLabel;
        private System.Windows.Forms.ComboBox TimeOrDistanceComboBox;
        private System.Windows.Forms.TextBox CheckSumTextBox;
        private System.Windows.Forms.Label TimeOrDistanceLabel;
        private System.Windows.Forms.Label CheckSumLabel;
        private System.Windows.Forms.Label TotalTimeDistanceLabel;
        private System.Windows.Forms.TextBox EnergyConsTextBox;
        private System.Windows.Forms.Label BrakeCategoryLabel;
        private System.Windows.Forms.Label EnergyConsLabel;
        private System.Windows.Forms.TextBox BrakeCategoryTextBox;
        private System.Windows.Forms.TextBox StartAlitudeTextBox;
        private System.Windows.Forms.Label AlitudeStartLabel;
        private System.Windows.Forms.Button SetMaxPSW;
        private System.Windows.Forms.ComboBox MaxComboBox;
        private System.Windows.Forms.Button SetRollingFrictionButton;
        private System.Windows.Forms.Button ExpPgmfChart2JpgButton;
        private System.Windows.Forms.DataVisualization.Charting.Chart PgmfSlopeChart;
        private System.Windows.Forms.ComboBox PgmfChartTypeComboBox;
        private System.Windows.Forms.Button SetCheckaSumButton;
        private System.Windows.Forms.Label PgmfChartTypeLabel;
        private System.Windows.Forms.Button SetMinPSW;
        private System.Windows.Forms.Label PgmfSmoothFactorLabel;
        private System.Windows.Forms.ComboBox RollingFrictionComboBox;
        private System.Windows.Forms.ComboBox RoundDigitsComboBox;
        private System.Windows.Forms.ComboBox MinComboBox;
        private System.Windows.Forms.TextBox SmoothSlopeTextBox;
        private System.Windows.Forms.Button SmoothSlopeButton;
        private System.Windows.Forms.Button RoundPswValueButton;
        private System.Windows.Forms.SplitContainer splitContainer8;
        private System.Windows.Forms.DataGrid PGMFProgramDataGrid;
        private System.Windows.Forms.Panel PgmfVideoPanel;
        private System.Windows.Forms.OpenFileDialog openPGMFFileDialog;
        private System.Windows.Forms.OpenFileDialog openSylevoAviFileDialog;
        private System.Windows.Forms.OpenFileDialog openEPPFileDialog;
        private System.Windows.Forms.SaveFileDialog savePGMFFileDialog;
        private System.Windows.Forms.OpenFileDialog openEPMFileDialog;
        private System.Windows.Forms.OpenFileDialog openHRMFileDialog;
        private System.Windows.Forms.OpenFileDialog openCmdListFileDialog;
        /// <summary>
        /// Context menu of the GPX list, with items for keys, synchronising, editing, inserting one
        /// or more points, time shift, deleting, map refresh and zoom, export and a start and end
        /// of selection.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip GPXListViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem set2KeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SynchronizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InsertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singleItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moreItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeShiftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem refreshMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MaxZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DecZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem IncZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem StartCancelSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EndSelectionToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveGPXFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveChart2Image;
        private System.Windows.Forms.ColorDialog ColorSettingsDialog;
        private System.Windows.Forms.ToolTip WBToolTip;
        private System.Windows.Forms.SplitContainer splitContainer9;
        /// <summary>
        /// Windows Forms timers raise Tick on the UI thread, so their handlers can touch controls
        /// directly without Invoke.
        /// </summary>
        private System.Windows.Forms.Timer SimTimer;
        private System.Windows.Forms.SaveFileDialog saveProjectFileDialog;
        private System.Windows.Forms.OpenFileDialog openProjectFileDialog;
        /// <summary>
        /// By name, its settings are kept in AutoSave, AutoSaveInterval and AutoSavePath in the
        /// settings region.
        /// </summary>
        private System.Windows.Forms.Timer AutoSaveTimer;

        #endregion

        #region State

        // Texts of the GoToComboBox jump targets (see GotoButton_Click).
        private const string FirstItem = "First item";
        private const string LastItem = "Last item";
        /// <summary>
        /// Key items, items to delete and corrupt items each have first, next and last targets,
        /// while plain items have only first and last.
        /// </summary>
        private const string FirstKeyItem = "First key item";
        private const string NextKeyItem = "Next key item";
        private const string LastKeyItem = "Last key item";
        private const string FirstItem2Delete = "First item to delete";
        private const string NextItem2Delete = "Next item to delete";
        private const string LastItem2Delete = "Last item to delete";
        private const string FirstCorruptItem = "First corrupt item";
        private const string NextCorruptItem = "Next corrupt item";
        private const string LastCorruptItem = "Last corrupt item";

        // Markers closing the blocks of a project file (.prj).
        private const string EndGpxData = "End of GPX data";
        /// <summary>
        /// Five markers, one per block kind: GPX, SYLEVO, PGMF, selection and HRM data; each text
        /// is different, so a block end can be told by its text alone.
        /// </summary>
        private const string EndSylevoData = "End of SYLEVO data";
        private const string EndPgmfData = "End of PGMF data";
        private const string EndExt20140103 = "End of selection data";
        private const string EndHRMData = "End of HRM data";

        /// <summary>
        /// One data object per file kind; HRMData is the type that ImportHRM takes and changes
        /// through its import flags.
        /// </summary>
        private SYLEVO_Data mySYLEVOData;
        private PGMF_Data myPGMFData;
        private GPX_Data myGPXData;
        private HRMData myHRMData;
        /// <summary>
        /// DataTable instances for SYLEVO and PGMF data; like the other reference fields here, they
        /// are null until assigned.
        /// </summary>
        private DataTable mySYLEVOTable;
        private DataTable myPGMFTable;

        /// <summary>
        /// List view items kept for a selected point and for a point to synchronise; both are null
        /// until assigned.
        /// </summary>
        private ListViewItem SelectGpxItem;
        private ListViewItem Item2Synchronize;

        /// <summary>
        /// One DirectShowVideo per tab kind, GPX, SYLEVO and PGMF; each is null until assigned, and
        /// the constructor assigns none of them.
        /// </summary>
        private DirectShowVideo GpxVideo;
        private DirectShowVideo SylevoVideo;
        private DirectShowVideo PgmfVideoFile;

        /// <summary>
        /// Chart points named after GpxChart and SylevoSpeedFrameChart; null until assigned.
        /// </summary>
        private DataPoint lastMarkedGpxChartPoint;
        private DataPoint lastMarkedSylevoSpeedFrameChartPoint;

        // Map overlays: the GPX track is drawn on routes.
        private GMapOverlay routes;
        /// <summary>
        /// The constructor builds all four overlays, each with its own id string: routes, polygons,
        /// objects and top.
        /// </summary>
        private GMapOverlay polygons;
        private GMapOverlay objects;
        private GMapOverlay top;

        // -1: no selection started.
        private int BeginSelectionIndex;
        // -1: the video panel size is not known yet.
        private int SimValuesPanelHeight;
        /// <summary>
        /// The width also starts at -1, so both dimensions of the size count as unknown together.
        /// </summary>
        private int SimValuesPanelWidth;
        /// <summary>
        /// Not set in the constructor, so it starts at the default 0.
        /// </summary>
        private int coutframes;
        private double simRate;
        /// <summary>
        /// The last map position starts at 0 and 0, and the zoom factor at 0m, until assigned.
        /// </summary>
        private double lastLat;
        private double lastLon;
        private decimal lastZoomFactor;

        /// <summary>
        /// ProjectName starts as an empty string, while ProjectFileName stays null and
        /// ProjectChanged stays false until they are set.
        /// </summary>
        private string ProjectName;
        private string ProjectFileName;
        private bool ProjectChanged;

        /// <summary>
        /// None of these seven flags is set in the constructor, so all of them start false.
        /// </summary>
        private bool deleteProcesInProgress;
        private bool reloadGpxListViewInProgress;
        private bool GPXlistViewLostFocus;
        private bool SimAct;
        private bool FrameRateGPXTextBoxChanged;
        private bool FrameRateSYLEVOTextBoxChanged;
        private bool TestVideoFileNameChanged;

        #endregion

        #region Settings

        // Filled by readSettings from the registry.
        private bool AutoSave;
        /// <summary>
        /// Settings fields start at their defaults (false, 0, null and Color.Empty for the colours)
        /// until readSettings fills them at the end of the constructor.
        /// </summary>
        private int AutoSaveInterval;
        private string AutoSavePath;

        /// <summary>
        /// Colours, axis and unit texts, a font size and message options for the GPX side, by their
        /// names.
        /// </summary>
        private Color GpxBackColor;
        private Color GpxSpeedColor;
        private Color GpxSlopeColor;
        private Color GpxAltColor;
        private string GpxChartAxisX;
        private string GpxDefault;
        private string GpxDistance;
        private string GpxSpeed;
        private string CalculationPrimacy;
        private int GpxFont;
        private bool ExportGPXData;
        private bool GetDCMessage;
        private bool GetSynchMessages;

        /// <summary>
        /// The matching colours, axis and unit texts, chart type, video path value and font size
        /// for the SYLEVO side.
        /// </summary>
        private Color SylevoBackColor;
        private Color SylevoSpeedColor;
        private string SylevoChartAxisX;
        private string SylevoDistance;
        private string SylevoSpeed;
        private string SylevoChartType;
        private short SYLEVOAviPath;
        private string SYLEVOAviPath2Save;
        private int SylevoFont;

        #endregion

        /// <summary>
        /// The steps run in this order so that readSettings, called last, finds the controls and
        /// the overlays already built.
        /// </summary>
        public SYLEVO_Workbench()
        {
            InitializeComponent();

            routes = new GMapOverlay("routes");
            polygons = new GMapOverlay("polygons");
            objects = new GMapOverlay("objects");
            top = new GMapOverlay("top");

            // -1 rather than 0, because 0 is a valid index for the first item of a list.
            BeginSelectionIndex = -1;
            SimValuesPanelHeight = -1;
            SimValuesPanelWidth = -1;
            // Set to 1.0 instead of being left at the default 0.0.
            simRate = 1.0;
            // An empty string rather than null, so it can be concatenated or compared before any
            // project is named.
            ProjectName = "";

            // Fonts, colours and units of the charts, the frame rate and the auto-save timer.
            readSettings();
        }

        /// <summary>
        /// Sets only this form's Cursor; a child control that has its own Cursor set keeps showing
        /// that one.
        /// </summary>
        private void setWaitCursor()
        {
            this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Always sets Cursors.Default, whatever cursor the form had before; calls are not counted,
        /// so the first reset ends the wait cursor even after several setWaitCursor calls.
        /// </summary>
        private void resetWaitCursor()
        {
            this.Cursor = Cursors.Default;
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            // The title comes from the AssemblyTitleAttribute of the executing assembly, and the
            // version comes from the assembly name.
            Assembly assembly = Assembly.GetExecutingAssembly();
            string title = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;

            // The \n puts the version on a second line of the message, and the caption repeats the
            // title after "About".
            MessageBox.Show(title + "\nVersion " + assembly.GetName().Version, "About " + title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
