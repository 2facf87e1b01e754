/*
 * Builds the main window: menus, GPX, SYLEVO and PGMF tabs with grids, charts, map and video
 * panels, and wires control events to the form's handlers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using System.Windows.Forms.DataVisualization.Charting;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.Projections;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using GMap.NET.MapProviders;

namespace SYLEVO_Workbench
{
	#region SYLEVO_Workbench

   public partial class SYLEVO_Workbench : System.Windows.Forms.Form
   {
      #region InitializeComponent
      /// <summary>
      /// Layout stays suspended until every control is configured, so docking and anchoring are
      /// computed once at the end; the auto-save timer's 30000 ms interval is 30 seconds.
      /// </summary>
      private void InitializeComponent()
      {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SYLEVO_Workbench));
			this.MainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.ProjMenuItem = new System.Windows.Forms.MenuItem();
			this.ProjNameMenuItem = new System.Windows.Forms.MenuItem();
			this.ProjSaveMenuItem = new System.Windows.Forms.MenuItem();
			this.ProjSaveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.ProjOpenMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.ProjExitMenuItem = new System.Windows.Forms.MenuItem();
			this.GPXFileMenuItem = new System.Windows.Forms.MenuItem();
			this.NewGPXMenuItem = new System.Windows.Forms.MenuItem();
			this.OpenGPXFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.AnalyseGPXFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.ImportHRMFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.SaveGPXFileMenuItem = new System.Windows.Forms.MenuItem();
			this.SaveAsGPXFileMenuItem = new System.Windows.Forms.MenuItem();
			this.SaveAsGPX_HRMFileMenuItem = new System.Windows.Forms.MenuItem();
			this.SYLEVOFileMenuItem = new System.Windows.Forms.MenuItem();
			this.NewSYLEVOMenuItem = new System.Windows.Forms.MenuItem();
			this.OpenSYLEVOFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.SaveSYLEVOFileMenuItem = new System.Windows.Forms.MenuItem();
			this.SaveAsSYLEVOFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.ImportEPMFileMenuItem = new System.Windows.Forms.MenuItem();
			this.ImportGPXFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.PGMFFileMenuItem = new System.Windows.Forms.MenuItem();
			this.NewPGMFMenuItem = new System.Windows.Forms.MenuItem();
			this.OpenPGMFFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.SavePGMFFileMenuItem = new System.Windows.Forms.MenuItem();
			this.SaveAsPGMFFileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.ImportEppFileMenuItem = new System.Windows.Forms.MenuItem();
			this.ImportGPX2FileMenuItem = new System.Windows.Forms.MenuItem();
			this.AboutMenuItem = new System.Windows.Forms.MenuItem();
			this.SettingsMenuItem = new System.Windows.Forms.MenuItem();
			this.openSYLEVOFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openGPXFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.FrameDistanceGrid = new System.Windows.Forms.DataGrid();
			this.saveSYLEVOFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.MyTabControl = new System.Windows.Forms.TabControl();
			this.GPXTabPage = new System.Windows.Forms.TabPage();
			this.GPXSplitContainer = new System.Windows.Forms.SplitContainer();
			this.GPXSplitContainerVertical = new System.Windows.Forms.SplitContainer();
			this.GoToComboBox = new System.Windows.Forms.ComboBox();
			this.MarkDelAndCorruptItemsButton = new System.Windows.Forms.Button();
			this.GoToItemButton = new System.Windows.Forms.Button();
			this.gpxlistView = new GPX_ListView();
			this.SearchAviFile4GPX = new System.Windows.Forms.Button();
			this.AviFileName4GPXTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.FrameRateGPXLabel = new System.Windows.Forms.Label();
			this.LastGpxFrameNumberTextBox = new System.Windows.Forms.TextBox();
			this.FrameRateGPXTextBox = new System.Windows.Forms.TextBox();
			this.LastGpxFrameNumberLabel = new System.Windows.Forms.Label();
			this.EditAllItems = new System.Windows.Forms.Button();
			this.SmoothGpxChartTextBox = new System.Windows.Forms.TextBox();
			this.GpxChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.SmoothGpxChart = new System.Windows.Forms.Button();
			this.ExportGpxChart2jpgButton = new System.Windows.Forms.Button();
			this.GpxViewTypeComboBox = new System.Windows.Forms.ComboBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.ProviderComboBox = new System.Windows.Forms.ComboBox();
			this.ZoomNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.gMapCtrl = new GMap.NET.WindowsForms.GMapControl();
			this.splitContainer10 = new System.Windows.Forms.SplitContainer();
			this.GpxVideoPanel = new System.Windows.Forms.Panel();
			this.SimValuesPanel = new System.Windows.Forms.Panel();
			this.SimCurrSpeedLabel = new System.Windows.Forms.Label();
			this.SimCurrAltLabel = new System.Windows.Forms.Label();
			this.SimCurrDistLabel = new System.Windows.Forms.Label();
			this.SimCurrSlopeLabel = new System.Windows.Forms.Label();
			this.CurrFrameRateLabel = new System.Windows.Forms.Label();
			this.PlayButton = new System.Windows.Forms.Button();
			this.GoToFrameButton = new System.Windows.Forms.Button();
			this.FrameNumberTextBox = new System.Windows.Forms.TextBox();
			this.Inc10FramesGpxButton = new System.Windows.Forms.Button();
			this.Dec1FramesGpxButton = new System.Windows.Forms.Button();
			this.SynchroButton = new System.Windows.Forms.Button();
			this.Inc100FramesGpxButton = new System.Windows.Forms.Button();
			this.Inc1FramesGpxButton = new System.Windows.Forms.Button();
			this.Dec10FramesGpxButton = new System.Windows.Forms.Button();
			this.Dec100FramesGpxButton = new System.Windows.Forms.Button();
			this.CancelSyncButton = new System.Windows.Forms.Button();
			this.SYLEVOTabPage = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.SmoothSylevoSpeedButton = new System.Windows.Forms.Button();
			this.SYLEVOVideoFileNameTextBox = new System.Windows.Forms.TextBox();
			this.TestVideoLabel = new System.Windows.Forms.Label();
			this.FrameRateSYLEVOTextBox = new System.Windows.Forms.TextBox();
			this.FRLabel = new System.Windows.Forms.Label();
			this.FDMLabel = new System.Windows.Forms.Label();
			this.LastFrameNumberTextBox = new System.Windows.Forms.TextBox();
			this.LastFrameNumberLabel = new System.Windows.Forms.Label();
			this.SearchSylevoVideoFileButton = new System.Windows.Forms.Button();
			this.RefreshChartButton = new System.Windows.Forms.Button();
			this.SmoothFactor = new System.Windows.Forms.Label();
			this.SmoothSylevoSpeedTextBox = new System.Windows.Forms.TextBox();
			this.SylevoSpeedFrameChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.ExpSylevoChart2JpgButton = new System.Windows.Forms.Button();
			this.SpeedFrameLabel = new System.Windows.Forms.Label();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.splitContainer5 = new System.Windows.Forms.SplitContainer();
			this.IBMLabel = new System.Windows.Forms.Label();
			this.InfoBoxGrid = new System.Windows.Forms.DataGrid();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.CourseInformationLabel = new System.Windows.Forms.Label();
			this.SylevoVideoPanel = new System.Windows.Forms.Panel();
			this.SylevoVideoLabel = new System.Windows.Forms.Label();
			this.CurrFrameSylevoLabel = new System.Windows.Forms.Label();
			this.Inc1FramesSylevoButton = new System.Windows.Forms.Button();
			this.Inc100FramesSylevoButton = new System.Windows.Forms.Button();
			this.Dec100FramesSylevoButton = new System.Windows.Forms.Button();
			this.Inc10FramesSylevoButton = new System.Windows.Forms.Button();
			this.Dec10FramesSylevoButton = new System.Windows.Forms.Button();
			this.Dec1FramesSylevoButton = new System.Windows.Forms.Button();
			this.PGMFTabPage = new System.Windows.Forms.TabPage();
			this.splitContainer6 = new System.Windows.Forms.SplitContainer();
			this.splitContainer7 = new System.Windows.Forms.SplitContainer();
			this.TotalTimeDistTextBox = new System.Windows.Forms.TextBox();
			this.PGMFCourseNameTextBox = new System.Windows.Forms.TextBox();
			this.CourseNamelabel = new System.Windows.Forms.Label();
			this.WattSlopePulseComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ProgramTypeLabel = new System.Windows.Forms.Label();
			this.TimeOrDistanceComboBox = new System.Windows.Forms.ComboBox();
			this.CheckSumTextBox = new System.Windows.Forms.TextBox();
			this.TimeOrDistanceLabel = new System.Windows.Forms.Label();
			this.CheckSumLabel = new System.Windows.Forms.Label();
			this.TotalTimeDistanceLabel = new System.Windows.Forms.Label();
			this.EnergyConsTextBox = new System.Windows.Forms.TextBox();
			this.BrakeCategoryLabel = new System.Windows.Forms.Label();
			this.EnergyConsLabel = new System.Windows.Forms.Label();
			this.BrakeCategoryTextBox = new System.Windows.Forms.TextBox();
			this.StartAlitudeTextBox = new System.Windows.Forms.TextBox();
			this.AlitudeStartLabel = new System.Windows.Forms.Label();
			this.SetMaxPSW = new System.Windows.Forms.Button();
			this.MaxComboBox = new System.Windows.Forms.ComboBox();
			this.SetRollingFrictionButton = new System.Windows.Forms.Button();
			this.ExpPgmfChart2JpgButton = new System.Windows.Forms.Button();
			this.PgmfSlopeChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.PgmfChartTypeComboBox = new System.Windows.Forms.ComboBox();
			this.SetCheckaSumButton = new System.Windows.Forms.Button();
			this.PgmfChartTypeLabel = new System.Windows.Forms.Label();
			this.SetMinPSW = new System.Windows.Forms.Button();
			this.PgmfSmoothFactorLabel = new System.Windows.Forms.Label();
			this.RollingFrictionComboBox = new System.Windows.Forms.ComboBox();
			this.RoundDigitsComboBox = new System.Windows.Forms.ComboBox();
			this.MinComboBox = new System.Windows.Forms.ComboBox();
			this.SmoothSlopeTextBox = new System.Windows.Forms.TextBox();
			this.SmoothSlopeButton = new System.Windows.Forms.Button();
			this.RoundPswValueButton = new System.Windows.Forms.Button();
			this.splitContainer8 = new System.Windows.Forms.SplitContainer();
			this.PGMFProgramDataGrid = new System.Windows.Forms.DataGrid();
			this.PgmfVideoPanel = new System.Windows.Forms.Panel();
			this.openPGMFFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openSylevoAviFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openEPPFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.savePGMFFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openEPMFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openHRMFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openCmdListFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.GPXListViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.set2KeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SynchronizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.InsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.singleItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moreItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timeShiftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MaxZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DecZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.IncZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.StartCancelSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EndSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveGPXFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveChart2Image = new System.Windows.Forms.SaveFileDialog();
			this.ColorSettingsDialog = new System.Windows.Forms.ColorDialog();
			this.WBToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.splitContainer9 = new System.Windows.Forms.SplitContainer();
			this.SimTimer = new System.Windows.Forms.Timer(this.components);
			this.saveProjectFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openProjectFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.AutoSaveTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.FrameDistanceGrid)).BeginInit();
			this.MyTabControl.SuspendLayout();
			this.GPXTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GPXSplitContainer)).BeginInit();
			this.GPXSplitContainer.Panel1.SuspendLayout();
			this.GPXSplitContainer.Panel2.SuspendLayout();
			this.GPXSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GPXSplitContainerVertical)).BeginInit();
			this.GPXSplitContainerVertical.Panel1.SuspendLayout();
			this.GPXSplitContainerVertical.Panel2.SuspendLayout();
			this.GPXSplitContainerVertical.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GpxChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ZoomNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).BeginInit();
			this.splitContainer10.Panel1.SuspendLayout();
			this.splitContainer10.Panel2.SuspendLayout();
			this.splitContainer10.SuspendLayout();
			this.SimValuesPanel.SuspendLayout();
			this.SYLEVOTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SylevoSpeedFrameChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
			this.splitContainer5.Panel1.SuspendLayout();
			this.splitContainer5.Panel2.SuspendLayout();
			this.splitContainer5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.InfoBoxGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.PGMFTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
			this.splitContainer6.Panel1.SuspendLayout();
			this.splitContainer6.Panel2.SuspendLayout();
			this.splitContainer6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
			this.splitContainer7.Panel1.SuspendLayout();
			this.splitContainer7.Panel2.SuspendLayout();
			this.splitContainer7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PgmfSlopeChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).BeginInit();
			this.splitContainer8.Panel1.SuspendLayout();
			this.splitContainer8.Panel2.SuspendLayout();
			this.splitContainer8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PGMFProgramDataGrid)).BeginInit();
			this.GPXListViewContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).BeginInit();
			this.splitContainer9.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ProjMenuItem,
            this.GPXFileMenuItem,
            this.SYLEVOFileMenuItem,
            this.PGMFFileMenuItem,
            this.AboutMenuItem,
            this.SettingsMenuItem});
			// 
			// ProjMenuItem
			// 
			this.ProjMenuItem.Index = 0;
			this.ProjMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ProjNameMenuItem,
            this.ProjSaveMenuItem,
            this.ProjSaveAsMenuItem,
            this.menuItem10,
            this.ProjOpenMenuItem,
            this.menuItem11,
            this.ProjExitMenuItem});
			this.ProjMenuItem.Text = "&Project";
			// 
			// ProjNameMenuItem
			// 
			this.ProjNameMenuItem.Index = 0;
			this.ProjNameMenuItem.Text = "Project Name";
			this.ProjNameMenuItem.Click += new System.EventHandler(this.ProjNameMenuItem_Click);
			// 
			// ProjSaveMenuItem
			// 
			this.ProjSaveMenuItem.Index = 1;
			this.ProjSaveMenuItem.Text = "Save...";
			this.ProjSaveMenuItem.Click += new System.EventHandler(this.ProjSaveMenuItem_Click);
			// 
			// ProjSaveAsMenuItem
			// 
			this.ProjSaveAsMenuItem.Index = 2;
			this.ProjSaveAsMenuItem.Text = "Save As...";
			this.ProjSaveAsMenuItem.Click += new System.EventHandler(this.ProjSaveAsMenuItem_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 3;
			this.menuItem10.Text = "-";
			// 
			// ProjOpenMenuItem
			// 
			this.ProjOpenMenuItem.Index = 4;
			this.ProjOpenMenuItem.Text = "Open...";
			this.ProjOpenMenuItem.Click += new System.EventHandler(this.ProjOpenMenuItem_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 5;
			this.menuItem11.Text = "-";
			// 
			// ProjExitMenuItem
			// 
			this.ProjExitMenuItem.Index = 6;
			this.ProjExitMenuItem.Text = "Exit";
			this.ProjExitMenuItem.Click += new System.EventHandler(this.ProjExitMenuItem_Click);
			// 
			// GPXFileMenuItem
			// 
			this.GPXFileMenuItem.Index = 1;
			this.GPXFileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.NewGPXMenuItem,
            this.OpenGPXFileMenuItem,
            this.menuItem1,
            this.AnalyseGPXFileMenuItem,
            this.menuItem9,
            this.ImportHRMFileMenuItem,
            this.menuItem2,
            this.SaveGPXFileMenuItem,
            this.SaveAsGPXFileMenuItem,
            this.SaveAsGPX_HRMFileMenuItem});
			this.GPXFileMenuItem.Tag = "";
			this.GPXFileMenuItem.Text = "GP&X File";
			// 
			// NewGPXMenuItem
			// 
			this.NewGPXMenuItem.Index = 0;
			this.NewGPXMenuItem.Text = "&Clear data";
			this.NewGPXMenuItem.Click += new System.EventHandler(this.NewGPXMenuItem_Click);
			// 
			// OpenGPXFileMenuItem
			// 
			this.OpenGPXFileMenuItem.Index = 1;
			this.OpenGPXFileMenuItem.Text = "&Open...";
			this.OpenGPXFileMenuItem.Click += new System.EventHandler(this.OpenGPXFileMenuItem_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// AnalyseGPXFileMenuItem
			// 
			this.AnalyseGPXFileMenuItem.Enabled = false;
			this.AnalyseGPXFileMenuItem.Index = 3;
			this.AnalyseGPXFileMenuItem.Text = "Analyse gpx-File";
			this.AnalyseGPXFileMenuItem.Click += new System.EventHandler(this.AnalyseGPXFileMenuItem_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 4;
			this.menuItem9.Text = "-";
			// 
			// ImportHRMFileMenuItem
			// 
			this.ImportHRMFileMenuItem.Index = 5;
			this.ImportHRMFileMenuItem.Text = "Import HRM";
			this.ImportHRMFileMenuItem.Click += new System.EventHandler(this.ImportHRMFileMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";
			// 
			// SaveGPXFileMenuItem
			// 
			this.SaveGPXFileMenuItem.Enabled = false;
			this.SaveGPXFileMenuItem.Index = 7;
			this.SaveGPXFileMenuItem.Text = "&Save";
			this.SaveGPXFileMenuItem.Click += new System.EventHandler(this.SaveGPXFileMenuItem_Click);
			// 
			// SaveAsGPXFileMenuItem
			// 
			this.SaveAsGPXFileMenuItem.Enabled = false;
			this.SaveAsGPXFileMenuItem.Index = 8;
			this.SaveAsGPXFileMenuItem.Text = "Save &As...";
			this.SaveAsGPXFileMenuItem.Click += new System.EventHandler(this.SaveAsGPXFileMenuItem_Click);
			// 
			// SaveAsGPX_HRMFileMenuItem
			// 
			this.SaveAsGPX_HRMFileMenuItem.Enabled = false;
			this.SaveAsGPX_HRMFileMenuItem.Index = 9;
			this.SaveAsGPX_HRMFileMenuItem.Text = "Save As (gpx+hrm)...";
			this.SaveAsGPX_HRMFileMenuItem.Click += new System.EventHandler(this.SaveAsGPX_HRMFileMenuItem_Click);
			// 
			// SYLEVOFileMenuItem
			// 
			this.SYLEVOFileMenuItem.Index = 2;
			this.SYLEVOFileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.NewSYLEVOMenuItem,
            this.OpenSYLEVOFileMenuItem,
            this.menuItem3,
            this.SaveSYLEVOFileMenuItem,
            this.SaveAsSYLEVOFileMenuItem,
            this.menuItem4,
            this.ImportEPMFileMenuItem,
            this.ImportGPXFileMenuItem,
            this.menuItem7,
            this.menuItem8});
			this.SYLEVOFileMenuItem.Text = "&SYLEVO File";
			// 
			// NewSYLEVOMenuItem
			// 
			this.NewSYLEVOMenuItem.Index = 0;
			this.NewSYLEVOMenuItem.Text = "&Clear data";
			this.NewSYLEVOMenuItem.Click += new System.EventHandler(this.NewSYLEVOMenuItem_Click);
			// 
			// OpenSYLEVOFileMenuItem
			// 
			this.OpenSYLEVOFileMenuItem.Index = 1;
			this.OpenSYLEVOFileMenuItem.Text = "&Open...";
			this.OpenSYLEVOFileMenuItem.Click += new System.EventHandler(this.OpenSYLEVOFileMenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// SaveSYLEVOFileMenuItem
			// 
			this.SaveSYLEVOFileMenuItem.Enabled = false;
			this.SaveSYLEVOFileMenuItem.Index = 3;
			this.SaveSYLEVOFileMenuItem.Text = "&Save";
			this.SaveSYLEVOFileMenuItem.Click += new System.EventHandler(this.SaveSYLEVOFileMenuItem_Click);
			// 
			// SaveAsSYLEVOFileMenuItem
			// 
			this.SaveAsSYLEVOFileMenuItem.Enabled = false;
			this.SaveAsSYLEVOFileMenuItem.Index = 4;
			this.SaveAsSYLEVOFileMenuItem.Text = "Save &As...";
			this.SaveAsSYLEVOFileMenuItem.Click += new System.EventHandler(this.SaveAsSYLEVOFileMenuItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "-";
			// 
			// ImportEPMFileMenuItem
			// 
			this.ImportEPMFileMenuItem.Index = 6;
			this.ImportEPMFileMenuItem.Text = "Import &EPM-File...";
			this.ImportEPMFileMenuItem.Visible = false;
			this.ImportEPMFileMenuItem.Click += new System.EventHandler(this.ImportEPMFileMenuItem_Click);
			// 
			// ImportGPXFileMenuItem
			// 
			this.ImportGPXFileMenuItem.Index = 7;
			this.ImportGPXFileMenuItem.Text = "Import &GPX-File...";
			this.ImportGPXFileMenuItem.Click += new System.EventHandler(this.ImportGPXFileMenuItem_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 8;
			this.menuItem7.Text = "-";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 9;
			this.menuItem8.Text = "";
			// 
			// PGMFFileMenuItem
			// 
			this.PGMFFileMenuItem.Index = 3;
			this.PGMFFileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.NewPGMFMenuItem,
            this.OpenPGMFFileMenuItem,
            this.menuItem5,
            this.SavePGMFFileMenuItem,
            this.SaveAsPGMFFileMenuItem,
            this.menuItem6,
            this.ImportEppFileMenuItem,
            this.ImportGPX2FileMenuItem});
			this.PGMFFileMenuItem.Text = "P&GMF File";
			// 
			// NewPGMFMenuItem
			// 
			this.NewPGMFMenuItem.Index = 0;
			this.NewPGMFMenuItem.Text = "&Clear data";
			this.NewPGMFMenuItem.Click += new System.EventHandler(this.NewPGMFMenuItem_Click);
			// 
			// OpenPGMFFileMenuItem
			// 
			this.OpenPGMFFileMenuItem.Index = 1;
			this.OpenPGMFFileMenuItem.Text = "&Open...";
			this.OpenPGMFFileMenuItem.Click += new System.EventHandler(this.OpenPGMFFileMenuItem_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// SavePGMFFileMenuItem
			// 
			this.SavePGMFFileMenuItem.Enabled = false;
			this.SavePGMFFileMenuItem.Index = 3;
			this.SavePGMFFileMenuItem.Text = "&Save";
			this.SavePGMFFileMenuItem.Click += new System.EventHandler(this.SavePGMFFileMenuItem_Click);
			// 
			// SaveAsPGMFFileMenuItem
			// 
			this.SaveAsPGMFFileMenuItem.Enabled = false;
			this.SaveAsPGMFFileMenuItem.Index = 4;
			this.SaveAsPGMFFileMenuItem.Text = "Save &As...";
			this.SaveAsPGMFFileMenuItem.Click += new System.EventHandler(this.SaveAsPGMFFileMenuItem_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "-";
			// 
			// ImportEppFileMenuItem
			// 
			this.ImportEppFileMenuItem.Enabled = false;
			this.ImportEppFileMenuItem.Index = 6;
			this.ImportEppFileMenuItem.Text = "Import &EPP-File...";
			this.ImportEppFileMenuItem.Visible = false;
			this.ImportEppFileMenuItem.Click += new System.EventHandler(this.ImportEppFileMenuItem_Click);
			// 
			// ImportGPX2FileMenuItem
			// 
			this.ImportGPX2FileMenuItem.Index = 7;
			this.ImportGPX2FileMenuItem.Text = "Import &GPX-File...";
			this.ImportGPX2FileMenuItem.Click += new System.EventHandler(this.ImportGPX2FileMenuItem_Click);
			// 
			// AboutMenuItem
			// 
			this.AboutMenuItem.Index = 4;
			this.AboutMenuItem.Text = "&About";
			this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
			// 
			// SettingsMenuItem
			// 
			this.SettingsMenuItem.Index = 5;
			this.SettingsMenuItem.Text = "&Settings";
			this.SettingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItem_Click);
			// 
			// openSYLEVOFileDialog
			// 
			this.openSYLEVOFileDialog.Filter = "SYLEVO-Files (*.sylevo)|*.sylevo|All files (*.*)|*.*";
			this.openSYLEVOFileDialog.Title = "Open SYLEVO-File (*.sylevo)";
			// 
			// openGPXFileDialog
			// 
			this.openGPXFileDialog.Filter = "GPX-files (*.gpx)|*.gpx|All files (*.*)|*.*";
			// 
			// FrameDistanceGrid
			// 
			this.FrameDistanceGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.FrameDistanceGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FrameDistanceGrid.DataMember = "";
			this.FrameDistanceGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.FrameDistanceGrid.Location = new System.Drawing.Point(3, 80);
			this.FrameDistanceGrid.Name = "FrameDistanceGrid";
			this.FrameDistanceGrid.Size = new System.Drawing.Size(625, 241);
			this.FrameDistanceGrid.TabIndex = 3;
			this.FrameDistanceGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FDG_MouseDown);
			// 
			// saveSYLEVOFileDialog
			// 
			this.saveSYLEVOFileDialog.Filter = "SYLEVO-Files (*.sylevo)|*.sylevo|All files (*.*)|*.*";
			this.saveSYLEVOFileDialog.Title = "Save SYLEVO-File (*.sylevo)";
			// 
			// MyTabControl
			// 
			this.MyTabControl.Controls.Add(this.GPXTabPage);
			this.MyTabControl.Controls.Add(this.SYLEVOTabPage);
			this.MyTabControl.Controls.Add(this.PGMFTabPage);
			this.MyTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MyTabControl.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
			this.MyTabControl.Location = new System.Drawing.Point(0, 0);
			this.MyTabControl.Name = "MyTabControl";
			this.MyTabControl.SelectedIndex = 0;
			this.MyTabControl.Size = new System.Drawing.Size(1276, 615);
			this.MyTabControl.TabIndex = 4;
			// 
			// GPXTabPage
			// 
			this.GPXTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.GPXTabPage.Controls.Add(this.GPXSplitContainer);
			this.GPXTabPage.Location = new System.Drawing.Point(4, 22);
			this.GPXTabPage.Name = "GPXTabPage";
			this.GPXTabPage.Size = new System.Drawing.Size(1268, 589);
			this.GPXTabPage.TabIndex = 3;
			this.GPXTabPage.Text = "GPX";
			// 
			// GPXSplitContainer
			// 
			this.GPXSplitContainer.BackColor = System.Drawing.SystemColors.Control;
			this.GPXSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GPXSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.GPXSplitContainer.Name = "GPXSplitContainer";
			// 
			// GPXSplitContainer.Panel1
			// 
			this.GPXSplitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.GPXSplitContainer.Panel1.Controls.Add(this.GPXSplitContainerVertical);
			// 
			// GPXSplitContainer.Panel2
			// 
			this.GPXSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.GPXSplitContainer.Panel2.CausesValidation = false;
			this.GPXSplitContainer.Panel2.Controls.Add(this.splitContainer1);
			this.GPXSplitContainer.Size = new System.Drawing.Size(1268, 589);
			this.GPXSplitContainer.SplitterDistance = 727;
			this.GPXSplitContainer.TabIndex = 49;
			// 
			// GPXSplitContainerVertical
			// 
			this.GPXSplitContainerVertical.BackColor = System.Drawing.SystemColors.Control;
			this.GPXSplitContainerVertical.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GPXSplitContainerVertical.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GPXSplitContainerVertical.Location = new System.Drawing.Point(0, 0);
			this.GPXSplitContainerVertical.Name = "GPXSplitContainerVertical";
			this.GPXSplitContainerVertical.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// GPXSplitContainerVertical.Panel1
			// 
			this.GPXSplitContainerVertical.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.GoToComboBox);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.MarkDelAndCorruptItemsButton);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.GoToItemButton);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.gpxlistView);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.SearchAviFile4GPX);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.AviFileName4GPXTextBox);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.label3);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.FrameRateGPXLabel);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.LastGpxFrameNumberTextBox);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.FrameRateGPXTextBox);
			this.GPXSplitContainerVertical.Panel1.Controls.Add(this.LastGpxFrameNumberLabel);
			// 
			// GPXSplitContainerVertical.Panel2
			// 
			this.GPXSplitContainerVertical.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.GPXSplitContainerVertical.Panel2.Controls.Add(this.EditAllItems);
			this.GPXSplitContainerVertical.Panel2.Controls.Add(this.SmoothGpxChartTextBox);
			this.GPXSplitContainerVertical.Panel2.Controls.Add(this.GpxChart);
			this.GPXSplitContainerVertical.Panel2.Controls.Add(this.SmoothGpxChart);
			this.GPXSplitContainerVertical.Panel2.Controls.Add(this.ExportGpxChart2jpgButton);
			this.GPXSplitContainerVertical.Panel2.Controls.Add(this.GpxViewTypeComboBox);
			this.GPXSplitContainerVertical.Size = new System.Drawing.Size(727, 589);
			this.GPXSplitContainerVertical.SplitterDistance = 289;
			this.GPXSplitContainerVertical.TabIndex = 48;
			// 
			// GoToComboBox
			// 
			this.GoToComboBox.FormattingEnabled = true;
			this.GoToComboBox.Location = new System.Drawing.Point(313, 31);
			this.GoToComboBox.Name = "GoToComboBox";
			this.GoToComboBox.Size = new System.Drawing.Size(137, 21);
			this.GoToComboBox.TabIndex = 37;
			// 
			// MarkDelAndCorruptItemsButton
			// 
			this.MarkDelAndCorruptItemsButton.Enabled = false;
			this.MarkDelAndCorruptItemsButton.Location = new System.Drawing.Point(456, 29);
			this.MarkDelAndCorruptItemsButton.Name = "MarkDelAndCorruptItemsButton";
			this.MarkDelAndCorruptItemsButton.Size = new System.Drawing.Size(96, 25);
			this.MarkDelAndCorruptItemsButton.TabIndex = 36;
			this.MarkDelAndCorruptItemsButton.Text = "Mark del. /corr.";
			this.MarkDelAndCorruptItemsButton.UseVisualStyleBackColor = true;
			this.MarkDelAndCorruptItemsButton.Click += new System.EventHandler(this.MarkDelAndCorruptItemsButton_Click);
			// 
			// GoToItemButton
			// 
			this.GoToItemButton.Enabled = false;
			this.GoToItemButton.Location = new System.Drawing.Point(254, 29);
			this.GoToItemButton.Name = "GoToItemButton";
			this.GoToItemButton.Size = new System.Drawing.Size(53, 25);
			this.GoToItemButton.TabIndex = 34;
			this.GoToItemButton.Text = "GoTo";
			this.GoToItemButton.UseVisualStyleBackColor = true;
			this.GoToItemButton.Click += new System.EventHandler(this.GotoButton_Click);
			// 
			// gpxlistView
			// 
			this.gpxlistView.AllowColumnReorder = true;
			this.gpxlistView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gpxlistView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gpxlistView.fpsGPXVideo = 0;
			this.gpxlistView.FullRowSelect = true;
			this.gpxlistView.GridLines = true;
			this.gpxlistView.ImeMode = System.Windows.Forms.ImeMode.AlphaFull;
			this.gpxlistView.Location = new System.Drawing.Point(3, 60);
			this.gpxlistView.Name = "gpxlistView";
			this.gpxlistView.Size = new System.Drawing.Size(697, 222);
			this.gpxlistView.TabIndex = 22;
			this.gpxlistView.UseCompatibleStateImageBehavior = false;
			this.gpxlistView.View = System.Windows.Forms.View.Details;
			this.gpxlistView.SelectedIndexChanged += new System.EventHandler(this.gpxlistView_SelectedIndexChanged);
			this.gpxlistView.GotFocus += new System.EventHandler(this.GPX_listView_GotFocus);
			this.gpxlistView.LostFocus += new System.EventHandler(this.GPX_listView_LostFocus);
			this.gpxlistView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GPX_listView_MouseDown);
			// 
			// SearchAviFile4GPX
			// 
			this.SearchAviFile4GPX.Enabled = false;
			this.SearchAviFile4GPX.Location = new System.Drawing.Point(456, 1);
			this.SearchAviFile4GPX.Name = "SearchAviFile4GPX";
			this.SearchAviFile4GPX.Size = new System.Drawing.Size(96, 25);
			this.SearchAviFile4GPX.TabIndex = 28;
			this.SearchAviFile4GPX.Text = "Search";
			this.SearchAviFile4GPX.UseVisualStyleBackColor = true;
			this.SearchAviFile4GPX.Click += new System.EventHandler(this.SearchAviFile4GPX_Click);
			// 
			// AviFileName4GPXTextBox
			// 
			this.AviFileName4GPXTextBox.Enabled = false;
			this.AviFileName4GPXTextBox.Location = new System.Drawing.Point(68, 3);
			this.AviFileName4GPXTextBox.Name = "AviFileName4GPXTextBox";
			this.AviFileName4GPXTextBox.Size = new System.Drawing.Size(382, 20);
			this.AviFileName4GPXTextBox.TabIndex = 26;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(11, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 27;
			this.label3.Text = "Video File:";
			// 
			// FrameRateGPXLabel
			// 
			this.FrameRateGPXLabel.Location = new System.Drawing.Point(11, 35);
			this.FrameRateGPXLabel.Name = "FrameRateGPXLabel";
			this.FrameRateGPXLabel.Size = new System.Drawing.Size(72, 16);
			this.FrameRateGPXLabel.TabIndex = 9;
			this.FrameRateGPXLabel.Text = "Frame rate:";
			// 
			// LastGpxFrameNumberTextBox
			// 
			this.LastGpxFrameNumberTextBox.Location = new System.Drawing.Point(175, 32);
			this.LastGpxFrameNumberTextBox.Name = "LastGpxFrameNumberTextBox";
			this.LastGpxFrameNumberTextBox.ReadOnly = true;
			this.LastGpxFrameNumberTextBox.Size = new System.Drawing.Size(60, 20);
			this.LastGpxFrameNumberTextBox.TabIndex = 32;
			this.LastGpxFrameNumberTextBox.Text = "?";
			this.LastGpxFrameNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// FrameRateGPXTextBox
			// 
			this.FrameRateGPXTextBox.Location = new System.Drawing.Point(89, 32);
			this.FrameRateGPXTextBox.Name = "FrameRateGPXTextBox";
			this.FrameRateGPXTextBox.Size = new System.Drawing.Size(48, 20);
			this.FrameRateGPXTextBox.TabIndex = 8;
			this.FrameRateGPXTextBox.Text = "25";
			this.FrameRateGPXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.FrameRateGPXTextBox.TextChanged += new System.EventHandler(this.FrameRateGPXTextBox_TextChanged);
			this.FrameRateGPXTextBox.LostFocus += new System.EventHandler(this.FrameRateTextBox_LostFocus);
			// 
			// LastGpxFrameNumberLabel
			// 
			this.LastGpxFrameNumberLabel.Location = new System.Drawing.Point(142, 35);
			this.LastGpxFrameNumberLabel.Name = "LastGpxFrameNumberLabel";
			this.LastGpxFrameNumberLabel.Size = new System.Drawing.Size(43, 16);
			this.LastGpxFrameNumberLabel.TabIndex = 33;
			this.LastGpxFrameNumberLabel.Text = "Total:";
			// 
			// EditAllItems
			// 
			this.EditAllItems.Location = new System.Drawing.Point(136, 6);
			this.EditAllItems.Name = "EditAllItems";
			this.EditAllItems.Size = new System.Drawing.Size(88, 23);
			this.EditAllItems.TabIndex = 48;
			this.EditAllItems.Text = "Edit all items";
			this.EditAllItems.UseVisualStyleBackColor = true;
			this.EditAllItems.Click += new System.EventHandler(this.EditAllItems_Click);
			// 
			// SmoothGpxChartTextBox
			// 
			this.SmoothGpxChartTextBox.BackColor = System.Drawing.Color.White;
			this.SmoothGpxChartTextBox.Enabled = false;
			this.SmoothGpxChartTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.SmoothGpxChartTextBox.Location = new System.Drawing.Point(578, 10);
			this.SmoothGpxChartTextBox.Name = "SmoothGpxChartTextBox";
			this.SmoothGpxChartTextBox.Size = new System.Drawing.Size(58, 20);
			this.SmoothGpxChartTextBox.TabIndex = 46;
			this.SmoothGpxChartTextBox.Text = "1";
			this.SmoothGpxChartTextBox.Visible = false;
			// 
			// GpxChart
			// 
			this.GpxChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GpxChart.BackColor = System.Drawing.SystemColors.Control;
			chartArea1.BackColor = System.Drawing.SystemColors.Control;
			chartArea1.Name = "ChartArea1";
			this.GpxChart.ChartAreas.Add(chartArea1);
			this.GpxChart.Location = new System.Drawing.Point(0, 34);
			this.GpxChart.Name = "GpxChart";
			series1.ChartArea = "ChartArea1";
			series1.Name = "Series1";
			this.GpxChart.Series.Add(series1);
			this.GpxChart.Size = new System.Drawing.Size(705, 258);
			this.GpxChart.TabIndex = 0;
			this.GpxChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GpxChart_Click);
			// 
			// SmoothGpxChart
			// 
			this.SmoothGpxChart.Enabled = false;
			this.SmoothGpxChart.Location = new System.Drawing.Point(484, 8);
			this.SmoothGpxChart.Name = "SmoothGpxChart";
			this.SmoothGpxChart.Size = new System.Drawing.Size(88, 23);
			this.SmoothGpxChart.TabIndex = 45;
			this.SmoothGpxChart.Text = "Smooth";
			this.SmoothGpxChart.UseVisualStyleBackColor = true;
			this.SmoothGpxChart.Visible = false;
			this.SmoothGpxChart.Click += new System.EventHandler(this.SmoothGpxChart_Click);
			// 
			// ExportGpxChart2jpgButton
			// 
			this.ExportGpxChart2jpgButton.Location = new System.Drawing.Point(3, 6);
			this.ExportGpxChart2jpgButton.Name = "ExportGpxChart2jpgButton";
			this.ExportGpxChart2jpgButton.Size = new System.Drawing.Size(88, 23);
			this.ExportGpxChart2jpgButton.TabIndex = 47;
			this.ExportGpxChart2jpgButton.Text = "Exp. 2 image";
			this.ExportGpxChart2jpgButton.UseVisualStyleBackColor = true;
			this.ExportGpxChart2jpgButton.Click += new System.EventHandler(this.ExportGpxChart2jpgButton_Click);
			// 
			// GpxViewTypeComboBox
			// 
			this.GpxViewTypeComboBox.FormattingEnabled = true;
			this.GpxViewTypeComboBox.Items.AddRange(new object[] {
            "Speed",
            "Slope",
            "Altitude"});
			this.GpxViewTypeComboBox.Location = new System.Drawing.Point(230, 8);
			this.GpxViewTypeComboBox.Name = "GpxViewTypeComboBox";
			this.GpxViewTypeComboBox.Size = new System.Drawing.Size(86, 21);
			this.GpxViewTypeComboBox.TabIndex = 43;
			this.GpxViewTypeComboBox.Text = "Speed";
			this.GpxViewTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.GpxViewTypeComboBox_SelectedIndexChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.splitContainer1.Panel1.Controls.Add(this.ProviderComboBox);
			this.splitContainer1.Panel1.Controls.Add(this.ZoomNumericUpDown);
			this.splitContainer1.Panel1.Controls.Add(this.gMapCtrl);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer10);
			this.splitContainer1.Panel2.Controls.Add(this.CurrFrameRateLabel);
			this.splitContainer1.Panel2.Controls.Add(this.PlayButton);
			this.splitContainer1.Panel2.Controls.Add(this.GoToFrameButton);
			this.splitContainer1.Panel2.Controls.Add(this.FrameNumberTextBox);
			this.splitContainer1.Panel2.Controls.Add(this.Inc10FramesGpxButton);
			this.splitContainer1.Panel2.Controls.Add(this.Dec1FramesGpxButton);
			this.splitContainer1.Panel2.Controls.Add(this.SynchroButton);
			this.splitContainer1.Panel2.Controls.Add(this.Inc100FramesGpxButton);
			this.splitContainer1.Panel2.Controls.Add(this.Inc1FramesGpxButton);
			this.splitContainer1.Panel2.Controls.Add(this.Dec10FramesGpxButton);
			this.splitContainer1.Panel2.Controls.Add(this.Dec100FramesGpxButton);
			this.splitContainer1.Panel2.Controls.Add(this.CancelSyncButton);
			this.splitContainer1.Panel2.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.splitContainer1.Size = new System.Drawing.Size(537, 589);
			this.splitContainer1.SplitterDistance = 283;
			this.splitContainer1.TabIndex = 0;
			// 
			// ProviderComboBox
			// 
			this.ProviderComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ProviderComboBox.FormattingEnabled = true;
			this.ProviderComboBox.Items.AddRange(new object[] {
            "BingMap",
            "BingSatelliteMap",
            "BingHybridMap",
            "GoogleMap",
            "GoogleTerrainMap",
            "OpenCycleMap",
            "OpenStreetMap",
            "YahooMap",
            "YahooSatelliteMap",
            "YahooHybridMap"});
			this.ProviderComboBox.Location = new System.Drawing.Point(298, 2);
			this.ProviderComboBox.Name = "ProviderComboBox";
			this.ProviderComboBox.Size = new System.Drawing.Size(165, 21);
			this.ProviderComboBox.TabIndex = 25;
			this.ProviderComboBox.Text = "OpenCycleMap";
			this.ProviderComboBox.SelectedIndexChanged += new System.EventHandler(this.ProviderComboBox_SelectedIndexChanged);
			// 
			// ZoomNumericUpDown
			// 
			this.ZoomNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ZoomNumericUpDown.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ZoomNumericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ZoomNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ZoomNumericUpDown.ForeColor = System.Drawing.Color.Red;
			this.ZoomNumericUpDown.Location = new System.Drawing.Point(475, 0);
			this.ZoomNumericUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.ZoomNumericUpDown.Name = "ZoomNumericUpDown";
			this.ZoomNumericUpDown.Size = new System.Drawing.Size(46, 22);
			this.ZoomNumericUpDown.TabIndex = 24;
			this.ZoomNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ZoomNumericUpDown.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.ZoomNumericUpDown.ValueChanged += new System.EventHandler(this.ZoomNumericUpDown_ValueChanged);
			// 
			// gMapCtrl
			// 
			this.gMapCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gMapCtrl.Bearing = 0F;
			this.gMapCtrl.CanDragMap = true;
			this.gMapCtrl.EmptyTileColor = System.Drawing.Color.Navy;
			this.gMapCtrl.GrayScaleMode = false;
			this.gMapCtrl.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShowHelperLines;
			this.gMapCtrl.LevelsKeepInMemmory = 5;
			this.gMapCtrl.Location = new System.Drawing.Point(-2, -2);
			this.gMapCtrl.MarkersEnabled = true;
			this.gMapCtrl.MaxZoom = 2;
			this.gMapCtrl.MinZoom = 2;
			this.gMapCtrl.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.ViewCenter;
			this.gMapCtrl.Name = "gMapCtrl";
			this.gMapCtrl.NegativeMode = false;
			this.gMapCtrl.PolygonsEnabled = true;
			this.gMapCtrl.RetryLoadTile = 0;
			this.gMapCtrl.RoutesEnabled = true;
			this.gMapCtrl.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
			this.gMapCtrl.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
			this.gMapCtrl.ShowTileGridLines = false;
			this.gMapCtrl.Size = new System.Drawing.Size(527, 287);
			this.gMapCtrl.TabIndex = 24;
			this.gMapCtrl.Zoom = 0D;
			// 
			// splitContainer10
			// 
			this.splitContainer10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer10.Location = new System.Drawing.Point(-2, 30);
			this.splitContainer10.Name = "splitContainer10";
			this.splitContainer10.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer10.Panel1
			// 
			this.splitContainer10.Panel1.Controls.Add(this.GpxVideoPanel);
			// 
			// splitContainer10.Panel2
			// 
			this.splitContainer10.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer10.Panel2.Controls.Add(this.SimValuesPanel);
			this.splitContainer10.Size = new System.Drawing.Size(537, 270);
			this.splitContainer10.SplitterDistance = 234;
			this.splitContainer10.TabIndex = 49;
			// 
			// GpxVideoPanel
			// 
			this.GpxVideoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GpxVideoPanel.BackColor = System.Drawing.SystemColors.Control;
			this.GpxVideoPanel.BackgroundImage = global::SYLEVO_Workbench.Properties.Resources.Street;
			this.GpxVideoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.GpxVideoPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GpxVideoPanel.Location = new System.Drawing.Point(4, 0);
			this.GpxVideoPanel.Name = "GpxVideoPanel";
			this.GpxVideoPanel.Size = new System.Drawing.Size(533, 238);
			this.GpxVideoPanel.TabIndex = 34;
			this.GpxVideoPanel.SizeChanged += new System.EventHandler(this.GpxVideoPanel_Resize);
			// 
			// SimValuesPanel
			// 
			this.SimValuesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SimValuesPanel.BackColor = System.Drawing.Color.Black;
			this.SimValuesPanel.Controls.Add(this.SimCurrSpeedLabel);
			this.SimValuesPanel.Controls.Add(this.SimCurrAltLabel);
			this.SimValuesPanel.Controls.Add(this.SimCurrDistLabel);
			this.SimValuesPanel.Controls.Add(this.SimCurrSlopeLabel);
			this.SimValuesPanel.Location = new System.Drawing.Point(6, 1);
			this.SimValuesPanel.Name = "SimValuesPanel";
			this.SimValuesPanel.Size = new System.Drawing.Size(530, 28);
			this.SimValuesPanel.TabIndex = 0;
			this.SimValuesPanel.SizeChanged += new System.EventHandler(this.SimValuesPanel_Resize);
			// 
			// SimCurrSpeedLabel
			// 
			this.SimCurrSpeedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SimCurrSpeedLabel.AutoSize = true;
			this.SimCurrSpeedLabel.BackColor = System.Drawing.Color.Black;
			this.SimCurrSpeedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SimCurrSpeedLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.SimCurrSpeedLabel.Location = new System.Drawing.Point(3, -1);
			this.SimCurrSpeedLabel.Name = "SimCurrSpeedLabel";
			this.SimCurrSpeedLabel.Size = new System.Drawing.Size(128, 25);
			this.SimCurrSpeedLabel.TabIndex = 1;
			this.SimCurrSpeedLabel.Text = "123,4 km/h";
			this.SimCurrSpeedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SimCurrAltLabel
			// 
			this.SimCurrAltLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SimCurrAltLabel.AutoSize = true;
			this.SimCurrAltLabel.BackColor = System.Drawing.Color.Black;
			this.SimCurrAltLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SimCurrAltLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.SimCurrAltLabel.Location = new System.Drawing.Point(416, 2);
			this.SimCurrAltLabel.Name = "SimCurrAltLabel";
			this.SimCurrAltLabel.Size = new System.Drawing.Size(89, 25);
			this.SimCurrAltLabel.TabIndex = 3;
			this.SimCurrAltLabel.Text = "1234 m";
			this.SimCurrAltLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SimCurrDistLabel
			// 
			this.SimCurrDistLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.SimCurrDistLabel.AutoSize = true;
			this.SimCurrDistLabel.BackColor = System.Drawing.Color.Black;
			this.SimCurrDistLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SimCurrDistLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.SimCurrDistLabel.Location = new System.Drawing.Point(277, 2);
			this.SimCurrDistLabel.Name = "SimCurrDistLabel";
			this.SimCurrDistLabel.Size = new System.Drawing.Size(108, 25);
			this.SimCurrDistLabel.TabIndex = 2;
			this.SimCurrDistLabel.Text = "145,5 km";
			this.SimCurrDistLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SimCurrSlopeLabel
			// 
			this.SimCurrSlopeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.SimCurrSlopeLabel.AutoSize = true;
			this.SimCurrSlopeLabel.BackColor = System.Drawing.Color.Black;
			this.SimCurrSlopeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SimCurrSlopeLabel.ForeColor = System.Drawing.Color.OrangeRed;
			this.SimCurrSlopeLabel.Location = new System.Drawing.Point(162, 2);
			this.SimCurrSlopeLabel.Name = "SimCurrSlopeLabel";
			this.SimCurrSlopeLabel.Size = new System.Drawing.Size(91, 25);
			this.SimCurrSlopeLabel.TabIndex = 0;
			this.SimCurrSlopeLabel.Text = "13,23%";
			this.SimCurrSlopeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CurrFrameRateLabel
			// 
			this.CurrFrameRateLabel.AutoSize = true;
			this.CurrFrameRateLabel.Enabled = false;
			this.CurrFrameRateLabel.Location = new System.Drawing.Point(221, 7);
			this.CurrFrameRateLabel.Name = "CurrFrameRateLabel";
			this.CurrFrameRateLabel.Size = new System.Drawing.Size(36, 13);
			this.CurrFrameRateLabel.TabIndex = 48;
			this.CurrFrameRateLabel.Text = "25 fps";
			this.CurrFrameRateLabel.Visible = false;
			// 
			// PlayButton
			// 
			this.PlayButton.Location = new System.Drawing.Point(159, 4);
			this.PlayButton.Name = "PlayButton";
			this.PlayButton.Size = new System.Drawing.Size(56, 20);
			this.PlayButton.TabIndex = 47;
			this.PlayButton.Text = "Play";
			this.PlayButton.UseVisualStyleBackColor = true;
			this.PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
			// 
			// GoToFrameButton
			// 
			this.GoToFrameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.GoToFrameButton.Location = new System.Drawing.Point(485, 4);
			this.GoToFrameButton.Name = "GoToFrameButton";
			this.GoToFrameButton.Size = new System.Drawing.Size(31, 20);
			this.GoToFrameButton.TabIndex = 46;
			this.GoToFrameButton.Text = "Go";
			this.GoToFrameButton.UseVisualStyleBackColor = true;
			this.GoToFrameButton.Click += new System.EventHandler(this.GoToFrameButton_Click);
			// 
			// FrameNumberTextBox
			// 
			this.FrameNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FrameNumberTextBox.Location = new System.Drawing.Point(430, 4);
			this.FrameNumberTextBox.Name = "FrameNumberTextBox";
			this.FrameNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.FrameNumberTextBox.TabIndex = 45;
			// 
			// Inc10FramesGpxButton
			// 
			this.Inc10FramesGpxButton.Location = new System.Drawing.Point(106, 4);
			this.Inc10FramesGpxButton.Name = "Inc10FramesGpxButton";
			this.Inc10FramesGpxButton.Size = new System.Drawing.Size(25, 20);
			this.Inc10FramesGpxButton.TabIndex = 40;
			this.Inc10FramesGpxButton.Text = ">";
			this.Inc10FramesGpxButton.UseVisualStyleBackColor = true;
			this.Inc10FramesGpxButton.Click += new System.EventHandler(this.Inc10FramesButton_Click);
			// 
			// Dec1FramesGpxButton
			// 
			this.Dec1FramesGpxButton.Location = new System.Drawing.Point(54, 4);
			this.Dec1FramesGpxButton.Name = "Dec1FramesGpxButton";
			this.Dec1FramesGpxButton.Size = new System.Drawing.Size(25, 20);
			this.Dec1FramesGpxButton.TabIndex = 38;
			this.Dec1FramesGpxButton.Text = "-1";
			this.Dec1FramesGpxButton.UseVisualStyleBackColor = true;
			this.Dec1FramesGpxButton.Click += new System.EventHandler(this.Dec1FramesButton_Click);
			// 
			// SynchroButton
			// 
			this.SynchroButton.Location = new System.Drawing.Point(158, 4);
			this.SynchroButton.Name = "SynchroButton";
			this.SynchroButton.Size = new System.Drawing.Size(57, 20);
			this.SynchroButton.TabIndex = 35;
			this.SynchroButton.Text = "Sync.";
			this.SynchroButton.UseVisualStyleBackColor = true;
			this.SynchroButton.Click += new System.EventHandler(this.SynchroButton_Click);
			// 
			// Inc100FramesGpxButton
			// 
			this.Inc100FramesGpxButton.Location = new System.Drawing.Point(132, 4);
			this.Inc100FramesGpxButton.Name = "Inc100FramesGpxButton";
			this.Inc100FramesGpxButton.Size = new System.Drawing.Size(25, 20);
			this.Inc100FramesGpxButton.TabIndex = 41;
			this.Inc100FramesGpxButton.Text = ">|";
			this.Inc100FramesGpxButton.UseVisualStyleBackColor = true;
			this.Inc100FramesGpxButton.Click += new System.EventHandler(this.Inc100FramesButton_Click);
			// 
			// Inc1FramesGpxButton
			// 
			this.Inc1FramesGpxButton.Location = new System.Drawing.Point(80, 4);
			this.Inc1FramesGpxButton.Name = "Inc1FramesGpxButton";
			this.Inc1FramesGpxButton.Size = new System.Drawing.Size(25, 20);
			this.Inc1FramesGpxButton.TabIndex = 39;
			this.Inc1FramesGpxButton.Text = "+1";
			this.Inc1FramesGpxButton.UseVisualStyleBackColor = true;
			this.Inc1FramesGpxButton.Click += new System.EventHandler(this.Inc1FramesButton_Click);
			// 
			// Dec10FramesGpxButton
			// 
			this.Dec10FramesGpxButton.Location = new System.Drawing.Point(28, 4);
			this.Dec10FramesGpxButton.Name = "Dec10FramesGpxButton";
			this.Dec10FramesGpxButton.Size = new System.Drawing.Size(25, 20);
			this.Dec10FramesGpxButton.TabIndex = 37;
			this.Dec10FramesGpxButton.Text = "<";
			this.Dec10FramesGpxButton.UseVisualStyleBackColor = true;
			this.Dec10FramesGpxButton.Click += new System.EventHandler(this.Dec10FramesButton_Click);
			// 
			// Dec100FramesGpxButton
			// 
			this.Dec100FramesGpxButton.Location = new System.Drawing.Point(2, 4);
			this.Dec100FramesGpxButton.Name = "Dec100FramesGpxButton";
			this.Dec100FramesGpxButton.Size = new System.Drawing.Size(25, 20);
			this.Dec100FramesGpxButton.TabIndex = 36;
			this.Dec100FramesGpxButton.Text = "|< ";
			this.Dec100FramesGpxButton.UseVisualStyleBackColor = true;
			this.Dec100FramesGpxButton.Click += new System.EventHandler(this.Dec100FramesButton_Click);
			// 
			// CancelSyncButton
			// 
			this.CancelSyncButton.Location = new System.Drawing.Point(217, 4);
			this.CancelSyncButton.Name = "CancelSyncButton";
			this.CancelSyncButton.Size = new System.Drawing.Size(57, 20);
			this.CancelSyncButton.TabIndex = 44;
			this.CancelSyncButton.Text = "Cancel";
			this.CancelSyncButton.UseVisualStyleBackColor = true;
			this.CancelSyncButton.Click += new System.EventHandler(this.CancelSyncButton_Click);
			// 
			// SYLEVOTabPage
			// 
			this.SYLEVOTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.SYLEVOTabPage.Controls.Add(this.splitContainer2);
			this.SYLEVOTabPage.Controls.Add(this.CurrFrameSylevoLabel);
			this.SYLEVOTabPage.Controls.Add(this.Inc1FramesSylevoButton);
			this.SYLEVOTabPage.Controls.Add(this.Inc100FramesSylevoButton);
			this.SYLEVOTabPage.Controls.Add(this.Dec100FramesSylevoButton);
			this.SYLEVOTabPage.Controls.Add(this.Inc10FramesSylevoButton);
			this.SYLEVOTabPage.Controls.Add(this.Dec10FramesSylevoButton);
			this.SYLEVOTabPage.Controls.Add(this.Dec1FramesSylevoButton);
			this.SYLEVOTabPage.Location = new System.Drawing.Point(4, 22);
			this.SYLEVOTabPage.Name = "SYLEVOTabPage";
			this.SYLEVOTabPage.Size = new System.Drawing.Size(1268, 589);
			this.SYLEVOTabPage.TabIndex = 1;
			this.SYLEVOTabPage.Text = "SYLEVO";
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer4);
			this.splitContainer2.Size = new System.Drawing.Size(1268, 589);
			this.splitContainer2.SplitterDistance = 635;
			this.splitContainer2.TabIndex = 52;
			// 
			// splitContainer3
			// 
			this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.FrameDistanceGrid);
			this.splitContainer3.Panel1.Controls.Add(this.SmoothSylevoSpeedButton);
			this.splitContainer3.Panel1.Controls.Add(this.SYLEVOVideoFileNameTextBox);
			this.splitContainer3.Panel1.Controls.Add(this.TestVideoLabel);
			this.splitContainer3.Panel1.Controls.Add(this.FrameRateSYLEVOTextBox);
			this.splitContainer3.Panel1.Controls.Add(this.FRLabel);
			this.splitContainer3.Panel1.Controls.Add(this.FDMLabel);
			this.splitContainer3.Panel1.Controls.Add(this.LastFrameNumberTextBox);
			this.splitContainer3.Panel1.Controls.Add(this.LastFrameNumberLabel);
			this.splitContainer3.Panel1.Controls.Add(this.SearchSylevoVideoFileButton);
			this.splitContainer3.Panel1.Controls.Add(this.RefreshChartButton);
			this.splitContainer3.Panel1.Controls.Add(this.SmoothFactor);
			this.splitContainer3.Panel1.Controls.Add(this.SmoothSylevoSpeedTextBox);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.SylevoSpeedFrameChart);
			this.splitContainer3.Panel2.Controls.Add(this.ExpSylevoChart2JpgButton);
			this.splitContainer3.Panel2.Controls.Add(this.SpeedFrameLabel);
			this.splitContainer3.Size = new System.Drawing.Size(635, 589);
			this.splitContainer3.SplitterDistance = 326;
			this.splitContainer3.TabIndex = 0;
			// 
			// SmoothSylevoSpeedButton
			// 
			this.SmoothSylevoSpeedButton.Enabled = false;
			this.SmoothSylevoSpeedButton.Location = new System.Drawing.Point(300, 52);
			this.SmoothSylevoSpeedButton.Name = "SmoothSylevoSpeedButton";
			this.SmoothSylevoSpeedButton.Size = new System.Drawing.Size(89, 23);
			this.SmoothSylevoSpeedButton.TabIndex = 18;
			this.SmoothSylevoSpeedButton.Text = "Smooth speed";
			this.SmoothSylevoSpeedButton.UseVisualStyleBackColor = true;
			this.SmoothSylevoSpeedButton.Click += new System.EventHandler(this.SmoothSpeedButton_Click);
			// 
			// SYLEVOVideoFileNameTextBox
			// 
			this.SYLEVOVideoFileNameTextBox.Enabled = false;
			this.SYLEVOVideoFileNameTextBox.Location = new System.Drawing.Point(84, 7);
			this.SYLEVOVideoFileNameTextBox.Name = "SYLEVOVideoFileNameTextBox";
			this.SYLEVOVideoFileNameTextBox.Size = new System.Drawing.Size(305, 20);
			this.SYLEVOVideoFileNameTextBox.TabIndex = 4;
			this.SYLEVOVideoFileNameTextBox.TextChanged += new System.EventHandler(this.SYLEVOVideoFileNameTextBox_TextChanged);
			this.SYLEVOVideoFileNameTextBox.LostFocus += new System.EventHandler(this.SYLEVOVideoFileNameTextBox_LostFocus);
			// 
			// TestVideoLabel
			// 
			this.TestVideoLabel.Location = new System.Drawing.Point(4, 10);
			this.TestVideoLabel.Name = "TestVideoLabel";
			this.TestVideoLabel.Size = new System.Drawing.Size(64, 16);
			this.TestVideoLabel.TabIndex = 5;
			this.TestVideoLabel.Text = "Video:";
			// 
			// FrameRateSYLEVOTextBox
			// 
			this.FrameRateSYLEVOTextBox.Location = new System.Drawing.Point(84, 31);
			this.FrameRateSYLEVOTextBox.Name = "FrameRateSYLEVOTextBox";
			this.FrameRateSYLEVOTextBox.Size = new System.Drawing.Size(88, 20);
			this.FrameRateSYLEVOTextBox.TabIndex = 6;
			this.FrameRateSYLEVOTextBox.Text = "25";
			this.FrameRateSYLEVOTextBox.TextChanged += new System.EventHandler(this.FrameRateTextBox_TextChanged);
			this.FrameRateSYLEVOTextBox.LostFocus += new System.EventHandler(this.FrameRateTextBox_LostFocus);
			// 
			// FRLabel
			// 
			this.FRLabel.Location = new System.Drawing.Point(4, 33);
			this.FRLabel.Name = "FRLabel";
			this.FRLabel.Size = new System.Drawing.Size(72, 16);
			this.FRLabel.TabIndex = 7;
			this.FRLabel.Text = "Frame rate:";
			// 
			// FDMLabel
			// 
			this.FDMLabel.Location = new System.Drawing.Point(4, 57);
			this.FDMLabel.Name = "FDMLabel";
			this.FDMLabel.Size = new System.Drawing.Size(160, 16);
			this.FDMLabel.TabIndex = 8;
			this.FDMLabel.Text = "Frame/Distance mapping";
			// 
			// LastFrameNumberTextBox
			// 
			this.LastFrameNumberTextBox.Enabled = false;
			this.LastFrameNumberTextBox.Location = new System.Drawing.Point(302, 30);
			this.LastFrameNumberTextBox.Name = "LastFrameNumberTextBox";
			this.LastFrameNumberTextBox.ReadOnly = true;
			this.LastFrameNumberTextBox.Size = new System.Drawing.Size(88, 20);
			this.LastFrameNumberTextBox.TabIndex = 13;
			this.LastFrameNumberTextBox.Text = "????";
			// 
			// LastFrameNumberLabel
			// 
			this.LastFrameNumberLabel.Location = new System.Drawing.Point(197, 31);
			this.LastFrameNumberLabel.Name = "LastFrameNumberLabel";
			this.LastFrameNumberLabel.Size = new System.Drawing.Size(100, 16);
			this.LastFrameNumberLabel.TabIndex = 14;
			this.LastFrameNumberLabel.Text = "Quantity of frames:";
			// 
			// SearchSylevoVideoFileButton
			// 
			this.SearchSylevoVideoFileButton.Enabled = false;
			this.SearchSylevoVideoFileButton.Location = new System.Drawing.Point(396, 4);
			this.SearchSylevoVideoFileButton.Name = "SearchSylevoVideoFileButton";
			this.SearchSylevoVideoFileButton.Size = new System.Drawing.Size(96, 25);
			this.SearchSylevoVideoFileButton.TabIndex = 15;
			this.SearchSylevoVideoFileButton.Text = "Search";
			this.SearchSylevoVideoFileButton.UseVisualStyleBackColor = true;
			this.SearchSylevoVideoFileButton.Click += new System.EventHandler(this.SearchSylevoVideFileButton_Click);
			// 
			// RefreshChartButton
			// 
			this.RefreshChartButton.Enabled = false;
			this.RefreshChartButton.Location = new System.Drawing.Point(210, 52);
			this.RefreshChartButton.Name = "RefreshChartButton";
			this.RefreshChartButton.Size = new System.Drawing.Size(75, 23);
			this.RefreshChartButton.TabIndex = 16;
			this.RefreshChartButton.Text = "refresh chart";
			this.RefreshChartButton.UseVisualStyleBackColor = true;
			this.RefreshChartButton.Click += new System.EventHandler(this.RefreshChartButton_Click);
			// 
			// SmoothFactor
			// 
			this.SmoothFactor.Location = new System.Drawing.Point(395, 57);
			this.SmoothFactor.Name = "SmoothFactor";
			this.SmoothFactor.Size = new System.Drawing.Size(64, 16);
			this.SmoothFactor.TabIndex = 20;
			this.SmoothFactor.Text = "Sm, factor:";
			// 
			// SmoothSylevoSpeedTextBox
			// 
			this.SmoothSylevoSpeedTextBox.Enabled = false;
			this.SmoothSylevoSpeedTextBox.Location = new System.Drawing.Point(458, 54);
			this.SmoothSylevoSpeedTextBox.Name = "SmoothSylevoSpeedTextBox";
			this.SmoothSylevoSpeedTextBox.Size = new System.Drawing.Size(34, 20);
			this.SmoothSylevoSpeedTextBox.TabIndex = 19;
			this.SmoothSylevoSpeedTextBox.Text = "1";
			this.SmoothSylevoSpeedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.SmoothSylevoSpeedTextBox.LostFocus += new System.EventHandler(this.SmoothSpeedTextBox_LostFocus);
			// 
			// SylevoSpeedFrameChart
			// 
			this.SylevoSpeedFrameChart.AllowDrop = true;
			this.SylevoSpeedFrameChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SylevoSpeedFrameChart.BorderSkin.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
			chartArea2.Name = "ChartArea1";
			this.SylevoSpeedFrameChart.ChartAreas.Add(chartArea2);
			this.SylevoSpeedFrameChart.Location = new System.Drawing.Point(0, 30);
			this.SylevoSpeedFrameChart.Margin = new System.Windows.Forms.Padding(0);
			this.SylevoSpeedFrameChart.Name = "SylevoSpeedFrameChart";
			this.SylevoSpeedFrameChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Fire;
			series2.ChartArea = "ChartArea1";
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series2.IsVisibleInLegend = false;
			series2.Name = "Series1";
			this.SylevoSpeedFrameChart.Series.Add(series2);
			this.SylevoSpeedFrameChart.Size = new System.Drawing.Size(628, 225);
			this.SylevoSpeedFrameChart.TabIndex = 11;
			this.SylevoSpeedFrameChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SylevoSpeedFrameChart_Click);
			// 
			// ExpSylevoChart2JpgButton
			// 
			this.ExpSylevoChart2JpgButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ExpSylevoChart2JpgButton.Enabled = false;
			this.ExpSylevoChart2JpgButton.Location = new System.Drawing.Point(553, 4);
			this.ExpSylevoChart2JpgButton.Name = "ExpSylevoChart2JpgButton";
			this.ExpSylevoChart2JpgButton.Size = new System.Drawing.Size(75, 23);
			this.ExpSylevoChart2JpgButton.TabIndex = 51;
			this.ExpSylevoChart2JpgButton.Text = "Exp. 2 JPG";
			this.ExpSylevoChart2JpgButton.UseVisualStyleBackColor = true;
			this.ExpSylevoChart2JpgButton.Click += new System.EventHandler(this.ExportSylevoChart2JpgButton_Click);
			// 
			// SpeedFrameLabel
			// 
			this.SpeedFrameLabel.Location = new System.Drawing.Point(3, 9);
			this.SpeedFrameLabel.Name = "SpeedFrameLabel";
			this.SpeedFrameLabel.Size = new System.Drawing.Size(160, 16);
			this.SpeedFrameLabel.TabIndex = 12;
			this.SpeedFrameLabel.Text = "Speed / Frame";
			// 
			// splitContainer4
			// 
			this.splitContainer4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer4.Location = new System.Drawing.Point(0, 0);
			this.splitContainer4.Name = "splitContainer4";
			this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer4.Panel1
			// 
			this.splitContainer4.Panel1.Controls.Add(this.splitContainer5);
			// 
			// splitContainer4.Panel2
			// 
			this.splitContainer4.Panel2.Controls.Add(this.SylevoVideoPanel);
			this.splitContainer4.Panel2.Controls.Add(this.SylevoVideoLabel);
			this.splitContainer4.Size = new System.Drawing.Size(629, 589);
			this.splitContainer4.SplitterDistance = 363;
			this.splitContainer4.TabIndex = 0;
			// 
			// splitContainer5
			// 
			this.splitContainer5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer5.Location = new System.Drawing.Point(0, 0);
			this.splitContainer5.Name = "splitContainer5";
			this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer5.Panel1
			// 
			this.splitContainer5.Panel1.Controls.Add(this.IBMLabel);
			this.splitContainer5.Panel1.Controls.Add(this.InfoBoxGrid);
			// 
			// splitContainer5.Panel2
			// 
			this.splitContainer5.Panel2.Controls.Add(this.dataGrid1);
			this.splitContainer5.Panel2.Controls.Add(this.CourseInformationLabel);
			this.splitContainer5.Size = new System.Drawing.Size(629, 363);
			this.splitContainer5.SplitterDistance = 157;
			this.splitContainer5.TabIndex = 0;
			// 
			// IBMLabel
			// 
			this.IBMLabel.Location = new System.Drawing.Point(3, 4);
			this.IBMLabel.Name = "IBMLabel";
			this.IBMLabel.Size = new System.Drawing.Size(160, 16);
			this.IBMLabel.TabIndex = 10;
			this.IBMLabel.Text = "Info Box mapping";
			// 
			// InfoBoxGrid
			// 
			this.InfoBoxGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.InfoBoxGrid.DataMember = "";
			this.InfoBoxGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.InfoBoxGrid.Location = new System.Drawing.Point(1, 23);
			this.InfoBoxGrid.Name = "InfoBoxGrid";
			this.InfoBoxGrid.Size = new System.Drawing.Size(615, 123);
			this.InfoBoxGrid.TabIndex = 9;
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Enabled = false;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(-2, 22);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(618, 174);
			this.dataGrid1.TabIndex = 23;
			this.dataGrid1.Visible = false;
			// 
			// CourseInformationLabel
			// 
			this.CourseInformationLabel.Enabled = false;
			this.CourseInformationLabel.Location = new System.Drawing.Point(3, 3);
			this.CourseInformationLabel.Name = "CourseInformationLabel";
			this.CourseInformationLabel.Size = new System.Drawing.Size(160, 16);
			this.CourseInformationLabel.TabIndex = 24;
			this.CourseInformationLabel.Text = "Course information";
			this.CourseInformationLabel.Visible = false;
			// 
			// SylevoVideoPanel
			// 
			this.SylevoVideoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SylevoVideoPanel.BackColor = System.Drawing.SystemColors.Control;
			this.SylevoVideoPanel.BackgroundImage = global::SYLEVO_Workbench.Properties.Resources.Street;
			this.SylevoVideoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.SylevoVideoPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.SylevoVideoPanel.Enabled = false;
			this.SylevoVideoPanel.Location = new System.Drawing.Point(3, 30);
			this.SylevoVideoPanel.Name = "SylevoVideoPanel";
			this.SylevoVideoPanel.Size = new System.Drawing.Size(619, 185);
			this.SylevoVideoPanel.TabIndex = 21;
			// 
			// SylevoVideoLabel
			// 
			this.SylevoVideoLabel.Location = new System.Drawing.Point(3, 11);
			this.SylevoVideoLabel.Name = "SylevoVideoLabel";
			this.SylevoVideoLabel.Size = new System.Drawing.Size(160, 16);
			this.SylevoVideoLabel.TabIndex = 25;
			this.SylevoVideoLabel.Text = "Sylevo Video";
			// 
			// CurrFrameSylevoLabel
			// 
			this.CurrFrameSylevoLabel.AutoSize = true;
			this.CurrFrameSylevoLabel.Enabled = false;
			this.CurrFrameSylevoLabel.Location = new System.Drawing.Point(942, 616);
			this.CurrFrameSylevoLabel.Name = "CurrFrameSylevoLabel";
			this.CurrFrameSylevoLabel.Size = new System.Drawing.Size(42, 13);
			this.CurrFrameSylevoLabel.TabIndex = 49;
			this.CurrFrameSylevoLabel.Text = "Frame: ";
			// 
			// Inc1FramesSylevoButton
			// 
			this.Inc1FramesSylevoButton.Enabled = false;
			this.Inc1FramesSylevoButton.Location = new System.Drawing.Point(835, 611);
			this.Inc1FramesSylevoButton.Name = "Inc1FramesSylevoButton";
			this.Inc1FramesSylevoButton.Size = new System.Drawing.Size(31, 22);
			this.Inc1FramesSylevoButton.TabIndex = 46;
			this.Inc1FramesSylevoButton.Text = "+1f";
			this.Inc1FramesSylevoButton.UseVisualStyleBackColor = true;
			this.Inc1FramesSylevoButton.Click += new System.EventHandler(this.Inc1FramesSylevoButton_Click);
			// 
			// Inc100FramesSylevoButton
			// 
			this.Inc100FramesSylevoButton.Enabled = false;
			this.Inc100FramesSylevoButton.Location = new System.Drawing.Point(901, 611);
			this.Inc100FramesSylevoButton.Name = "Inc100FramesSylevoButton";
			this.Inc100FramesSylevoButton.Size = new System.Drawing.Size(31, 22);
			this.Inc100FramesSylevoButton.TabIndex = 48;
			this.Inc100FramesSylevoButton.Text = ">|";
			this.Inc100FramesSylevoButton.UseVisualStyleBackColor = true;
			this.Inc100FramesSylevoButton.Click += new System.EventHandler(this.Inc100FramesSylevoButton_Click);
			// 
			// Dec100FramesSylevoButton
			// 
			this.Dec100FramesSylevoButton.Enabled = false;
			this.Dec100FramesSylevoButton.Location = new System.Drawing.Point(743, 611);
			this.Dec100FramesSylevoButton.Name = "Dec100FramesSylevoButton";
			this.Dec100FramesSylevoButton.Size = new System.Drawing.Size(31, 22);
			this.Dec100FramesSylevoButton.TabIndex = 43;
			this.Dec100FramesSylevoButton.Text = "!< ";
			this.Dec100FramesSylevoButton.UseVisualStyleBackColor = true;
			this.Dec100FramesSylevoButton.Click += new System.EventHandler(this.Dec100FramesSylevoButton_Click);
			// 
			// Inc10FramesSylevoButton
			// 
			this.Inc10FramesSylevoButton.Enabled = false;
			this.Inc10FramesSylevoButton.Location = new System.Drawing.Point(867, 611);
			this.Inc10FramesSylevoButton.Name = "Inc10FramesSylevoButton";
			this.Inc10FramesSylevoButton.Size = new System.Drawing.Size(31, 22);
			this.Inc10FramesSylevoButton.TabIndex = 47;
			this.Inc10FramesSylevoButton.Text = ">";
			this.Inc10FramesSylevoButton.UseVisualStyleBackColor = true;
			this.Inc10FramesSylevoButton.Click += new System.EventHandler(this.Inc10FramesSylevoButton_Click);
			// 
			// Dec10FramesSylevoButton
			// 
			this.Dec10FramesSylevoButton.Enabled = false;
			this.Dec10FramesSylevoButton.Location = new System.Drawing.Point(773, 611);
			this.Dec10FramesSylevoButton.Name = "Dec10FramesSylevoButton";
			this.Dec10FramesSylevoButton.Size = new System.Drawing.Size(31, 22);
			this.Dec10FramesSylevoButton.TabIndex = 44;
			this.Dec10FramesSylevoButton.Text = "<";
			this.Dec10FramesSylevoButton.UseVisualStyleBackColor = true;
			this.Dec10FramesSylevoButton.Click += new System.EventHandler(this.Dec10FramesSylevoButton_Click);
			// 
			// Dec1FramesSylevoButton
			// 
			this.Dec1FramesSylevoButton.Enabled = false;
			this.Dec1FramesSylevoButton.Location = new System.Drawing.Point(803, 611);
			this.Dec1FramesSylevoButton.Name = "Dec1FramesSylevoButton";
			this.Dec1FramesSylevoButton.Size = new System.Drawing.Size(31, 22);
			this.Dec1FramesSylevoButton.TabIndex = 45;
			this.Dec1FramesSylevoButton.Text = "-1f";
			this.Dec1FramesSylevoButton.UseVisualStyleBackColor = true;
			this.Dec1FramesSylevoButton.Click += new System.EventHandler(this.Dec1FramesSylevoButton_Click);
			// 
			// PGMFTabPage
			// 
			this.PGMFTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.PGMFTabPage.Controls.Add(this.splitContainer6);
			this.PGMFTabPage.Location = new System.Drawing.Point(4, 22);
			this.PGMFTabPage.Name = "PGMFTabPage";
			this.PGMFTabPage.Size = new System.Drawing.Size(1268, 589);
			this.PGMFTabPage.TabIndex = 2;
			this.PGMFTabPage.Text = "PGMF";
			// 
			// splitContainer6
			// 
			this.splitContainer6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer6.Location = new System.Drawing.Point(0, 0);
			this.splitContainer6.Name = "splitContainer6";
			// 
			// splitContainer6.Panel1
			// 
			this.splitContainer6.Panel1.Controls.Add(this.splitContainer7);
			// 
			// splitContainer6.Panel2
			// 
			this.splitContainer6.Panel2.Controls.Add(this.splitContainer8);
			this.splitContainer6.Size = new System.Drawing.Size(1268, 589);
			this.splitContainer6.SplitterDistance = 687;
			this.splitContainer6.TabIndex = 39;
			// 
			// splitContainer7
			// 
			this.splitContainer7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer7.Location = new System.Drawing.Point(0, 0);
			this.splitContainer7.Name = "splitContainer7";
			this.splitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer7.Panel1
			// 
			this.splitContainer7.Panel1.Controls.Add(this.TotalTimeDistTextBox);
			this.splitContainer7.Panel1.Controls.Add(this.PGMFCourseNameTextBox);
			this.splitContainer7.Panel1.Controls.Add(this.CourseNamelabel);
			this.splitContainer7.Panel1.Controls.Add(this.WattSlopePulseComboBox);
			this.splitContainer7.Panel1.Controls.Add(this.label1);
			this.splitContainer7.Panel1.Controls.Add(this.ProgramTypeLabel);
			this.splitContainer7.Panel1.Controls.Add(this.TimeOrDistanceComboBox);
			this.splitContainer7.Panel1.Controls.Add(this.CheckSumTextBox);
			this.splitContainer7.Panel1.Controls.Add(this.TimeOrDistanceLabel);
			this.splitContainer7.Panel1.Controls.Add(this.CheckSumLabel);
			this.splitContainer7.Panel1.Controls.Add(this.TotalTimeDistanceLabel);
			this.splitContainer7.Panel1.Controls.Add(this.EnergyConsTextBox);
			this.splitContainer7.Panel1.Controls.Add(this.BrakeCategoryLabel);
			this.splitContainer7.Panel1.Controls.Add(this.EnergyConsLabel);
			this.splitContainer7.Panel1.Controls.Add(this.BrakeCategoryTextBox);
			this.splitContainer7.Panel1.Controls.Add(this.StartAlitudeTextBox);
			this.splitContainer7.Panel1.Controls.Add(this.AlitudeStartLabel);
			// 
			// splitContainer7.Panel2
			// 
			this.splitContainer7.Panel2.Controls.Add(this.SetMaxPSW);
			this.splitContainer7.Panel2.Controls.Add(this.MaxComboBox);
			this.splitContainer7.Panel2.Controls.Add(this.SetRollingFrictionButton);
			this.splitContainer7.Panel2.Controls.Add(this.ExpPgmfChart2JpgButton);
			this.splitContainer7.Panel2.Controls.Add(this.PgmfSlopeChart);
			this.splitContainer7.Panel2.Controls.Add(this.PgmfChartTypeComboBox);
			this.splitContainer7.Panel2.Controls.Add(this.SetCheckaSumButton);
			this.splitContainer7.Panel2.Controls.Add(this.PgmfChartTypeLabel);
			this.splitContainer7.Panel2.Controls.Add(this.SetMinPSW);
			this.splitContainer7.Panel2.Controls.Add(this.PgmfSmoothFactorLabel);
			this.splitContainer7.Panel2.Controls.Add(this.RollingFrictionComboBox);
			this.splitContainer7.Panel2.Controls.Add(this.RoundDigitsComboBox);
			this.splitContainer7.Panel2.Controls.Add(this.MinComboBox);
			this.splitContainer7.Panel2.Controls.Add(this.SmoothSlopeTextBox);
			this.splitContainer7.Panel2.Controls.Add(this.SmoothSlopeButton);
			this.splitContainer7.Panel2.Controls.Add(this.RoundPswValueButton);
			this.splitContainer7.Size = new System.Drawing.Size(687, 589);
			this.splitContainer7.SplitterDistance = 175;
			this.splitContainer7.TabIndex = 0;
			// 
			// TotalTimeDistTextBox
			// 
			this.TotalTimeDistTextBox.Location = new System.Drawing.Point(117, 75);
			this.TotalTimeDistTextBox.Name = "TotalTimeDistTextBox";
			this.TotalTimeDistTextBox.Size = new System.Drawing.Size(100, 20);
			this.TotalTimeDistTextBox.TabIndex = 9;
			this.TotalTimeDistTextBox.Text = "0";
			this.TotalTimeDistTextBox.TextChanged += new System.EventHandler(this.TotalTimeDistTextBox_TextChanged);
			// 
			// PGMFCourseNameTextBox
			// 
			this.PGMFCourseNameTextBox.Location = new System.Drawing.Point(117, 27);
			this.PGMFCourseNameTextBox.Name = "PGMFCourseNameTextBox";
			this.PGMFCourseNameTextBox.Size = new System.Drawing.Size(192, 20);
			this.PGMFCourseNameTextBox.TabIndex = 1;
			this.PGMFCourseNameTextBox.TextChanged += new System.EventHandler(this.PGMFCourseNameTextBox_TextChanged);
			this.PGMFCourseNameTextBox.LostFocus += new System.EventHandler(this.PGMFCourseNameTextBox_TextChanged);
			// 
			// CourseNamelabel
			// 
			this.CourseNamelabel.Location = new System.Drawing.Point(4, 27);
			this.CourseNamelabel.Name = "CourseNamelabel";
			this.CourseNamelabel.Size = new System.Drawing.Size(80, 16);
			this.CourseNamelabel.TabIndex = 2;
			this.CourseNamelabel.Text = "Course name";
			// 
			// WattSlopePulseComboBox
			// 
			this.WattSlopePulseComboBox.Enabled = false;
			this.WattSlopePulseComboBox.Items.AddRange(new object[] {
            "Slope"});
			this.WattSlopePulseComboBox.Location = new System.Drawing.Point(117, 51);
			this.WattSlopePulseComboBox.Name = "WattSlopePulseComboBox";
			this.WattSlopePulseComboBox.Size = new System.Drawing.Size(100, 21);
			this.WattSlopePulseComboBox.TabIndex = 3;
			this.WattSlopePulseComboBox.Text = "Slope";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(310, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 24;
			this.label1.Text = "(max 17 char.)";
			// 
			// ProgramTypeLabel
			// 
			this.ProgramTypeLabel.Location = new System.Drawing.Point(4, 51);
			this.ProgramTypeLabel.Name = "ProgramTypeLabel";
			this.ProgramTypeLabel.Size = new System.Drawing.Size(88, 16);
			this.ProgramTypeLabel.TabIndex = 4;
			this.ProgramTypeLabel.Text = "Program type";
			// 
			// TimeOrDistanceComboBox
			// 
			this.TimeOrDistanceComboBox.Enabled = false;
			this.TimeOrDistanceComboBox.Items.AddRange(new object[] {
            "Distance"});
			this.TimeOrDistanceComboBox.Location = new System.Drawing.Point(321, 49);
			this.TimeOrDistanceComboBox.Name = "TimeOrDistanceComboBox";
			this.TimeOrDistanceComboBox.Size = new System.Drawing.Size(99, 21);
			this.TimeOrDistanceComboBox.TabIndex = 7;
			this.TimeOrDistanceComboBox.Text = "Distance";
			// 
			// CheckSumTextBox
			// 
			this.CheckSumTextBox.Enabled = false;
			this.CheckSumTextBox.Location = new System.Drawing.Point(117, 3);
			this.CheckSumTextBox.Name = "CheckSumTextBox";
			this.CheckSumTextBox.Size = new System.Drawing.Size(192, 20);
			this.CheckSumTextBox.TabIndex = 21;
			this.CheckSumTextBox.Text = "42";
			// 
			// TimeOrDistanceLabel
			// 
			this.TimeOrDistanceLabel.Location = new System.Drawing.Point(226, 54);
			this.TimeOrDistanceLabel.Name = "TimeOrDistanceLabel";
			this.TimeOrDistanceLabel.Size = new System.Drawing.Size(88, 16);
			this.TimeOrDistanceLabel.TabIndex = 8;
			this.TimeOrDistanceLabel.Text = "Time / Distance";
			// 
			// CheckSumLabel
			// 
			this.CheckSumLabel.Location = new System.Drawing.Point(4, 3);
			this.CheckSumLabel.Name = "CheckSumLabel";
			this.CheckSumLabel.Size = new System.Drawing.Size(80, 16);
			this.CheckSumLabel.TabIndex = 20;
			this.CheckSumLabel.Text = "Check Sum";
			// 
			// TotalTimeDistanceLabel
			// 
			this.TotalTimeDistanceLabel.Location = new System.Drawing.Point(4, 75);
			this.TotalTimeDistanceLabel.Name = "TotalTimeDistanceLabel";
			this.TotalTimeDistanceLabel.Size = new System.Drawing.Size(107, 16);
			this.TotalTimeDistanceLabel.TabIndex = 10;
			this.TotalTimeDistanceLabel.Text = "Total Time/Dist.(m)";
			// 
			// EnergyConsTextBox
			// 
			this.EnergyConsTextBox.Enabled = false;
			this.EnergyConsTextBox.Location = new System.Drawing.Point(117, 99);
			this.EnergyConsTextBox.Name = "EnergyConsTextBox";
			this.EnergyConsTextBox.Size = new System.Drawing.Size(100, 20);
			this.EnergyConsTextBox.TabIndex = 11;
			this.EnergyConsTextBox.Text = "0";
			// 
			// BrakeCategoryLabel
			// 
			this.BrakeCategoryLabel.Location = new System.Drawing.Point(4, 123);
			this.BrakeCategoryLabel.Name = "BrakeCategoryLabel";
			this.BrakeCategoryLabel.Size = new System.Drawing.Size(88, 16);
			this.BrakeCategoryLabel.TabIndex = 16;
			this.BrakeCategoryLabel.Text = "Brake category";
			// 
			// EnergyConsLabel
			// 
			this.EnergyConsLabel.Location = new System.Drawing.Point(4, 99);
			this.EnergyConsLabel.Name = "EnergyConsLabel";
			this.EnergyConsLabel.Size = new System.Drawing.Size(88, 16);
			this.EnergyConsLabel.TabIndex = 12;
			this.EnergyConsLabel.Text = "Energy Cons";
			// 
			// BrakeCategoryTextBox
			// 
			this.BrakeCategoryTextBox.Enabled = false;
			this.BrakeCategoryTextBox.Location = new System.Drawing.Point(117, 123);
			this.BrakeCategoryTextBox.Name = "BrakeCategoryTextBox";
			this.BrakeCategoryTextBox.Size = new System.Drawing.Size(100, 20);
			this.BrakeCategoryTextBox.TabIndex = 15;
			this.BrakeCategoryTextBox.Text = "0";
			// 
			// StartAlitudeTextBox
			// 
			this.StartAlitudeTextBox.Enabled = false;
			this.StartAlitudeTextBox.Location = new System.Drawing.Point(321, 76);
			this.StartAlitudeTextBox.Name = "StartAlitudeTextBox";
			this.StartAlitudeTextBox.Size = new System.Drawing.Size(99, 20);
			this.StartAlitudeTextBox.TabIndex = 13;
			this.StartAlitudeTextBox.Text = "0";
			// 
			// AlitudeStartLabel
			// 
			this.AlitudeStartLabel.Location = new System.Drawing.Point(227, 78);
			this.AlitudeStartLabel.Name = "AlitudeStartLabel";
			this.AlitudeStartLabel.Size = new System.Drawing.Size(88, 16);
			this.AlitudeStartLabel.TabIndex = 14;
			this.AlitudeStartLabel.Text = "Start Altitude";
			// 
			// SetMaxPSW
			// 
			this.SetMaxPSW.Enabled = false;
			this.SetMaxPSW.Location = new System.Drawing.Point(283, 4);
			this.SetMaxPSW.Name = "SetMaxPSW";
			this.SetMaxPSW.Size = new System.Drawing.Size(110, 23);
			this.SetMaxPSW.TabIndex = 39;
			this.SetMaxPSW.Text = "set Max psw";
			this.SetMaxPSW.UseVisualStyleBackColor = true;
			this.SetMaxPSW.Click += new System.EventHandler(this.SetMaxPSW_Click);
			// 
			// MaxComboBox
			// 
			this.MaxComboBox.Enabled = false;
			this.MaxComboBox.FormattingEnabled = true;
			this.MaxComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.MaxComboBox.Location = new System.Drawing.Point(399, 5);
			this.MaxComboBox.Name = "MaxComboBox";
			this.MaxComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.MaxComboBox.Size = new System.Drawing.Size(40, 21);
			this.MaxComboBox.TabIndex = 40;
			this.MaxComboBox.Text = "1";
			this.MaxComboBox.LostFocus += new System.EventHandler(this.MaxComboBox_LostFocus);
			// 
			// SetRollingFrictionButton
			// 
			this.SetRollingFrictionButton.Enabled = false;
			this.SetRollingFrictionButton.Location = new System.Drawing.Point(443, 4);
			this.SetRollingFrictionButton.Name = "SetRollingFrictionButton";
			this.SetRollingFrictionButton.Size = new System.Drawing.Size(110, 23);
			this.SetRollingFrictionButton.TabIndex = 27;
			this.SetRollingFrictionButton.Text = "set rolling friction";
			this.SetRollingFrictionButton.UseVisualStyleBackColor = true;
			this.SetRollingFrictionButton.Click += new System.EventHandler(this.SetRollingFrictionButton_Click);
			// 
			// ExpPgmfChart2JpgButton
			// 
			this.ExpPgmfChart2JpgButton.Enabled = false;
			this.ExpPgmfChart2JpgButton.Location = new System.Drawing.Point(284, 55);
			this.ExpPgmfChart2JpgButton.Name = "ExpPgmfChart2JpgButton";
			this.ExpPgmfChart2JpgButton.Size = new System.Drawing.Size(75, 23);
			this.ExpPgmfChart2JpgButton.TabIndex = 38;
			this.ExpPgmfChart2JpgButton.Text = "Exp. 2 JPG";
			this.ExpPgmfChart2JpgButton.UseVisualStyleBackColor = true;
			this.ExpPgmfChart2JpgButton.Click += new System.EventHandler(this.ExportPgmfChart2JpgButton_Click);
			// 
			// PgmfSlopeChart
			// 
			this.PgmfSlopeChart.AllowDrop = true;
			this.PgmfSlopeChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			chartArea3.Name = "ChartArea1";
			this.PgmfSlopeChart.ChartAreas.Add(chartArea3);
			this.PgmfSlopeChart.Location = new System.Drawing.Point(0, 83);
			this.PgmfSlopeChart.Margin = new System.Windows.Forms.Padding(0);
			this.PgmfSlopeChart.Name = "PgmfSlopeChart";
			this.PgmfSlopeChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Fire;
			series3.ChartArea = "ChartArea1";
			series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series3.IsVisibleInLegend = false;
			series3.Name = "SeriesAlitude";
			series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			this.PgmfSlopeChart.Series.Add(series3);
			this.PgmfSlopeChart.Size = new System.Drawing.Size(675, 321);
			this.PgmfSlopeChart.TabIndex = 12;
			// 
			// PgmfChartTypeComboBox
			// 
			this.PgmfChartTypeComboBox.Enabled = false;
			this.PgmfChartTypeComboBox.FormattingEnabled = true;
			this.PgmfChartTypeComboBox.Items.AddRange(new object[] {
            "Slope",
            "Alitude"});
			this.PgmfChartTypeComboBox.Location = new System.Drawing.Point(437, 57);
			this.PgmfChartTypeComboBox.Name = "PgmfChartTypeComboBox";
			this.PgmfChartTypeComboBox.Size = new System.Drawing.Size(90, 21);
			this.PgmfChartTypeComboBox.TabIndex = 22;
			this.PgmfChartTypeComboBox.Text = "Slope";
			this.PgmfChartTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.ChartTypeComboBox_SelectedIndexChanged);
			// 
			// SetCheckaSumButton
			// 
			this.SetCheckaSumButton.Enabled = false;
			this.SetCheckaSumButton.Location = new System.Drawing.Point(4, 3);
			this.SetCheckaSumButton.Name = "SetCheckaSumButton";
			this.SetCheckaSumButton.Size = new System.Drawing.Size(110, 23);
			this.SetCheckaSumButton.TabIndex = 25;
			this.SetCheckaSumButton.Text = "set check-sum";
			this.SetCheckaSumButton.UseVisualStyleBackColor = true;
			this.SetCheckaSumButton.Click += new System.EventHandler(this.SetCheckSumButton_Click);
			// 
			// PgmfChartTypeLabel
			// 
			this.PgmfChartTypeLabel.Enabled = false;
			this.PgmfChartTypeLabel.Location = new System.Drawing.Point(374, 60);
			this.PgmfChartTypeLabel.Name = "PgmfChartTypeLabel";
			this.PgmfChartTypeLabel.Size = new System.Drawing.Size(57, 17);
			this.PgmfChartTypeLabel.TabIndex = 23;
			this.PgmfChartTypeLabel.Text = "Chart type";
			// 
			// SetMinPSW
			// 
			this.SetMinPSW.Enabled = false;
			this.SetMinPSW.Location = new System.Drawing.Point(120, 3);
			this.SetMinPSW.Name = "SetMinPSW";
			this.SetMinPSW.Size = new System.Drawing.Size(110, 23);
			this.SetMinPSW.TabIndex = 32;
			this.SetMinPSW.Text = "set Min psw";
			this.SetMinPSW.UseVisualStyleBackColor = true;
			this.SetMinPSW.Click += new System.EventHandler(this.SetMinPSW_Click);
			// 
			// PgmfSmoothFactorLabel
			// 
			this.PgmfSmoothFactorLabel.Location = new System.Drawing.Point(126, 62);
			this.PgmfSmoothFactorLabel.Name = "PgmfSmoothFactorLabel";
			this.PgmfSmoothFactorLabel.Size = new System.Drawing.Size(64, 16);
			this.PgmfSmoothFactorLabel.TabIndex = 30;
			this.PgmfSmoothFactorLabel.Text = "Sm, factor:";
			// 
			// RollingFrictionComboBox
			// 
			this.RollingFrictionComboBox.Enabled = false;
			this.RollingFrictionComboBox.FormattingEnabled = true;
			this.RollingFrictionComboBox.Items.AddRange(new object[] {
            "4,600743E-41",
            "4.600543E-39",
            "4",
            "0"});
			this.RollingFrictionComboBox.Location = new System.Drawing.Point(559, 5);
			this.RollingFrictionComboBox.Name = "RollingFrictionComboBox";
			this.RollingFrictionComboBox.Size = new System.Drawing.Size(89, 21);
			this.RollingFrictionComboBox.TabIndex = 31;
			this.RollingFrictionComboBox.Text = "4,600743E-41";
			this.RollingFrictionComboBox.LostFocus += new System.EventHandler(this.RollingFrictionComboBox_LostFocus);
			// 
			// RoundDigitsComboBox
			// 
			this.RoundDigitsComboBox.Enabled = false;
			this.RoundDigitsComboBox.FormattingEnabled = true;
			this.RoundDigitsComboBox.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
			this.RoundDigitsComboBox.Location = new System.Drawing.Point(236, 33);
			this.RoundDigitsComboBox.Name = "RoundDigitsComboBox";
			this.RoundDigitsComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.RoundDigitsComboBox.Size = new System.Drawing.Size(64, 21);
			this.RoundDigitsComboBox.TabIndex = 34;
			this.RoundDigitsComboBox.Text = "1";
			this.RoundDigitsComboBox.LostFocus += new System.EventHandler(this.RoundDigitsComboBox_LostFocus);
			// 
			// MinComboBox
			// 
			this.MinComboBox.Enabled = false;
			this.MinComboBox.FormattingEnabled = true;
			this.MinComboBox.Items.AddRange(new object[] {
            "-1",
            "-2",
            "-3",
            "-4",
            "-5"});
			this.MinComboBox.Location = new System.Drawing.Point(236, 4);
			this.MinComboBox.Name = "MinComboBox";
			this.MinComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.MinComboBox.Size = new System.Drawing.Size(40, 21);
			this.MinComboBox.TabIndex = 33;
			this.MinComboBox.Text = "-1";
			this.MinComboBox.LostFocus += new System.EventHandler(this.MinComboBox_LostFocus);
			// 
			// SmoothSlopeTextBox
			// 
			this.SmoothSlopeTextBox.Enabled = false;
			this.SmoothSlopeTextBox.Location = new System.Drawing.Point(196, 59);
			this.SmoothSlopeTextBox.Name = "SmoothSlopeTextBox";
			this.SmoothSlopeTextBox.Size = new System.Drawing.Size(33, 20);
			this.SmoothSlopeTextBox.TabIndex = 29;
			this.SmoothSlopeTextBox.Text = "1";
			// 
			// SmoothSlopeButton
			// 
			this.SmoothSlopeButton.Enabled = false;
			this.SmoothSlopeButton.Location = new System.Drawing.Point(4, 57);
			this.SmoothSlopeButton.Name = "SmoothSlopeButton";
			this.SmoothSlopeButton.Size = new System.Drawing.Size(100, 23);
			this.SmoothSlopeButton.TabIndex = 28;
			this.SmoothSlopeButton.Text = "Smooth slope";
			this.SmoothSlopeButton.UseVisualStyleBackColor = true;
			this.SmoothSlopeButton.Click += new System.EventHandler(this.SmoothSlopeButton_Click);
			// 
			// RoundPswValueButton
			// 
			this.RoundPswValueButton.Enabled = false;
			this.RoundPswValueButton.Location = new System.Drawing.Point(120, 32);
			this.RoundPswValueButton.Name = "RoundPswValueButton";
			this.RoundPswValueButton.Size = new System.Drawing.Size(110, 23);
			this.RoundPswValueButton.TabIndex = 26;
			this.RoundPswValueButton.Text = "round psw-value";
			this.RoundPswValueButton.UseVisualStyleBackColor = true;
			this.RoundPswValueButton.Click += new System.EventHandler(this.RoundPswValueButton_Click);
			// 
			// splitContainer8
			// 
			this.splitContainer8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer8.Location = new System.Drawing.Point(0, 0);
			this.splitContainer8.Name = "splitContainer8";
			this.splitContainer8.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer8.Panel1
			// 
			this.splitContainer8.Panel1.Controls.Add(this.PGMFProgramDataGrid);
			// 
			// splitContainer8.Panel2
			// 
			this.splitContainer8.Panel2.Controls.Add(this.PgmfVideoPanel);
			this.splitContainer8.Size = new System.Drawing.Size(577, 589);
			this.splitContainer8.SplitterDistance = 276;
			this.splitContainer8.TabIndex = 0;
			// 
			// PGMFProgramDataGrid
			// 
			this.PGMFProgramDataGrid.DataMember = "";
			this.PGMFProgramDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PGMFProgramDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.PGMFProgramDataGrid.Location = new System.Drawing.Point(0, 0);
			this.PGMFProgramDataGrid.Name = "PGMFProgramDataGrid";
			this.PGMFProgramDataGrid.Size = new System.Drawing.Size(573, 272);
			this.PGMFProgramDataGrid.TabIndex = 17;
			this.PGMFProgramDataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PGMFGrid_MouseDown);
			// 
			// PgmfVideoPanel
			// 
			this.PgmfVideoPanel.BackgroundImage = global::SYLEVO_Workbench.Properties.Resources.Street;
			this.PgmfVideoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.PgmfVideoPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PgmfVideoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PgmfVideoPanel.Location = new System.Drawing.Point(0, 0);
			this.PgmfVideoPanel.Name = "PgmfVideoPanel";
			this.PgmfVideoPanel.Size = new System.Drawing.Size(573, 305);
			this.PgmfVideoPanel.TabIndex = 36;
			// 
			// openPGMFFileDialog
			// 
			this.openPGMFFileDialog.Filter = "PGMF-Files (*.pgmf)|*.pgmf|All files (*.*)|*.*";
			this.openPGMFFileDialog.Title = "Open PGMF-File (*.pgmf)";
			// 
			// openSylevoAviFileDialog
			// 
			this.openSylevoAviFileDialog.Filter = "AVI-Files (*.avi)|*.avi|All files (*.*)|*.*";
			this.openSylevoAviFileDialog.Title = "Open AVI-File (*.avi)";
			// 
			// openEPPFileDialog
			// 
			this.openEPPFileDialog.Filter = "EPP-Files (*.epp)|*.epp|All files (*.*)|*.*";
			this.openEPPFileDialog.Title = "Open EPP-File (*.epp)";
			// 
			// savePGMFFileDialog
			// 
			this.savePGMFFileDialog.Filter = "PGMF-Files (*.pgmf)|*.pgmf|All files (*.*)|*.*";
			this.savePGMFFileDialog.Title = "Save PGMF-File (*.pgmf)";
			// 
			// openEPMFileDialog
			// 
			this.openEPMFileDialog.Filter = "EPM-Files (*.epm)|*.epm|All files (*.*)|*.*";
			this.openEPMFileDialog.Title = "Open EPM-File (*.epm)";
			// 
			// openHRMFileDialog
			// 
			this.openHRMFileDialog.Filter = "HRM-Files (*.hrm)|*.hrm|All files (*.*)|*.*";
			this.openHRMFileDialog.Title = "Open HRM-File (*.hrm)";
			// 
			// openCmdListFileDialog
			// 
			this.openCmdListFileDialog.Filter = "CmdList-Files (*.txt)|*.txt|All files (*.*)|*.*";
			this.openCmdListFileDialog.Title = "Open CmdList-File (*.txt)";
			// 
			// GPXListViewContextMenu
			// 
			this.GPXListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set2KeyToolStripMenuItem,
            this.SynchronizeToolStripMenuItem,
            this.toolStripSeparator2,
            this.editToolStripMenuItem,
            this.InsertToolStripMenuItem,
            this.timeShiftToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.refreshMapToolStripMenuItem,
            this.exportDataToolStripMenuItem,
            this.toolStripSeparator3,
            this.StartCancelSelectionToolStripMenuItem,
            this.EndSelectionToolStripMenuItem});
			this.GPXListViewContextMenu.Name = "GPXListViewContextMenu";
			this.GPXListViewContextMenu.Size = new System.Drawing.Size(149, 242);
			// 
			// set2KeyToolStripMenuItem
			// 
			this.set2KeyToolStripMenuItem.Enabled = false;
			this.set2KeyToolStripMenuItem.Name = "set2KeyToolStripMenuItem";
			this.set2KeyToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.set2KeyToolStripMenuItem.Text = "Key(+/-)";
			this.set2KeyToolStripMenuItem.ToolTipText = "set/remove the current item as key-item";
			this.set2KeyToolStripMenuItem.Click += new System.EventHandler(this.set2KeyToolStripMenuItem_Click);
			// 
			// SynchronizeToolStripMenuItem
			// 
			this.SynchronizeToolStripMenuItem.Enabled = false;
			this.SynchronizeToolStripMenuItem.Name = "SynchronizeToolStripMenuItem";
			this.SynchronizeToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.SynchronizeToolStripMenuItem.Text = "Synchronize";
			this.SynchronizeToolStripMenuItem.ToolTipText = "set current item as start item for synchronisation process";
			this.SynchronizeToolStripMenuItem.Click += new System.EventHandler(this.synchronizeToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Enabled = false;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.editToolStripMenuItem.Text = "Edit...";
			this.editToolStripMenuItem.ToolTipText = "edit selected item(s)";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// InsertToolStripMenuItem
			// 
			this.InsertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleItemToolStripMenuItem,
            this.moreItemsToolStripMenuItem});
			this.InsertToolStripMenuItem.Enabled = false;
			this.InsertToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.InsertToolStripMenuItem.Name = "InsertToolStripMenuItem";
			this.InsertToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.InsertToolStripMenuItem.Text = "Insert...";
			this.InsertToolStripMenuItem.ToolTipText = "insert new item";
			// 
			// singleItemToolStripMenuItem
			// 
			this.singleItemToolStripMenuItem.Name = "singleItemToolStripMenuItem";
			this.singleItemToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
			this.singleItemToolStripMenuItem.Text = "single item";
			this.singleItemToolStripMenuItem.Click += new System.EventHandler(this.InsertSingleItemToolStripMenuItem_Click);
			// 
			// moreItemsToolStripMenuItem
			// 
			this.moreItemsToolStripMenuItem.Name = "moreItemsToolStripMenuItem";
			this.moreItemsToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
			this.moreItemsToolStripMenuItem.Text = "more items";
			this.moreItemsToolStripMenuItem.Click += new System.EventHandler(this.InsertMoreItemsToolStripMenuItem_Click);
			// 
			// timeShiftToolStripMenuItem
			// 
			this.timeShiftToolStripMenuItem.Enabled = false;
			this.timeShiftToolStripMenuItem.Name = "timeShiftToolStripMenuItem";
			this.timeShiftToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.timeShiftToolStripMenuItem.Text = "TimeShift...";
			this.timeShiftToolStripMenuItem.ToolTipText = "change the time span from selected item";
			this.timeShiftToolStripMenuItem.Click += new System.EventHandler(this.timeShiftToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Enabled = false;
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.deleteToolStripMenuItem.Text = "Delete...";
			this.deleteToolStripMenuItem.ToolTipText = "delete selected item(s)";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
			// 
			// refreshMapToolStripMenuItem
			// 
			this.refreshMapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MaxZoomToolStripMenuItem,
            this.DecZoomToolStripMenuItem,
            this.IncZoomToolStripMenuItem});
			this.refreshMapToolStripMenuItem.Name = "refreshMapToolStripMenuItem";
			this.refreshMapToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.refreshMapToolStripMenuItem.Text = "Map zoom";
			this.refreshMapToolStripMenuItem.ToolTipText = "change map zoom factor";
			// 
			// MaxZoomToolStripMenuItem
			// 
			this.MaxZoomToolStripMenuItem.Name = "MaxZoomToolStripMenuItem";
			this.MaxZoomToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
			this.MaxZoomToolStripMenuItem.Text = "max zoom";
			this.MaxZoomToolStripMenuItem.Click += new System.EventHandler(this.MaxZoomToolStripMenuItem_Click);
			// 
			// DecZoomToolStripMenuItem
			// 
			this.DecZoomToolStripMenuItem.Name = "DecZoomToolStripMenuItem";
			this.DecZoomToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
			this.DecZoomToolStripMenuItem.Text = "zoom -1";
			this.DecZoomToolStripMenuItem.Click += new System.EventHandler(this.DecZoomToolStripMenuItem_Click);
			// 
			// IncZoomToolStripMenuItem
			// 
			this.IncZoomToolStripMenuItem.Name = "IncZoomToolStripMenuItem";
			this.IncZoomToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
			this.IncZoomToolStripMenuItem.Text = "zoom +1";
			this.IncZoomToolStripMenuItem.Click += new System.EventHandler(this.IncZoomToolStripMenuItem_Click);
			// 
			// exportDataToolStripMenuItem
			// 
			this.exportDataToolStripMenuItem.Name = "exportDataToolStripMenuItem";
			this.exportDataToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.exportDataToolStripMenuItem.Text = "Export data";
			this.exportDataToolStripMenuItem.ToolTipText = "export data from selected item(s)";
			this.exportDataToolStripMenuItem.Click += new System.EventHandler(this.exportDataToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
			// 
			// StartCancelSelectionToolStripMenuItem
			// 
			this.StartCancelSelectionToolStripMenuItem.Enabled = false;
			this.StartCancelSelectionToolStripMenuItem.Name = "StartCancelSelectionToolStripMenuItem";
			this.StartCancelSelectionToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.StartCancelSelectionToolStripMenuItem.Text = "Start selection";
			this.StartCancelSelectionToolStripMenuItem.Click += new System.EventHandler(this.StartCancelSelectionToolStripMenuItem_Click);
			// 
			// EndSelectionToolStripMenuItem
			// 
			this.EndSelectionToolStripMenuItem.Enabled = false;
			this.EndSelectionToolStripMenuItem.Name = "EndSelectionToolStripMenuItem";
			this.EndSelectionToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.EndSelectionToolStripMenuItem.Text = "End selection";
			this.EndSelectionToolStripMenuItem.Click += new System.EventHandler(this.EndSelectionToolStripMenuItem_Click);
			// 
			// saveGPXFileDialog
			// 
			this.saveGPXFileDialog.Filter = "GPX-Files (*.gpx)|*.gpx|All files (*.*)|*.*";
			this.saveGPXFileDialog.Title = "Save GPX-File (*.gpx)";
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog1";
			// 
			// saveChart2Image
			// 
			this.saveChart2Image.Filter = "JPG-Files (*.jpg)|*.jpg|All files (*.*)|*.*";
			this.saveChart2Image.Title = "Save JPG-File (*.jpg)";
			// 
			// WBToolTip
			// 
			this.WBToolTip.AutomaticDelay = 200;
			this.WBToolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.WBToolTip.ForeColor = System.Drawing.Color.Red;
			this.WBToolTip.IsBalloon = true;
			// 
			// splitContainer9
			// 
			this.splitContainer9.Location = new System.Drawing.Point(84, 133);
			this.splitContainer9.Name = "splitContainer9";
			this.splitContainer9.Size = new System.Drawing.Size(594, 301);
			this.splitContainer9.SplitterDistance = 466;
			this.splitContainer9.TabIndex = 1;
			// 
			// SimTimer
			// 
			this.SimTimer.Tick += new System.EventHandler(this.SimTimer_Tick);
			// 
			// saveProjectFileDialog
			// 
			this.saveProjectFileDialog.Filter = "Project-Files (*.prj)|*.prj|All files (*.*)|*.*";
			this.saveProjectFileDialog.Title = "Save SYLEVO-File (*.prj)";
			// 
			// openProjectFileDialog
			// 
			this.openProjectFileDialog.Filter = "Project-files (*.prj)|*.prj|All files (*.*)|*.*";
			// 
			// AutoSaveTimer
			// 
			this.AutoSaveTimer.Interval = 30000;
			this.AutoSaveTimer.Tick += new System.EventHandler(this.AutoSaveTimer_Tick);
			// 
			// SYLEVO_Workbench
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1276, 615);
			this.Controls.Add(this.MyTabControl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.MainMenu;
			this.MinimumSize = new System.Drawing.Size(1020, 650);
			this.Name = "SYLEVO_Workbench";
			this.RightToLeftLayout = true;
			this.Text = "SYLEVO-Workbench";
			((System.ComponentModel.ISupportInitialize)(this.FrameDistanceGrid)).EndInit();
			this.MyTabControl.ResumeLayout(false);
			this.GPXTabPage.ResumeLayout(false);
			this.GPXSplitContainer.Panel1.ResumeLayout(false);
			this.GPXSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GPXSplitContainer)).EndInit();
			this.GPXSplitContainer.ResumeLayout(false);
			this.GPXSplitContainerVertical.Panel1.ResumeLayout(false);
			this.GPXSplitContainerVertical.Panel1.PerformLayout();
			this.GPXSplitContainerVertical.Panel2.ResumeLayout(false);
			this.GPXSplitContainerVertical.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.GPXSplitContainerVertical)).EndInit();
			this.GPXSplitContainerVertical.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GpxChart)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ZoomNumericUpDown)).EndInit();
			this.splitContainer10.Panel1.ResumeLayout(false);
			this.splitContainer10.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).EndInit();
			this.splitContainer10.ResumeLayout(false);
			this.SimValuesPanel.ResumeLayout(false);
			this.SimValuesPanel.PerformLayout();
			this.SYLEVOTabPage.ResumeLayout(false);
			this.SYLEVOTabPage.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel1.PerformLayout();
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SylevoSpeedFrameChart)).EndInit();
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
			this.splitContainer4.ResumeLayout(false);
			this.splitContainer5.Panel1.ResumeLayout(false);
			this.splitContainer5.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
			this.splitContainer5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.InfoBoxGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.PGMFTabPage.ResumeLayout(false);
			this.splitContainer6.Panel1.ResumeLayout(false);
			this.splitContainer6.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
			this.splitContainer6.ResumeLayout(false);
			this.splitContainer7.Panel1.ResumeLayout(false);
			this.splitContainer7.Panel1.PerformLayout();
			this.splitContainer7.Panel2.ResumeLayout(false);
			this.splitContainer7.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
			this.splitContainer7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PgmfSlopeChart)).EndInit();
			this.splitContainer8.Panel1.ResumeLayout(false);
			this.splitContainer8.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).EndInit();
			this.splitContainer8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PGMFProgramDataGrid)).EndInit();
			this.GPXListViewContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
			this.splitContainer9.ResumeLayout(false);
			this.ResumeLayout(false);

      }
      #endregion
   }

	#endregion

}
