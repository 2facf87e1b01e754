/*
 * Drives the GPX video page and the project file sections of the workbench form. Opening a video
 * for a GPX track creates a DirectShowVideo, copies its frame rate into both rate boxes and
 * recalculates the SYLEVO and GPX frame data. Frame buttons, the go-to box and a one-second timer
 * then move the video, and setChartAndMap2Frame pulls the list selection, chart marker, map
 * position and live speed, slope and altitude labels along with it. readSettings loads colours,
 * units, fonts, frame rate and auto-save options from the current user's registry key. Each save
 * method writes its section with a BinaryFormatter on a shared FileStream, and its read method
 * must consume the values in exactly the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.MapProviders;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Binary;


using System.Windows.Forms.DataVisualization.Charting;

namespace SYLEVO_Workbench
{
  public partial class SYLEVO_Workbench : System.Windows.Forms.Form
  {

    #region SetupGPXData

    /// <summary>
    /// Moves map and video to a list item by reading its lon, lat and frame columns as text and
    /// parsing them. double.Parse throws when a column is not a number. The frame value is parsed
    /// as double and then truncated, so "123.9" shows frame 123.
    /// </summary>
    private void setMovieFrame2CurrentItem(ListViewItem currItem)
    {
      double lon = double.Parse(gpxlistView.getItemValue(currItem, "lon"));
      double lat = double.Parse(gpxlistView.getItemValue(currItem, "lat"));

      GPXMapViewerPosition(lon, lat);

      int frame = (int)double.Parse(gpxlistView.getItemValue(currItem, "frame"));
      gpxlistViewShowAviPicture(frame);  
    }

    #region GPX-AVI 

    /// <summary>
    /// An empty argument falls back to the path already in AviFileName4GPXTextBox, so
    /// readPrjGpxData can pass "" for a saved "NoName" and still reopen a file typed earlier. On
    /// success, the video's own frame rate overwrites both rate boxes and goes through
    /// ChangeFrameRate, so SYLEVO and GPX frame numbers follow the real video.
    /// </summary>
    private void openAviFile4GPX(string aviFileName)
    {
      if (string.IsNullOrEmpty(aviFileName) && !string.IsNullOrEmpty(AviFileName4GPXTextBox.Text))
      {
        aviFileName = AviFileName4GPXTextBox.Text;
      }

      if (string.IsNullOrEmpty(aviFileName))
      {
        return;
      }
       

      // A missing file and an exception while opening both end in a message box only; nothing is
      // rethrown to the caller.
      if (File.Exists(aviFileName))
      {
        try
        {
          this.GpxVideo = new DirectShowVideo(aviFileName, GpxVideoPanel);
          this.coutframes = GpxVideo.getCountFrames();
          LastGpxFrameNumberTextBox.Text = coutframes.ToString();
          
          this.GpxVideoPanel.BackgroundImage = null;
          this.FrameRateSYLEVOTextBox.Text = this.FrameRateGPXTextBox.Text = this.GpxVideo.getFrameRate().ToString();
          // The rate boxes are locked once a video is open, because the rate now comes from the
          // file rather than from user input.
          this.FrameRateSYLEVOTextBox.Enabled = this.FrameRateGPXTextBox.Enabled = false;
          ChangeFrameRate(GpxVideo.getFrameRate());

          this.AviFileName4GPXTextBox.Text = aviFileName;
          enableGPXKomponents(true);

          this.SimValuesPanelHeight = splitContainer10.Panel2.Height;
          this.SimValuesPanelWidth = splitContainer10.Panel2.Width;

        }
        catch (Exception ex)
        {
          MessageBox.Show("AviFile (" + AviFileName4GPXTextBox.Text + ") cannot be open! [" + ex.Message +"]");
        }
      }
      else
        MessageBox.Show("AviFile (" + AviFileName4GPXTextBox.Text + ") cannot be open!");
    }

    private void SearchAviFile4GPX_Click(object sender, EventArgs e)
    {
      if (openSylevoAviFileDialog.ShowDialog() == DialogResult.OK)
      {
        openAviFile4GPX(openSylevoAviFileDialog.FileName);
      }
    }

    #endregion

    /// <summary>
    /// Does nothing without a video. The distance is divided by 1000 and shown as km, so 12340
    /// gives "12.34 km".
    /// </summary>
    private void setCurrItemData2Video(int Index)
    {
      if (this.GpxVideo != null)
      {
        SimCurrDistLabel.Text = (this.gpxlistView.getDistanceFromStartToItem(Index) / 1000.0).ToString("##0.00") + " km";

        double slope = double.Parse(gpxlistView.getItemValue(Index, "slope"));
        SimCurrSlopeLabel.Text = slope.ToString(" 0.00") + "%";
        // Colour bands: -0.5 to 0.5 is white, above 5 is red, above 0.5 to 5 is orange-red, below
        // -5 is blue, and -5 to below -0.5 is yellow. The order of tests matters: the >5 test must
        // come before >0.5, and <-5 before the yellow else. For example, 3.2 gives orange-red and
        // -2 gives yellow.
        if ((slope >= -0.5) && (slope <= 0.5))
        {
          SimCurrSlopeLabel.ForeColor = Color.White;
        }
        else if (slope > 5)
        {
          SimCurrSlopeLabel.ForeColor = Color.Red;
        }
        else if (slope > 0.5)
        {
          SimCurrSlopeLabel.ForeColor = Color.OrangeRed;
        }
        else if (slope < -5)
        {
          SimCurrSlopeLabel.ForeColor = Color.Blue;
        }
        else
        {
          SimCurrSlopeLabel.ForeColor = Color.Yellow;
        }

        // Speed is converted from m/s to km/h (times 3.6) and then scaled by the playback rate, so
        // a stored 5 m/s at simRate 2.0 shows "36.00km/h".
        double speed = double.Parse(gpxlistView.getItemValue(Index, "speed"));
        speed = speed * 3.6;

        speed *= simRate;

        SimCurrSpeedLabel.Text = speed.ToString("  0.00") + "km/h";

        double alt = double.Parse(gpxlistView.getItemValue(Index, "ele"));
        SimCurrAltLabel.Text = alt.ToString(" 0.0") + " m";
      }
    }

    /// <summary>
    /// Maps the video position to a list index through getItemIndexForFrame. The previous
    /// selection's colours are reset before the new item gets "Select" colours, so only one item
    /// stays highlighted. The list scrolls so the item sits three rows below the top, and Math.Max
    /// keeps that top row at index 0 or above near the start. Any exception, such as an index
    /// outside Items, is shown in a message box and does not reach the timer or button handler.
    /// </summary>
    private void setChartAndMap2Frame()
    {
      if (this.GpxVideo != null)
      {
        int Index = this.gpxlistView.getItemIndexForFrame(GpxVideo.getVideoPosition());
        this.GPXlistViewLostFocus = false;
        try
        {
          if (this.SelectGpxItem != null)
          {
            gpxlistView.SetItemColors(SelectGpxItem);
            this.gpxlistView.SelectedItems.Clear();
            this.SelectGpxItem = null;
          }

          ListViewItem item = gpxlistView.Items[Index];
          ListViewItem topItem = gpxlistView.Items[Math.Max(0, Index - 3)];
          gpxlistView.TopItem = topItem;
          gpxlistView.SetItemColors(item, "Select");
          this.SelectGpxItem = item;

          GpxChartMarkItem(true);
          double lon = double.Parse(gpxlistView.getItemValue(this.SelectGpxItem, "lon"));
          double lat = double.Parse(gpxlistView.getItemValue(this.SelectGpxItem, "lat"));

          GPXMapViewerPosition(lon, lat);

          setCurrItemData2Video(Index);

        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }

      }
    }

    /// <summary>
    /// The raw sum is passed to setVideoPosition, and any clamping is left to DirectShowVideo. The
    /// box then shows the position read back. While Item2Synchronize holds an item, only the video
    /// moves and list, chart and map stay where they are.
    /// </summary>
    private void moveGpxVideoFrames(int framesToMove)
    {
      GpxVideo.setVideoPosition(GpxVideo.getVideoPosition() + framesToMove);
      FrameNumberTextBox.Text = GpxVideo.getVideoPosition().ToString();

      if (this.Item2Synchronize == null)
        setChartAndMap2Frame();
    }

    private void Dec100FramesButton_Click(object sender, EventArgs e)
    {
      moveGpxVideoFrames(-100);
    }

    private void Dec10FramesButton_Click(object sender, EventArgs e)
    {
      moveGpxVideoFrames(-10);
    }

    /// <summary>
    /// During playback this button lowers the rate instead. PlayButton_Click stops playback, the
    /// rate drops, and a second call restarts playback so the new rate reaches
    /// VideoMediaPosition.Rate. At or below 1.0 the rate halves, and above 1.0 it drops by 0.5,
    /// never going below 0.1: 2.0 becomes 1.5, then 1.0, 0.5, 0.25, 0.125 and 0.1.
    /// </summary>
    private void Dec1FramesButton_Click(object sender, EventArgs e)
    {
      if (this.SimAct)
      {
        PlayButton_Click(sender, e);

        if (this.simRate <= 1.0)
          this.simRate = Math.Max(0.1, this.simRate / 2.0);
        else
          this.simRate = Math.Max(0.1, this.simRate - 0.5);

        PlayButton_Click(sender, e);
      }
      else
        moveGpxVideoFrames(-1);
    }

    /// <summary>
    /// During playback this button raises the rate by 0.5, capped at 5.0, so 0.1 becomes 0.6 and
    /// then 1.1. The stop-and-start pair of PlayButton_Click calls is what applies the new rate.
    /// </summary>
    private void Inc1FramesButton_Click(object sender, EventArgs e)
    {
      if (this.SimAct)
      {
        PlayButton_Click(sender, e);

        this.simRate = Math.Min(5.0, this.simRate + 0.5);

        PlayButton_Click(sender, e);
      }
      else
        moveGpxVideoFrames(1);
    }

    private void Inc10FramesButton_Click(object sender, EventArgs e)
    {
      moveGpxVideoFrames(10);
    }

    /// <summary>
    /// During playback this button, which setVideoControl2Play labels with the video's fps, resets
    /// the rate to 1.0, the original speed.
    /// </summary>
    private void Inc100FramesButton_Click(object sender, EventArgs e)
    {
      if (this.SimAct)
      {
        PlayButton_Click(sender, e);

        this.simRate = 1.0;

        PlayButton_Click(sender, e); 
      }
      else
        moveGpxVideoFrames(100);
    }

    /// <summary>
    /// Parsing as uint rejects negative and non-numeric input with a message. A larger number is
    /// clamped to the frame count, so 99999 in a 5000-frame video goes to 5000. The box is then
    /// rewritten with the position read back from the video.
    /// </summary>
    private void GoToFrameButton_Click(object sender, EventArgs e)
    {
      uint frameNumber = 0;

      if (!uint.TryParse(FrameNumberTextBox.Text, out frameNumber))
      {
        MessageBox.Show("Frame number corrupt!", "Imput error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      frameNumber = (uint)Math.Min(frameNumber, GpxVideo.getCountFrames());

      GpxVideo.setVideoPosition((int)frameNumber);

      if (this.Item2Synchronize == null)
        setChartAndMap2Frame();

      FrameNumberTextBox.Text = GpxVideo.getVideoPosition().ToString();
    }

    /// <summary>
    /// A true argument means playing. The -100, -10 and +10 buttons and the go-to button are hidden
    /// during playback. The ±1 and +100 buttons stay visible because they act as rate controls
    /// then, and the +100 caption and tooltip switch to the fps reset. The effective-fps label is
    /// shown only while playing.
    /// </summary>
    private void setVideoControl2Play(bool enable)
    {
      this.Dec100FramesGpxButton.Visible = this.Dec100FramesGpxButton.Enabled = !enable;
      this.Dec10FramesGpxButton.Visible = this.Dec10FramesGpxButton.Enabled = !enable;
      this.Inc10FramesGpxButton.Visible = this.Inc10FramesGpxButton.Enabled = !enable;

      this.Inc1FramesGpxButton.Visible = this.Inc1FramesGpxButton.Enabled = true;
      this.Dec1FramesGpxButton.Visible = this.Dec1FramesGpxButton.Enabled = true;
      this.Inc100FramesGpxButton.Visible = this.Inc100FramesGpxButton.Enabled = true;

      this.FrameNumberTextBox.Visible = this.FrameNumberTextBox.Enabled = true;

      this.PlayButton.Visible = this.PlayButton.Enabled = true;
      this.GoToFrameButton.Visible = this.GoToFrameButton.Enabled = !enable;
      this.CurrFrameRateLabel.Visible = this.CurrFrameRateLabel.Enabled = enable;

      if (enable)
      {
        this.Inc100FramesGpxButton.Text = GpxVideo.FrameRate.ToString();
        this.WBToolTip.SetToolTip(this.Inc100FramesGpxButton, "set to original fps");
        this.PlayButton.Text = "Stop";
      }
      else
      {
        this.Inc100FramesGpxButton.Text = ">|";
        this.WBToolTip.SetToolTip(this.Inc100FramesGpxButton, "100 frames forwards");
        this.PlayButton.Text = "Play";
      }
    }

    /// <summary>
    /// SimTimer is stopped first in both branches. Starting does nothing without a video; otherwise
    /// the timer restarts at 1000 ms, so list, chart and map follow the video once per second. The
    /// label shows the effective rate, for example 25 × 1.5 gives "37.5 fps". Stopping pauses the
    /// video, so its position is kept.
    /// </summary>
    private void PlayButton_Click(object sender, EventArgs e)
    {
      SimTimer.Stop();

      if (!SimAct)
      {
        if (GpxVideo != null)
        {
          enableGPXKomponents(false);
          setVideoControl2Play(true);

          SimAct = true;

          SimTimer.Interval = 1000;
          SimTimer.Start();

          GpxVideo.VideoMediaPosition.Rate = this.simRate;
          GpxVideo.VideoMediaControl.Run();

          this.CurrFrameRateLabel.Text = (this.GpxVideo.FrameRate * this.simRate).ToString() + " fps";
        }
      }
      else
      {
        enableGPXKomponents(true);
        setVideoControl2Play(false);

        GpxVideo.VideoMediaControl.Pause();
        SimAct = false;
      }
    }

    /// <summary>
    /// Runs once per second while playing, showing the current frame and syncing the views unless
    /// Item2Synchronize holds an item.
    /// </summary>
    private void SimTimer_Tick(object sender, EventArgs e)
    {
      FrameNumberTextBox.Text = GpxVideo.getVideoPosition().ToString();
      if (this.Item2Synchronize == null)
        setChartAndMap2Frame();
    }

    /// <summary>
    /// For SYLEVO data, only when recalculateFrameRate reports a change are the frame-distance and
    /// info box tables rebound to their grids, the chart rebuilt, the column-change handler set and
    /// the save menu items enabled. For GPX data, the list view's fps is set and the frame and
    /// speed columns are recalculated from "time span total", starting at row 0.
    /// </summary>
    private void ChangeFrameRate(double FrameRate)
    {
      if (mySYLEVOData != null)
      {
        if (mySYLEVOData.recalculateFrameRate((float)FrameRate))
        {
          mySYLEVOTable = mySYLEVOData.FrameDistanceMapingDataTable;

          if (SylevoVideo != null)
            LastFrameNumberTextBox.Text = SylevoVideo.getCountFrames().ToString();

          if (this.mySYLEVOTable != null)
          {
            createSylevoSpeedFrameChart();
          }

          FrameDistanceGrid.SetDataBinding(mySYLEVOTable, "");
          InfoBoxGrid.SetDataBinding(mySYLEVOData.InfoBoxDataTable, "");

          mySYLEVOData.setColumnChangeHandler(new DataColumnChangeEventHandler(FDMDataTable_ColumnChanged));
          SaveSYLEVOFileMenuItem.Enabled = true;
          SaveAsSYLEVOFileMenuItem.Enabled = true;
        }
      }
      if (myGPXData != null)
      {
        gpxlistView.fpsGPXVideo = FrameRate;
        gpxlistView.recalculateFrame("time span total", 0);
        gpxlistView.recalculateSpeed("time span total", 0);
      }
    }

    private void ChangeFrameRate(string FrameRate)
    {
      ChangeFrameRate(SYLEVO_WB_Tools.convertStr2double(FrameRate));
    }

    /// <summary>
    /// Keeps the two rate boxes equal. Whichever box was flagged as changed is copied into the
    /// other; if neither was flagged, nothing happens. An empty or non-positive rate throws, and
    /// non-numeric text makes double.Parse throw. Once both boxes match, the GPX box's text is
    /// applied.
    /// </summary>
    private void FrameRateTextBox_LostFocus(object sender, EventArgs e)
    {
      if (FrameRateSYLEVOTextBoxChanged)
      {
        FrameRateGPXTextBox.Text = FrameRateSYLEVOTextBox.Text;
      }
      else if (FrameRateGPXTextBoxChanged)
      {
        FrameRateSYLEVOTextBox.Text = FrameRateGPXTextBox.Text; 
      }
      else
      {
        return;
      }
      // Cleared before the check, so a rate typed after a refused one is taken, not overwritten.
      FrameRateSYLEVOTextBoxChanged = false;
      FrameRateGPXTextBoxChanged = false;

      if (string.IsNullOrEmpty(FrameRateGPXTextBox.Text) || string.IsNullOrEmpty(FrameRateSYLEVOTextBox.Text) || double.Parse(FrameRateSYLEVOTextBox.Text) <= 0 || double.Parse(FrameRateGPXTextBox.Text) <= 0)
      {
        throw new Exception("Frame rate corrupt!");
      }

      ChangeFrameRate(FrameRateGPXTextBox.Text);
    }

    #endregion

    #region SettingsDlg

    /// <summary>
    /// Keeps one backup: the file is copied to name.bak, overwriting any older .bak, and then
    /// deleted. A missing file is ignored.
    /// </summary>
    private void copyFileAndDelete(string FileName)
    {
      FileInfo fi = new FileInfo(FileName);
      if (fi.Exists)
      {
        fi.CopyTo(FileName + ".bak", true);
        fi.Delete();
      }
    }

    /// <summary>
    /// Each group is read in its own try block, so a failure in one group leaves the others intact.
    /// The general and SYLEVO catch blocks fill in fixed defaults, while a failure in the auto-save
    /// group keeps the previous values. EnableEP can only make the EP import menu items visible;
    /// nothing here hides them again.
    /// </summary>
    private void readSettings()
    {
      RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Sylevo-Workbench");

      bool EnableEP = false;

      if (rk != null)
      {
        EnableEP = bool.Parse(rk.GetValue("EnableEP", "false").ToString());
      }

      if (EnableEP)
      {
        ImportEPMFileMenuItem.Visible = true;
        ImportEppFileMenuItem.Visible = true;
      }

      try
      {
        this.AutoSave = bool.Parse(rk.GetValue("AutoSave", "false").ToString());
        this.AutoSaveInterval = int.Parse(rk.GetValue("AutoSaveInterval", "30").ToString());
        this.AutoSavePath = rk.GetValue("AutoSavePath", "C:\\Temp").ToString();
      }
      catch
      { }

      if(this.AutoSave)
      {
        this.AutoSaveTimer.Stop();
        // The interval is stored in minutes, so the default 30 becomes 1,800,000 ms. Stopping the
        // timer first restarts the countdown with the new interval.
        this.AutoSaveTimer.Interval = this.AutoSaveInterval * 60 * 1000;
        this.AutoSaveTimer.Start();
      }
      else
        this.AutoSaveTimer.Stop();


      //read General
      try
      {
        double FrameRate = 25;

        this.GpxBackColor = SYLEVO_WB_Tools.readColor(rk, "GpxBackColor");
        this.GpxSpeedColor = SYLEVO_WB_Tools.readColor(rk, "GpxSpeedColor");
        this.GpxSlopeColor = SYLEVO_WB_Tools.readColor(rk, "GpxSlopeColor");
        this.GpxAltColor = SYLEVO_WB_Tools.readColor(rk, "GpxAltColor");
        this.GpxChartAxisX = rk.GetValue("GpxChartAxisX", "Distance").ToString();
        this.GpxDefault = rk.GetValue("GpxDefaultChart", "Video").ToString();
        this.GpxDistance = rk.GetValue("GpxDistance", "m").ToString();
        this.GpxSpeed = rk.GetValue("GpxSpeed", "m/s").ToString();

        this.CalculationPrimacy = rk.GetValue("Primacy", "Distance").ToString();

        // A missing GpxFont value makes GetValue return null, and ToString then throws, sending
        // the whole group to the catch defaults. A present but non-integer value falls back to 8
        // instead.
        if (!int.TryParse(rk.GetValue("GpxFont").ToString(), out this.GpxFont))
        {
          this.GpxFont = 8;
        }

        if (!double.TryParse(rk.GetValue("GpxFrameRate").ToString(), out FrameRate))
        {
          FrameRate = 25;
        }
        // The rate is only written into both boxes as text here; no data is recalculated.
        this.FrameRateGPXTextBox.Text = this.FrameRateSYLEVOTextBox.Text = FrameRate.ToString();

        this.ExportGPXData = bool.Parse(rk.GetValue("ExportGPXData", "true").ToString());
        this.GetDCMessage = bool.Parse(rk.GetValue("GetDCMessage", "true").ToString());
        this.GetSynchMessages = bool.Parse(rk.GetValue("GetSynchMessages", "true").ToString());
      }
      catch
      {
        this.GpxBackColor = Color.Blue;
        this.GpxSpeedColor = Color.Red;
        this.GpxSlopeColor = Color.Pink;
        this.GpxAltColor = Color.Green;

        this.GpxChartAxisX = "Distance";
        this.GpxDefault = "Speed";
        this.GpxDistance = "m";
        this.GpxSpeed = "m/s";
        this.GpxFont = 8;
        this.CalculationPrimacy = "Distance";
        this.FrameRateGPXTextBox.Text = this.FrameRateSYLEVOTextBox.Text = "25";
        this.ExportGPXData = true;
        this.GetDCMessage = true;
        this.GetSynchMessages = true;
      }
      //read SYLEVO
      try
      {
        this.SylevoBackColor = SYLEVO_WB_Tools.readColor(rk, "SylevoBackColor");
        this.SylevoSpeedColor = SYLEVO_WB_Tools.readColor(rk, "SylevoSpeedColor");
        this.SylevoChartAxisX = rk.GetValue("SylevoChartAxisX", "Distance").ToString();

        this.SylevoDistance = rk.GetValue("SylevoDistance", "m").ToString();
        this.SylevoSpeed = rk.GetValue("SylevoSpeed", "m/s").ToString();
        this.SylevoChartType = rk.GetValue("SylevoChartType", "Line").ToString();

        this.SYLEVOAviPath = short.Parse(rk.GetValue("SylevoAviPath", ((short)0)).ToString());
        this.SYLEVOAviPath2Save = rk.GetValue("SylevoAviPathManualy", "").ToString();

        // As with GpxFont, a missing SylevoFont value throws and sends the whole SYLEVO group to
        // its defaults.
        if (!int.TryParse(rk.GetValue("SylevoFont").ToString(), out this.SylevoFont))
        {
          this.SylevoFont = 8;
        }
      }
      catch
      {
        this.SylevoBackColor = Color.Blue;
        this.SylevoSpeedColor = Color.Red;
        this.SylevoChartAxisX = "Distance";
        this.SylevoDistance = "m";
        this.SylevoSpeed = "m/s";
        this.SylevoChartType = "Line";
        this.SylevoFont = 8;
        this.SYLEVOAviPath = 0;
      }
      if (rk != null)
        rk.Close();

      // Pushes the current path setting into already loaded SYLEVO data.
      if (mySYLEVOData != null)
      {
        mySYLEVOData.SYLEVOAviPath = SYLEVOAviPath;
      }
    }

    /// <summary>
    /// After OK, the settings are re-read from the registry, and the GPX and SYLEVO charts that
    /// exist are rebuilt so new colours, axes and units show.
    /// </summary>
    private void SettingsMenuItem_Click(object sender, EventArgs e)
    {
      Settings LoadSettingsDlg = new Settings();

      if (LoadSettingsDlg.ShowDialog() == DialogResult.OK)
      {
        readSettings();

        if (gpxlistView != null && myGPXData != null)
        {
          createGpxChart();
        }

        if (mySYLEVOData != null)
        {
          createSylevoSpeedFrameChart();
        }
      }
    }

    #endregion

    #region HRM

    /// <summary>
    /// An empty name leaves myHRMData unchanged.
    /// </summary>
    private void ImportHRMFile(string FileName)
    {
      if (!string.IsNullOrEmpty(FileName))
      {
        myHRMData = new HRMData(FileName);
      }
    }

    /// <summary>
    /// The HRM total distance is compared with the GPX total, and a gap over 1000 asks for
    /// confirmation: 42300 against 41100 gives 1200 and a warning. If the import dialog is accepted
    /// with altitude or date import chosen, GPX_Data is rebuilt from the list, the old data and the
    /// HRM data, and the list reloads from row 0. Declining either prompt discards the HRM data,
    /// and the save-as menu item is enabled only while HRM data remains.
    /// </summary>
    public void ImportHRMFileMenuItem_Click(object sender, EventArgs e)
    {
      if (openHRMFileDialog.ShowDialog() == DialogResult.OK)
      {
        ImportHRMFile(openHRMFileDialog.FileName);

 
        double distDiff = Math.Round(Math.Abs(myHRMData.getTotalDistance() - myGPXData.getTotalDist()));


        
        if (distDiff  > 1000 && DialogResult.No == MessageBox.Show("Difference in the distance is " + distDiff.ToString() + "m! Are you sure do you want to continue the import?", "incorrect data", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
        {
          myHRMData = null;
          return;
        }

 

        ImportHRM ImportHRMDlg = new ImportHRM(myHRMData);

        if (ImportHRMDlg.ShowDialog() == DialogResult.OK)
        {
          if(myHRMData.ImportAltitude || myHRMData.ImportDateFromHRM)
          {
            myGPXData = new GPX_Data(this.gpxlistView, this.myGPXData, myHRMData);
            reloadGpxListView(0);
          }
          
        }
        else
        {
          MessageBox.Show("Import data from HRM file aborded!");
          myHRMData = null;
        }
      }

      SaveAsGPX_HRMFileMenuItem.Enabled = myHRMData != null;
    }

    #endregion

    #region ProjectMangment

    /// <summary>
    /// The default argument is false, so a call with no argument marks the project as saved and
    /// drops the "*" from the title.
    /// </summary>
    private void setProjectChanged(bool _projectChange = false)
    {
      this.Text = "SYLEVO-Workbench : " + ProjectName;
      if (_projectChange) this.Text += "*";
      this.ProjectChanged = _projectChange;
    }

    /// <summary>
    /// Refreshes the title with the current changed flag whenever a name exists, even if the dialog
    /// was cancelled.
    /// </summary>
    private void ProjNameMenuItem_Click(object sender, EventArgs e)
    {
      ProjectNameDlg projNameDlg = new ProjectNameDlg();
      projNameDlg.ProjectName = ProjectName;
      if (projNameDlg.ShowDialog() == DialogResult.OK)
      {
        this.ProjectName = projNameDlg.ProjectName;
      }
      if (!string.IsNullOrEmpty(this.ProjectName))
      {
        setProjectChanged(ProjectChanged);
      }
    }

    /// <summary>
    /// Plain save writes to the known project file. Without a file name it always goes to Save As,
    /// whether or not a project name is set.
    /// </summary>
    private void ProjSaveMenuItem_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(this.ProjectName) && string.IsNullOrEmpty(this.ProjectFileName))
      {
        ProjSaveAsMenuItem_Click(sender, e);
      }
      else
      {
        if (!string.IsNullOrEmpty(this.ProjectFileName))
        {
          this.saveProject(ProjectFileName, false);
        }
        else
        {
          ProjSaveAsMenuItem_Click(sender, e);
        }
      }
    }

    /// <summary>
    /// Without a project name, one is derived from the chosen file: Path.GetFileName strips the
    /// folders and the text before the first dot is used, so "tour.v2.prj" gives "tour". A name
    /// such as ".prj" yields an empty project name, which stops the save with a message.
    /// </summary>
    private void ProjSaveAsMenuItem_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(this.ProjectName))
      {
        saveProjectFileDialog.FileName = ProjectName;
      }
      if (saveProjectFileDialog.ShowDialog() == DialogResult.OK)
      {
        if (string.IsNullOrEmpty(this.ProjectName))
        {
          this.ProjectName = "";

          string fileName = saveProjectFileDialog.FileName;
          string[] nameArray = Path.GetFileName(fileName).Split('\\');

          if (nameArray.Length > 0)
          {
            string actFileName = nameArray[nameArray.Length - 1];
            string[] projNameArray = actFileName.Split('.');

            if (projNameArray.Length > 0)
            {
              ProjectName = projNameArray[0];
            }
          }
        }

        if (string.IsNullOrEmpty(this.ProjectName))
        {
          MessageBox.Show("Project name not definded!");
          return;
        }
        this.saveProject(saveProjectFileDialog.FileName, false);
      }
    }

    /// <summary>
    /// Section layout: video path or "NoName", GPX file name or "NoName", smoothing text, view type
    /// text, then the list items. Nothing is written when gpxlistView is null.
    /// </summary>
    private void savePrjGpxData(FileStream fs, BinaryFormatter bf)
    {
      if (gpxlistView != null)
      {
        if (this.GpxVideo != null && !string.IsNullOrEmpty(GpxVideo.VideoFileName) && GpxVideo != null)
          bf.Serialize(fs, GpxVideo.VideoFileName);
        else
          bf.Serialize(fs, "NoName");

        if (myGPXData != null && !string.IsNullOrEmpty(myGPXData.gpxFileName))
        {
          bf.Serialize(fs, myGPXData.gpxFileName);
        }
        else
        {
          bf.Serialize(fs, "NoName");
        }

        bf.Serialize(fs, this.SmoothGpxChartTextBox.Text);

        bf.Serialize(fs, this.GpxViewTypeComboBox.Text);
        

        #region GpxListViewItems
        gpxlistView.saveItems(fs, bf);
        #endregion
      }
    }

    /// <summary>
    /// Reads the values in the same order savePrjGpxData writes them. The items go into the list
    /// before GPX_Data is built from it. The UI is rebuilt only when no GPX data is loaded yet. The
    /// view type is first set to the default and then, after the list reload, to the saved value.
    /// </summary>
    private void readPrjGpxData(FileStream fs, BinaryFormatter bf)
    {
      string gpxAviFileName = (string)bf.Deserialize(fs);

      if (gpxAviFileName == "NoName") 
        gpxAviFileName = "";

      string actGpxFileName = (string)bf.Deserialize(fs);
      if (actGpxFileName == "NoName") actGpxFileName = "";
      
      this.SmoothGpxChartTextBox.Text = (string)bf.Deserialize(fs);

      string CalcType = (string)bf.Deserialize(fs);

      gpxlistView.loadItems(fs, bf);

      if (gpxlistView != null && myGPXData == null)
      {
        setWaitCursor();

        myGPXData = new GPX_Data(gpxlistView, myGPXData);

        ImportGPXFileMenuItem.Enabled = true;
        this.FrameRateGPXTextBox.Text = gpxlistView.fpsGPXVideo.ToString();

        SaveAsGPXFileMenuItem.Enabled = true;

        if (this.myHRMData != null)
        {
          SaveAsGPX_HRMFileMenuItem.Enabled = true;
        }
        enableGPXKomponents(true);

        GpxViewTypeComboBox.Text = GpxDefault;

        myGPXData.gpxFileName = actGpxFileName;
        creatGPXMapView(myGPXData.gpxFileName);

        // An empty name here falls back to the video path already in AviFileName4GPXTextBox.
        openAviFile4GPX(gpxAviFileName);

        reloadGpxListView(0);

        GpxViewTypeComboBox.Text = CalcType;

        resetWaitCursor();
      }


    }

    /// <summary>
    /// Section layout: video name, float frame rate and last-frame text (or "NoName", 0 and "0"),
    /// smoothing text, SYLEVO file name or "NoName", the tables from saveSYLEVOData, then the
    /// marker. When info boxes exist, one string follows per box, ending with "EndInfoBoxText".
    /// </summary>
    private void savePrjSylevoData(FileStream fs, BinaryFormatter bf)
    {
      if (this.mySYLEVOData != null)
      {
        // write the name of the aviFile if one is setted
        // else save text: "NoName"
        if (!string.IsNullOrEmpty(mySYLEVOData.VideoFileName) && mySYLEVOData.VideoFileName.Length > 1)
        {
          bf.Serialize(fs, mySYLEVOData.VideoFileName);
          bf.Serialize(fs, mySYLEVOData.FrameRate);
          bf.Serialize(fs, this.LastFrameNumberTextBox.Text);
        }
        else
        {
          bf.Serialize(fs, "NoName");
          bf.Serialize(fs, (float)0);
          bf.Serialize(fs, "0");
        }

        bf.Serialize(fs, this.SmoothSylevoSpeedTextBox.Text);

        if (!string.IsNullOrEmpty(this.mySYLEVOData.SYLEVOFileName))
        {
          bf.Serialize(fs, mySYLEVOData.SYLEVOFileName);  
        }
        else
        {
          bf.Serialize(fs, "NoName");
        }
        
        //write FDMDataTables
        mySYLEVOData.saveSYLEVOData(fs);
        
        // This marker lets readPrjSylevoData check that the table data ended exactly where
        // expected.
        bf.Serialize(fs, "saveSYLEVOData");

        //if InfoBoxData exists then save it
        if (mySYLEVOData.myInfoBox != null && mySYLEVOData.myInfoBox.Length > 0)
        {
          for (int i = 0; i < mySYLEVOData.myInfoBox.Length; i++ )
          {
            if (mySYLEVOData.myInfoBox[i].Text.Length > 0)
            {
              bf.Serialize(fs, mySYLEVOData.myInfoBox[i].Text);
            }
            else
            {
              bf.Serialize(fs, "");
            }
          }
          bf.Serialize(fs, "EndInfoBoxText");
        }
      }
    }

    /// <summary>
    /// Mirrors savePrjSylevoData, and a missing marker after the tables or the info box texts
    /// throws. The video is reopened before the frame rate is assigned to the data.
    /// </summary>
    private void readPrjSylevoData(FileStream fs, BinaryFormatter bf)
    {
      // read the name of the aviFile if exist
      string aviFileName = (string)bf.Deserialize(fs);
      // check if filename valid
      if (string.IsNullOrEmpty(aviFileName) || "NoName" == aviFileName || aviFileName.Length <= 1)
      {
        aviFileName = "";
      }

      // needt because framerate is in the SYLEVO-data defined 
      float framerate = (float)bf.Deserialize(fs);

      // A 0 is written when no video was set, and it becomes 25 here.
      if (framerate == 0)
      {
        framerate = (float)25.0;
      }

      this.LastFrameNumberTextBox.Text = (string)bf.Deserialize(fs);
      
      // read smooth speed 
      this.SmoothSylevoSpeedTextBox.Text = (string)bf.Deserialize(fs);

      // read the filename of SYLEVO-filename
      string SylevoFileName = (string)bf.Deserialize(fs);

      // read RLVdata and exist: insert new
      mySYLEVOData = new SYLEVO_Data(fs);

      if (mySYLEVOData != null)
      {
        mySYLEVOData.SYLEVOAviPath = SYLEVOAviPath;
      }

      //check if SYLEVO-Data is correct
      if ("saveSYLEVOData" != (string)bf.Deserialize(fs))
      {
        throw new Exception("saveSYLEVOData corrupt!)");
      }

      // The number of texts read comes from the loaded SYLEVO data, so it must match the number
      // saved; the end marker check catches a mismatch.
      if (mySYLEVOData.myInfoBox.Length > 0)
      {
        for (int i = 0; i < mySYLEVOData.myInfoBox.Length; i++)
        {
          mySYLEVOData.myInfoBox[i].Text = (string)bf.Deserialize(fs);
        }

        if ("EndInfoBoxText" != (string)bf.Deserialize(fs))
        {
          throw new Exception("saveInfoBoxData corrupt!)");
        }
      }

      if (!string.IsNullOrEmpty(SylevoFileName) && SylevoFileName != "NoName")
      {
        mySYLEVOData.SYLEVOFileName = SylevoFileName;
      }

      if (!string.IsNullOrEmpty(aviFileName))
      {
        //insert filename in the parameter form
        this.SYLEVOVideoFileNameTextBox.Text = aviFileName;

        //insert filename in the SYLEVO-data
        mySYLEVOData.VideoFileName = aviFileName;

        OpenSylevoVideoFile(aviFileName);
      }

      mySYLEVOData.FrameRate = framerate;

      //get actual FDMData-Table ans bind it to the datagrid
      mySYLEVOTable = mySYLEVOData.FrameDistanceMapingDataTable;

      if (this.mySYLEVOTable != null)
      {
        createSylevoSpeedFrameChart();
      }

      FrameDistanceGrid.SetDataBinding(mySYLEVOTable, "");
      InfoBoxGrid.SetDataBinding(mySYLEVOData.InfoBoxDataTable, "");

      mySYLEVOData.setColumnChangeHandler(new DataColumnChangeEventHandler(FDMDataTable_ColumnChanged));

      //set Gui-Parameter
      enableSYLEVOKomponets(true);
    }

    /// <summary>
    /// Section layout: program data from saveProgrammData followed by thirteen form strings.
    /// Nothing is written when there is no program.
    /// </summary>
    private void savePrjPgmfData(FileStream fs, BinaryFormatter bf)
    {
      if (myPGMFData != null)
      {
        if (myPGMFData.myProgram != null)
        {
          //write PGMFData
          myPGMFData.saveProgrammData(fs);
          bf.Serialize(fs, CheckSumTextBox.Text);
          bf.Serialize(fs, PGMFCourseNameTextBox.Text);
          bf.Serialize(fs, WattSlopePulseComboBox.Text);
          bf.Serialize(fs, TotalTimeDistTextBox.Text);
          bf.Serialize(fs, EnergyConsTextBox.Text);
          bf.Serialize(fs, BrakeCategoryTextBox.Text);
          bf.Serialize(fs, TimeOrDistanceComboBox.Text);
          bf.Serialize(fs, StartAlitudeTextBox.Text);
          bf.Serialize(fs, MinComboBox.Text);
          bf.Serialize(fs, RoundDigitsComboBox.Text);
          bf.Serialize(fs, RollingFrictionComboBox.Text);
          bf.Serialize(fs, SmoothSlopeTextBox.Text);
          bf.Serialize(fs, PgmfChartTypeComboBox.Text);
        }
      }
    }

    /// <summary>
    /// Restores the thirteen strings in the order savePrjPgmfData writes them, then rebuilds the
    /// slope chart. If a SYLEVO video is open, a second DirectShowVideo is opened on the same file
    /// in the PGMF panel.
    /// </summary>
    private void readPrjPgmfData(FileStream fs, BinaryFormatter bf)
    {
      // read PGMFData
      myPGMFData = new PGMF_Data(fs);

      if (myPGMFData != null)
      {
        //get actual ProgramData-Table ans bind it to the datagrid
        myPGMFTable = myPGMFData.ProgramDataTable;
        PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
        myPGMFData.setColumnChangeHandler(new DataColumnChangeEventHandler(PGMFDataTable_ColumnChanged));

        // read retalted form attributes
        CheckSumTextBox.Text = (string)bf.Deserialize(fs);
        PGMFCourseNameTextBox.Text = (string)bf.Deserialize(fs);
        WattSlopePulseComboBox.Text = (string)bf.Deserialize(fs);
        TotalTimeDistTextBox.Text = (string)bf.Deserialize(fs);
        EnergyConsTextBox.Text = (string)bf.Deserialize(fs);
        BrakeCategoryTextBox.Text = (string)bf.Deserialize(fs);
        TimeOrDistanceComboBox.Text = (string)bf.Deserialize(fs);
        StartAlitudeTextBox.Text = (string)bf.Deserialize(fs);
        MinComboBox.Text = (string)bf.Deserialize(fs);
        RoundDigitsComboBox.Text = (string)bf.Deserialize(fs);
        RollingFrictionComboBox.Text = (string)bf.Deserialize(fs);
        SmoothSlopeTextBox.Text = (string)bf.Deserialize(fs);
        PgmfChartTypeComboBox.Text = (string)bf.Deserialize(fs);

        createPgmfSlopeChart();

        if (SylevoVideo != null)
        {
          PgmfVideoFile = new DirectShowVideo(SylevoVideo.VideoFileName, PgmfVideoPanel);
          PgmfVideoPanel.Enabled = true;
        }

        //set gui-parameter
        enablePGMFKomponents(true);
      }
    }

    /// <summary>
    /// The HRM section is written only when HRM data exists.
    /// </summary>
    private void savePrjHRMData(FileStream fs, BinaryFormatter bf)
    {
      if (myHRMData != null)
      {
        myHRMData.saveHRMData(fs);
      }
    }

    /// <summary>
    /// Builds HRMData directly from the stream at its current position.
    /// </summary>
    private void readPrjHRMData(FileStream fs, BinaryFormatter bf)
    {
      myHRMData = new HRMData(fs);
    }

    #endregion



  }
}
