/*
 * Drives the PGMF and GPX parts of the workbench form: loading PGMF program data from a file, an
 * altitude import or GPX data, then editing, saving and charting it, and filling the GPX list
 * view. Each PGMF load path ends the same way: header values go to the text boxes,
 * ProgramDataTable becomes myPGMFTable and is bound to the grid, PGMFDataTable_ColumnChanged is
 * passed to setColumnChangeHandler, and createPgmfSlopeChart redraws from myPGMFTable. Edit
 * buttons call a method on myPGMFData, then rebind and redraw. GPX loading runs from the menu
 * through openGPXFile and _openGPXFile into reloadGpxListView.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SYLEVO_Workbench
{
    public partial class SYLEVO_Workbench : Form
    {
        /// <summary>
        /// Loads the PGMF file chosen in the dialog into a new data object and fills the form from
        /// it. myPGMFTable must be set before createPgmfSlopeChart runs, because the chart reads
        /// its rows and not the data object.
        /// </summary>
        private void OpenPGMFFileMenuItem_Click(object sender, EventArgs e)
        {
            if (openPGMFFileDialog.ShowDialog() == DialogResult.OK)
            {
                myPGMFData = new PGMF_Data(openPGMFFileDialog.FileName, null);
                if (myPGMFData != null) 
                {
                    PGMFCourseNameTextBox.Text = myPGMFData.CourseName;
                    TotalTimeDistTextBox.Text = myPGMFData.TotalTimeDist.ToString();
                    CheckSumTextBox.Text = myPGMFData.CheckSum.ToString();
                    EnergyConsTextBox.Text = myPGMFData.EnergyCons.ToString();
                    BrakeCategoryTextBox.Text = myPGMFData.BrakeCategory.ToString();
                    TimeOrDistanceComboBox.Text = myPGMFData.TimeDist;
                    WattSlopePulseComboBox.Text = myPGMFData.WattSlopePulse;
                    // The custom format keeps three decimals and copies " m" literally, so an
                    // altitude of 1234.5 shows as "1234.500 m", with no group separator.
                    StartAlitudeTextBox.Text = myPGMFData.AltitudeStart.ToString("###0.000 m");
                    enablePGMFKomponents(true);
                    myPGMFTable = myPGMFData.ProgramDataTable;
                    PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
                    // The handler is attached to the newly created object, because each load
                    // replaces myPGMFData and the old object's handler no longer matters.
                    this.myPGMFData.setColumnChangeHandler(new DataColumnChangeEventHandler(this.PGMFDataTable_ColumnChanged));
                    // The matching video opens only when an SYLEVO video is already loaded. Otherwise
                    // the panel keeps its placeholder.
                    if (SylevoVideo != null)
                    {
                        // The PGMF player opens the same file name as the SYLEVO video and renders
                        // into PgmfVideoPanel.
                        PgmfVideoFile = new DirectShowVideo(SylevoVideo.VideoFileName, PgmfVideoPanel);
                        PgmfVideoPanel.BackgroundImage = null;
                        PgmfVideoPanel.Enabled = true;
                    }
                    createPgmfSlopeChart(); 
                }
                else
                    MessageBox.Show(openSYLEVOFileDialog.FileName + " isn't a PGMF file!", "No data read!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes myPGMFData to FileName, asking first when the file already exists. A null name
        /// does nothing. Any exception, from the prompt path or from savePGMFFile, is shown in a
        /// message box and not rethrown, so callers carry on either way.
        /// </summary>
        private void SavePGMF(string FileName)
        {
            try
            {
                if (FileName != null) 
                {
                    FileInfo f = new FileInfo(FileName);
                    if (f.Exists)
                    {
                        // Cancel aborts the save. No leaves the save to Save As. Only Yes
                        // goes on to write this file.
                        switch (MessageBox.Show("Overwrite existing file!","File exist!",
                                    MessageBoxButtons.YesNoCancel,MessageBoxIcon.Exclamation))
                        {
                            case DialogResult.Cancel:
                                 return;
                            case DialogResult.No:
                                // Save As shows its own dialog and calls back into SavePGMF with
                                // the chosen name. The return stops this call from also writing to
                                // the original name.
                                SaveAsPGMFFileMenuItem_Click(this, EventArgs.Empty);
                                return;
                            case DialogResult.Yes:
                                // copyFileAndDelete gets the existing path before savePGMFFile
                                // writes to it below.
                                copyFileAndDelete(FileName);
                                break;
                        }
                    }
                    myPGMFData.savePGMFFile(FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves to the name stored in the data object and falls back to Save As when that name is
        /// empty. myPGMFData must be set before this runs, as myFileName is read from it directly.
        /// </summary>
        private void SavePGMFFileMenuItem_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(myPGMFData.myFileName))
            {
                this.SaveAsPGMFFileMenuItem_Click(sender, e);
                return;
            }
            this.SavePGMF(myPGMFData.myFileName);

        }

        /// <summary>
        /// Calls copyFileAndDelete on the chosen name and then saves through SavePGMF, which still
        /// shows the overwrite prompt if a file exists at that path at that point.
        /// </summary>
        private void SaveAsPGMFFileMenuItem_Click(object sender, EventArgs e)
        {
            if (savePGMFFileDialog.ShowDialog() == DialogResult.OK)
            {
                copyFileAndDelete(savePGMFFileDialog.FileName);
                this.SavePGMF(savePGMFFileDialog.FileName);
            }
        }

        /// <summary>
        /// Imports an altitude file of the given Mode, passing the course name and total from the
        /// text boxes. After a successful import the form is refreshed much as after opening a
        /// file, but StartAlitudeTextBox and the video panel are left as they were.
        /// </summary>
        private void ImportAlitudeFile(string Mode, string FileName)
        {
            try
            {
                // A new data object replaces the current one only when the import succeeds.
                PGMF_Data newPGMFData = new PGMF_Data();
                // The total may have decimals, as the caller's check allows. A parse failure goes
                // to the catch below and no import takes place.
                if (newPGMFData.importAlitudeFile(Mode, FileName, PGMFCourseNameTextBox.Text, double.Parse(TotalTimeDistTextBox.Text)))
                {
                    myPGMFData = newPGMFData;
                    PGMFCourseNameTextBox.Text = myPGMFData.CourseName;
                    TotalTimeDistTextBox.Text = myPGMFData.TotalTimeDist.ToString();
                    CheckSumTextBox.Text = myPGMFData.CheckSum.ToString();
                    EnergyConsTextBox.Text = myPGMFData.EnergyCons.ToString();
                    BrakeCategoryTextBox.Text = myPGMFData.BrakeCategory.ToString();
                    TimeOrDistanceComboBox.Text = myPGMFData.TimeDist;
                    WattSlopePulseComboBox.Text = myPGMFData.WattSlopePulse;
                    myPGMFTable = myPGMFData.ProgramDataTable;
                    PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
                    this.myPGMFData.setColumnChangeHandler(new DataColumnChangeEventHandler(this.PGMFDataTable_ColumnChanged));
                    enablePGMFKomponents(true);
                    createPgmfSlopeChart();
                }
                else
                    MessageBox.Show(openSYLEVOFileDialog.FileName + " isn't a PGMF file!", "No data read!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the inputs before the EPP dialog opens, so ImportAlitudeFile gets a positive
        /// total. "12.5" passes. "0", "-3" or an empty box shows the message. Text that isn't a
        /// number throws in double.Parse and is shown by the catch.
        /// </summary>
        private void ImportEppFileMenuItem_Click(object sender, EventArgs e)
        {
            if (PGMFCourseNameTextBox.Text.Length==0)
            {
                MessageBox.Show("Name of course incorect!");
                return;
            }
            try
            {
                if (TotalTimeDistTextBox.Text.Length ==0 || double.Parse(TotalTimeDistTextBox.Text)<= 0)
                {
                    MessageBox.Show("Total distance incorect!");
                    return;
                }
                if (openEPPFileDialog.ShowDialog() == DialogResult.OK)
                {
                    ImportAlitudeFile("EPP", openEPPFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
       }

        /// <summary>
        /// Redraws PgmfSlopeChart from myPGMFTable. A first pass finds the range of psw_value. If
        /// every row has the same value, the chart and its controls are disabled and nothing is
        /// drawn. Otherwise the series gets either the raw values or a running elevation, depending
        /// on the chart type, and the Y axis is fitted to the range of what was plotted.
        /// </summary>
        private void createPgmfSlopeChart()
        {
            // These are starting values for the running maximum and minimum. Math.Max and Math.Min
            // let the first row replace them even when its value lies outside -99..9999.
            double maxY = -99;
            double minY = 9999;
            double ElevationStart = myPGMFData.AltitudeStart;
            // A fresh Series replaces the first one, because Points.Add below appends and would
            // otherwise stack the new points onto those of the previous draw.
            this.PgmfSlopeChart.Series[0] = new System.Windows.Forms.DataVisualization.Charting.Series();

            /* find min/max for charts area min/max */
            foreach (DataRow row in myPGMFTable.Rows)
            {
                double PSW_Value = Double.Parse(row["psw_value"].ToString());
                maxY = Math.Max(maxY, PSW_Value);
                minY = Math.Min(minY, PSW_Value);
            }
            // One flatness test drives the chart and all of its controls. When max equals min, the
            // axis limits set at the end would give a Y range of zero height, so drawing stops
            // here.
            PgmfSlopeChart.Enabled = PgmfSlopeChart.Visible = !(maxY == minY);
            SmoothSlopeButton.Enabled = !(maxY == minY);
            this.PgmfSmoothFactorLabel.Enabled = !(maxY == minY);
            this.SmoothSlopeTextBox.Enabled = !(maxY == minY);
            this.PgmfChartTypeComboBox.Enabled = !(maxY == minY);
            this.PgmfChartTypeLabel.Enabled = !(maxY == minY);
            this.ExpPgmfChart2JpgButton.Enabled = !(maxY == minY);
            if (maxY == minY)
            {
                MessageBox.Show("Max and min value are equal. Chart disabled");
                return;
            }

            PgmfSlopeChart.ChartAreas["ChartArea1"].BackColor = Color.AliceBlue;
            PgmfSlopeChart.ChartAreas["ChartArea1"].BackHatchStyle = ChartHatchStyle.Wave;
            PgmfSlopeChart.BackGradientStyle = GradientStyle.TopBottom;
            PgmfSlopeChart.BackColor = Color.LightSteelBlue;

            // The range is found a second time because in altitude mode the plotted values are
            // elevations and no longer psw_value.
            maxY = -99;
            minY = 9999;

            // Any text other than exactly "Alitude", an empty combo included, plots psw_value
            // unchanged in percent. The comparison is case-sensitive.
            if (PgmfChartTypeComboBox.Text.Length == 0 || PgmfChartTypeComboBox.Text != "Alitude") 
            {
                foreach (DataRow row in myPGMFTable.Rows)
                {
                    int lp = int.Parse(row["lp"].ToString());
                    float PSW_Value = float.Parse(row["psw_value"].ToString());

                    PgmfSlopeChart.Series[0].Points.Add(PSW_Value);
                    maxY = Math.Max(maxY, PSW_Value);
                    minY = Math.Min(minY, PSW_Value);
                }
                // The title is built from the combo text, so an empty combo gives an axis titled
                // just " (%)".
                this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisY.Title = PgmfChartTypeComboBox.Text + " (%)";
                this.PgmfSlopeChart.Series[0].Color = Color.Magenta;
                this.PgmfSlopeChart.Series[0].ChartType = SeriesChartType.Line;
                this.PgmfSlopeChart.Series[0].MarkerSize = 2;
            }
            else 
            {
                ElevationStart = myPGMFData.AltitudeStart;
                foreach (DataRow row in myPGMFTable.Rows)
                {
                    int lp = int.Parse(row["lp"].ToString());
                    double Slope = Double.Parse(row["psw_value"].ToString())  ;
                    double Duration = Double.Parse(row["duration"].ToString());
                    // In altitude mode psw_value is read as a slope in percent, and the slope
                    // times the row's duration gives that row's rise. For example, 5 % over 100
                    // gives 5, added to the running elevation that starts at
                    // AltitudeStart.
                    ElevationStart += (Slope /
                                            100.0d * Duration);
                    maxY = Math.Max(maxY, ElevationStart);
                    minY = Math.Min(minY, ElevationStart);
                    // Each point is the elevation after its row's rise, so the first point already
                    // includes the first row and the start altitude itself isn't plotted.
                    PgmfSlopeChart.Series[0].Points.Add(ElevationStart);
                }
                this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisY.Title = PgmfChartTypeComboBox.Text + " (m)";
                this.PgmfSlopeChart.Series[0].Color = Color.Green;
                this.PgmfSlopeChart.Series[0].ChartType = SeriesChartType.Area;
                this.PgmfSlopeChart.Series[0].MarkerSize = 7;
            }   

            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisX.MinorGrid.Enabled = true;
            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
            // Labels are spaced at a fifth of the largest plotted value. For example, a maximum of
            // 12.5 puts a label every 2.5 units.
            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Interval = maxY / 5;
            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "{###0.0}";
            // NaN leaves the X range to the chart, which sizes it from the points.
            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisX.Minimum = Double.NaN;
            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisX.Maximum = Double.NaN;
            // The Y limits are the rounded range. Values from 101.237 to 148.994 give an axis from
            // 101.24 to 148.99.
            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisY.Minimum = Math.Round(minY,2);
            this.PgmfSlopeChart.ChartAreas["ChartArea1"].AxisY.Maximum = Math.Round(maxY,2);
        }

        /// <summary>
        /// Changing the chart type redraws in the chosen mode, percent line or elevation area.
        /// </summary>
        private void ChartTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            createPgmfSlopeChart();
        }
      
        /// <summary>
        /// Stores the value from getCheckSum back into the CheckSum property and then shows it, so
        /// the box and the data agree.
        /// </summary>
        private void SetCheckSumButton_Click(object sender, EventArgs e)
        {
            myPGMFData.CheckSum=myPGMFData.getCheckSum();
            CheckSumTextBox.Text = myPGMFData.CheckSum.ToString();
        }

        /// <summary>
        /// Rounds psw_value to the number of digits in the combo. ProgramDataTable is read again
        /// rather than reusing myPGMFTable, so grid and chart follow whatever table the data object
        /// now holds. A non-numeric digit count throws before any change and is shown.
        /// </summary>
        private void RoundPswValueButton_Click(object sender, EventArgs e)
        {
            try
            {
                myPGMFData.roundPSWValue(Int32.Parse(RoundDigitsComboBox.Text));
                myPGMFTable = myPGMFData.ProgramDataTable;
                PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
                SaveAsPGMFFileMenuItem.Enabled = true;
                createPgmfSlopeChart();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }   

        /// <summary>
        /// Follows the same steps as rounding: setRollingFriction with the parsed combo value, then
        /// rebind, enable Save As and redraw.
        /// </summary>
        private void SetRollingFrictionButton_Click(object sender, EventArgs e)
        {
             try
            {
                myPGMFData.setRollingFriction(Double.Parse(RollingFrictionComboBox.Text));
                myPGMFTable = myPGMFData.ProgramDataTable;
                PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
                SaveAsPGMFFileMenuItem.Enabled = true;
                createPgmfSlopeChart();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void enableImportAlitudeFile()
        {
            // Both imports need a course name and a total other than empty or "0". The HRM import
            // also needs SYLEVO frame/distance mapping rows.
            if (TotalTimeDistTextBox.Text.Length != 0 && TotalTimeDistTextBox.Text != "0" &&
                PGMFCourseNameTextBox.Text.Length > 0 && !String.IsNullOrEmpty(PGMFCourseNameTextBox.Text))
            {
                // The EPP item is enabled with no further check. The HRM item is switched on only
                // when mapping rows exist, and an HRM item enabled earlier stays on in this branch
                // even when the mapping is now empty.
                this.ImportEppFileMenuItem.Enabled = true;
                if (mySYLEVOData != null && mySYLEVOData.FrameDistanceMapingDataTable != null &&
                     mySYLEVOData.FrameDistanceMapingDataTable.Rows.Count> 0)
                {
                    this.ImportHRMFileMenuItem.Enabled = true;
                }                
            }
            else
            {
                ImportEppFileMenuItem.Enabled = false;
                ImportHRMFileMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// An emptied box skips everything, so import items enabled earlier stay enabled until the
        /// total test in enableImportAlitudeFile turns them off.
        /// </summary>
        private void PGMFCourseNameTextBox_TextChanged(object sender, EventArgs e)
        {
             // The name is copied on each change, typed or set from code, and again when focus
             // leaves the box.
             if (!String.IsNullOrEmpty(PGMFCourseNameTextBox.Text))
                {
                    if (myPGMFData != null)
                    {
                        myPGMFData.CourseName = PGMFCourseNameTextBox.Text;
                    }
                    enableImportAlitudeFile();
                }
        }

        /// <summary>
        /// Copies the total into the loaded data. With no data loaded nothing happens here, so the
        /// import items then depend on name changes alone. A negative total is stored, but it
        /// doesn't re-run the enable check.
        /// </summary>
        private void TotalTimeDistTextBox_TextChanged(object sender, EventArgs e)
        {
            if (myPGMFData != null && !String.IsNullOrEmpty(TotalTimeDistTextBox.Text))
            {
                myPGMFData.TotalTimeDist = double.Parse(TotalTimeDistTextBox.Text);
                if (myPGMFData.TotalTimeDist >= 0)
                {
                    enableImportAlitudeFile();
                }
            }
        }

        /// <summary>
        /// Returns the "total" column of the given row as a float. RowNumber must be a valid index
        /// into myPGMFTable.Rows.
        /// </summary>
        private float GetTotalDistance(int RowNumber)
        {
            DataRow row = myPGMFTable.Rows[RowNumber];
            int LineNumber = int.Parse(row["lp"].ToString());
            return float.Parse(row["total"].ToString());
        }

        /// <summary>
        /// Seeks the PGMF video to the frame for the clicked row, and needs both SYLEVO data and a
        /// SYLEVO video. The player is created on demand, for example after resetAllPGMFData has
        /// set it to null. The row's total goes through getFrameForDistance, and the resulting uint
        /// frame is cast to int for setVideoPosition.
        /// </summary>
        private void PGMFGrid_MouseDown(object sender, EventArgs e)
        {
            if (mySYLEVOData != null && SylevoVideo != null)
            {
                try
                {
                    if (PgmfVideoFile == null)
                    {
                        PgmfVideoPanel.BackgroundImage = null;
                        PgmfVideoFile = new DirectShowVideo(SylevoVideo.VideoFileName, PgmfVideoPanel);
                    }
                    float dist = GetTotalDistance(PGMFProgramDataGrid.CurrentRowIndex);
                    uint frameNum = mySYLEVOData.getFrameForDistance(dist);
                    PgmfVideoFile.setVideoPosition((int)frameNum);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("AVI-File Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Grid edits pass through here. While the data object reports PGMFChangingInProgress,
        /// changes neither reach its handler nor redraw the chart. Otherwise the data object
        /// handles the change first, and the chart is then redrawn from the updated table.
        /// </summary>
        private void PGMFDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (myPGMFData.PGMFChangingInProgress)
                return;
            myPGMFData.PGMFDataTable_ColumnChanged(sender, e);
            createPgmfSlopeChart();
        }

        /// <summary>
        /// Builds PGMF data from the loaded GPX data together with the SYLEVO data. If no GPX data
        /// exists, the open-GPX path runs first, and the import stops if that still yields none. An
        /// empty course name is filled from ProjectName, and when both are empty the user is asked
        /// for one.
        /// </summary>
        private void ImportGPX2FileMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (myGPXData == null)
                {
                    OpenGPXFileMenuItem_Click(sender, e);
                    if (myGPXData == null)
                    {
                        MessageBox.Show("GPX-Data corrupt!");
                        return;
                    }
                }
                if (String.IsNullOrEmpty(PGMFCourseNameTextBox.Text))
                {
                    if (String.IsNullOrEmpty(ProjectName))
                    {
                        MessageBox.Show("Please enter the Course name");
                        return;
                    }
                    PGMFCourseNameTextBox.Text = ProjectName;
                }
                // The GPX import needs SYLEVO data, which is passed to importGPXFile together with
                // the GPX data.
                if (mySYLEVOData == null)
                {
                    MessageBox.Show("SYLEVO-Information not available. Please create the SYLEVO-Data first!", "SYLEVO Information not avalible!",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // myPGMFData is replaced before the import runs, so the previous data is gone
                // whatever importGPXFile returns.
                myPGMFData = new PGMF_Data();
                if (myPGMFData.importGPXFile(PGMFCourseNameTextBox.Text, myGPXData, mySYLEVOData) )
                {
                    if (SylevoVideo != null)
                    {
                        PgmfVideoFile = new DirectShowVideo(SylevoVideo.VideoFileName, PgmfVideoPanel);
                        PgmfVideoPanel.Enabled = true;
                    }
                    PGMFCourseNameTextBox.Text = myPGMFData.CourseName;
                    TotalTimeDistTextBox.Text = myPGMFData.TotalTimeDist.ToString();
                    CheckSumTextBox.Text = myPGMFData.CheckSum.ToString();
                    EnergyConsTextBox.Text = myPGMFData.EnergyCons.ToString();
                    BrakeCategoryTextBox.Text = myPGMFData.BrakeCategory.ToString();
                    TimeOrDistanceComboBox.Text = myPGMFData.TimeDist;
                    WattSlopePulseComboBox.Text = myPGMFData.WattSlopePulse;
                    StartAlitudeTextBox.Text = myPGMFData.AltitudeStart.ToString("###0.000 m");
                    myPGMFTable = myPGMFData.ProgramDataTable;
                    PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
                    this.myPGMFData.setColumnChangeHandler(new DataColumnChangeEventHandler(this.PGMFDataTable_ColumnChanged));
                    createPgmfSlopeChart();
                    enablePGMFKomponents(true);
                }
                else
                    MessageBox.Show(openSYLEVOFileDialog.FileName + " isn't a PGMF file!", "No data read!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clears the PGMF state and the controls bound to it. myPGMFData is nulled before the text
        /// boxes are set, so their TextChanged handlers find no data object and write nothing. The
        /// player is dropped and is reopened on demand by a later grid click.
        /// </summary>
        private void resetAllPGMFData()
        {
            myPGMFData = null;
            myPGMFTable = null;
            PGMFCourseNameTextBox.Text = "";
            TotalTimeDistTextBox.Text = "0";
            PGMFProgramDataGrid.SetDataBinding(null, "");
            this.PgmfSlopeChart.Series[0] = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.enablePGMFKomponents(false);
            PgmfVideoFile=null;
        }

        private void NewPGMFMenuItem_Click(object sender, EventArgs e)
        {
            this.resetAllPGMFData();
        }

        /// <summary>
        /// Smooths with the integer factor in the text box and passes the chart type text as the
        /// mode, or "Slope" when the combo is empty, then redraws.
        /// </summary>
        private void SmoothSlopeButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(SmoothSlopeTextBox.Text) && myPGMFData != null)
                {
                    if (!String.IsNullOrEmpty(PgmfChartTypeComboBox.Text))
                    {
                        this.myPGMFData.SmoothPgmfdata(Int32.Parse(SmoothSlopeTextBox.Text), PgmfChartTypeComboBox.Text);                    
                    }
                    else
                    {
                        this.myPGMFData.SmoothPgmfdata(Int32.Parse(SmoothSlopeTextBox.Text),"Slope");                    
                    }
                    createPgmfSlopeChart(); 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the digit count when focus leaves. Values from 0 to 10 are accepted and rewritten
        /// in plain form, so "+03" becomes "3". Empty, non-numeric or out-of-range text shows a
        /// message and resets the box to "1".
        /// </summary>
        private void RoundDigitsComboBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(RoundDigitsComboBox.Text))
                {
                    int i = Int32.Parse(RoundDigitsComboBox.Text);
                    if (i < 0)
                        throw new Exception("Only positive values!");
                    if (i > 10)
                        throw new Exception("Max 5 digits!");
                    RoundDigitsComboBox.Text = i.ToString();
                }
                else
                    throw new Exception("Digits?");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                RoundDigitsComboBox.Text = "1";
            }  
        }

        /// <summary>
        /// Only checks that the text parses as a double; the parsed value isn't kept. Empty or
        /// unparseable text is reset to "-1".
        /// </summary>
        private void MinComboBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(MinComboBox.Text))
                {
                    double d = double.Parse(MinComboBox.Text);
                }
                else
                    throw new Exception("what a value?");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                MinComboBox.Text = "-1";
            }  
        }

        /// <summary>
        /// Works like the minimum check, but the reset value is "1".
        /// </summary>
        private void MaxComboBox_LostFocus(object sender, EventArgs e)
        {
             try
            {
                if (!String.IsNullOrEmpty(MaxComboBox.Text))
                {
                    double d = double.Parse(MaxComboBox.Text);
                }
                else
                    throw new Exception("what a value?");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                MaxComboBox.Text = "1";
            }  
        }

        /// <summary>
        /// Accepts zero or any positive number. Negative, empty or unparseable text shows a message
        /// and is replaced by a fixed default.
        /// </summary>
        private void RollingFrictionComboBox_LostFocus(object sender, EventArgs e)
        {
             try
            {
                if (!String.IsNullOrEmpty(RollingFrictionComboBox.Text))
                { 
                    double i = Double.Parse(RollingFrictionComboBox.Text);
                    if (i < 0)
                        throw new Exception("Only positive values!");
                }
                else
                    throw new Exception("what a value?");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                RollingFrictionComboBox.Text = "4.600743E-41";
            }
        }

        private void SetMinPSW_Click(object sender, EventArgs e)
        {
            try
            {
                // Min and max go through SYLEVO_WB_Tools.convertStr2double, not double.Parse.
                myPGMFData.setMinPSWValue(SYLEVO_WB_Tools.convertStr2double(MinComboBox.Text));
                myPGMFTable = myPGMFData.ProgramDataTable;
                PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
                SaveAsPGMFFileMenuItem.Enabled = true;
                createPgmfSlopeChart();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SetMaxPSW_Click(object sender, EventArgs e)
        {
            try
            {
                myPGMFData.setMaxPSWValue(SYLEVO_WB_Tools.convertStr2double(MaxComboBox.Text));
                myPGMFTable = myPGMFData.ProgramDataTable;
                PGMFProgramDataGrid.SetDataBinding(myPGMFTable, "");
                SaveAsPGMFFileMenuItem.Enabled = true;
                createPgmfSlopeChart();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves the chart as a JPEG. The suggested name is the course name, or "PGMF", plus
        /// "-Chart " and the chart type. Course "Alps" with type "Slope" suggests "Alps-Chart
        /// -Slope.jpg", keeping the space after "Chart".
        /// </summary>
        private void ExportPgmfChart2JpgButton_Click(object sender, EventArgs e)
        {
            if (myPGMFData != null && PgmfSlopeChart != null)
            {
                if (!String.IsNullOrEmpty(myPGMFData.CourseName))
                {
                    this.saveChart2Image.FileName = myPGMFData.CourseName + "-Chart ";
                }
                else this.saveChart2Image.FileName = "PGMF-Chart ";
                if (String.IsNullOrEmpty(PgmfChartTypeComboBox.Text))
                {
                    this.saveChart2Image.FileName += ".jpg";
                }
                else
                {
                    this.saveChart2Image.FileName += "-"+ PgmfChartTypeComboBox.Text + ".jpg";
                }
                if (saveChart2Image.ShowDialog() == DialogResult.OK)
                {
                    PgmfSlopeChart.SaveImage(saveChart2Image.FileName, ChartImageFormat.Jpeg);
                }
            }
        }

        /// <summary>
        /// Refills gpxlistView from myGPXData and rebuilds everything that depends on it:
        /// selection, markings, menu items, map view and chart. reloadGpxListViewInProgress makes a
        /// nested call return at once while a reload is running.
        /// </summary>
        private void reloadGpxListView(double FrameRate = 0)
        {
            if (reloadGpxListViewInProgress)
                return;
            reloadGpxListViewInProgress = true;
            int firstItem2Select = 0;
            int lastItem2Select = 0;
            setWaitCursor();
            // A rate of 0 means no rate was given. The GPX video's rate is used first, then the
            // text box, then 25 fps.
            if (FrameRate == 0)
            {
                if (GpxVideo != null)
                    FrameRate = GpxVideo.FrameRate;
                else
                    if (!String.IsNullOrEmpty(FrameRateGPXTextBox.Text))
                        FrameRate = Double.Parse(FrameRateGPXTextBox.Text);
                    else
                        FrameRate = 25.0F;
            }
            // The selected index range, for example items 4 to 9, is remembered because the export
            // below rebuilds the list.
            if (gpxlistView.SelectedItems.Count > 0)
            {
                firstItem2Select = gpxlistView.SelectedItems[0].Index;
                lastItem2Select = gpxlistView.SelectedItems[gpxlistView.SelectedItems.Count - 1].Index;
            }
            this.myGPXData.exportGPXData2ListView(gpxlistView, FrameRate);
            // The range is restored only when the last selected index is above 0, so a selection
            // of item 0 alone isn't restored. The upper bound is clipped to the new item count.
            if (lastItem2Select > 0)  /* restorre selected items */
                for (int i = firstItem2Select; i <= Math.Min(lastItem2Select, gpxlistView.Items.Count - 1); i++)
                {
                    this.gpxlistView.Items[i].Selected = true;
                    this.selectItem(i, "Select", false);
                }
            // MarkDeleteCandidate runs only when MarkCorruptItems returns false, and
            // MarkExportItems only when both return false.
            if (!this.gpxlistView.MarkCorruptItems(0, this.GetDCMessage))
                if (!this.gpxlistView.MarkDeleteCandidate(0, this.GetDCMessage))
                    MarkExportItems();
            ImportGPXFileMenuItem.Enabled = true;
            // The box is refreshed from the list view's fpsGPXVideo after the export, not from the
            // FrameRate argument.
            FrameRateGPXTextBox.Text = this.gpxlistView.fpsGPXVideo.ToString();
            SaveAsGPXFileMenuItem.Enabled = true; ;
            if (myHRMData != null)
            {
                SaveAsGPX_HRMFileMenuItem.Enabled = true;
            }
            enableGPXKomponents(true);
            if (String.IsNullOrEmpty(GpxViewTypeComboBox.Text))
                GpxViewTypeComboBox.Text = GpxDefault;
            creatGPXMapView();
            createGpxChart();
            resetWaitCursor();
            reloadGpxListViewInProgress = false;
        }

        /// <summary>
        /// Clears all GPX data, then reads the file into a new GPX_Data at the given rate. A result
        /// with no entries is dropped and raised as an exception. Every exception reaches the
        /// caller, and the wait cursor is reset in each case.
        /// </summary>
        private void _openGPXFile(String fileName, double FramePerSec)
        {
            try
            {
                setWaitCursor();
                resetAllGpxData();
                myGPXData = new GPX_Data(openGPXFileDialog.FileName, (float)FramePerSec);
                if (myGPXData != null && myGPXData.Count > 0)
                {
                    this.reloadGpxListView(FramePerSec);
                }
                else
                {
                    myGPXData = null;
                    throw (new Exception("GPX-File canot be read!. Check your gpx-File!"));
                }
            }
            catch (Exception myException)
             {
                 throw myException;
             }
            finally
            {
                resetWaitCursor();
            }
        }

        /// <summary>
        /// Loads the file chosen in the dialog at the given frame rate. Cancelling the dialog does
        /// nothing.
        /// </summary>
        private void openGPXFile(float FramePerSec)
        {
            if (openGPXFileDialog.ShowDialog() == DialogResult.OK)
            {
                this._openGPXFile(openGPXFileDialog.FileName, FramePerSec);
            }
        }

        /// <summary>
        /// Uses the rate in the text box when it parses to a positive number. Otherwise it writes
        /// "25" and calls itself, and that call takes the first branch. The outer call then goes on
        /// to the checks below as well. Text that doesn't parse throws and is shown instead.
        /// </summary>
        private void OpenGPXFileMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (FrameRateGPXTextBox.Text.Length > 0 && float.Parse(FrameRateGPXTextBox.Text)>0)
                {
                    openGPXFile(float.Parse(FrameRateGPXTextBox.Text));
                }
                else
                {
                    FrameRateGPXTextBox.Text = "25";
                    OpenGPXFileMenuItem_Click(sender, e);
                }
                if (myGPXData != null)
                {
                    enableGPXKomponents(true);

                    if (String.IsNullOrEmpty(this.AviFileName4GPXTextBox.Text))
                    {
                        this.enableGPXVideoControls(false);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Sets the GPX video controls. In simulation (SimAct) it only switches the controls to
        /// play mode. Otherwise it first hides and disables the frame-step, go-to, play and sync
        /// controls. If enable is set and a GPX video exists, it turns them back on together with
        /// the simulation labels and the export button, hides the smoothing controls, and shows the
        /// sync buttons only when Item2Synchronize is set.
        /// </summary>
        private void enableGPXVideoControls(bool enable)
        {
            if (SimAct)
            {
                setVideoControl2Play(true);
                return;
            }
            setVideoControl2Play(false);
            // A chained assignment gives every listed Visible and Enabled property the value of
            // the last one, false. The panel is then shown again but stays disabled.
            this.Dec100FramesGpxButton.Visible = this.Dec100FramesGpxButton.Enabled =
            this.Dec10FramesGpxButton.Visible = this.Dec10FramesGpxButton.Enabled =
            this.Dec1FramesGpxButton.Visible = this.Dec1FramesGpxButton.Enabled =
            this.Inc100FramesGpxButton.Visible = this.Inc100FramesGpxButton.Enabled =
            this.Inc10FramesGpxButton.Visible = this.Inc10FramesGpxButton.Enabled =
            this.Inc1FramesGpxButton.Visible = this.Inc1FramesGpxButton.Enabled =
            this.GoToFrameButton.Visible = this.GoToFrameButton.Enabled =
            this.FrameNumberTextBox.Visible = this.FrameNumberTextBox.Enabled =
            this.PlayButton.Visible = this.PlayButton.Enabled =
            this.CurrFrameRateLabel.Visible = this.CurrFrameRateLabel.Enabled =
            GpxVideoPanel.Enabled = false;
            GpxVideoPanel.Visible = true;
            this.SynchroButton.Visible = this.SynchroButton.Enabled = false;
            this.CancelSyncButton.Visible = this.CancelSyncButton.Enabled = false;
            if (enable && GpxVideo != null)
            {
                // Here the chain carries true from GpxVideoPanel.Enabled to every listed property.
                this.Dec100FramesGpxButton.Visible = this.Dec100FramesGpxButton.Enabled =
                this.Dec10FramesGpxButton.Visible = this.Dec10FramesGpxButton.Enabled =
                this.Dec1FramesGpxButton.Visible = this.Dec1FramesGpxButton.Enabled =
                this.Inc100FramesGpxButton.Visible = this.Inc100FramesGpxButton.Enabled =
                this.Inc10FramesGpxButton.Visible = this.Inc10FramesGpxButton.Enabled =
                this.Inc1FramesGpxButton.Visible = this.Inc1FramesGpxButton.Enabled =
                this.GoToFrameButton.Visible = this.GoToFrameButton.Enabled =
                this.FrameNumberTextBox.Visible = this.FrameNumberTextBox.Enabled =
                this.PlayButton.Visible = this.PlayButton.Enabled =
                this.ExportGpxChart2jpgButton.Visible = this.ExportGpxChart2jpgButton.Enabled =
                this.SimCurrSlopeLabel.Visible = this.SimCurrSlopeLabel.Enabled =
                this.SimCurrSpeedLabel.Visible = this.SimCurrSpeedLabel.Enabled =
                this.SimCurrDistLabel.Visible = this.SimCurrDistLabel.Enabled =
                this.SimCurrAltLabel.Visible = this.SimCurrAltLabel.Enabled =
                GpxVideoPanel.Enabled = true;
                this.SmoothGpxChart.Visible = this.SmoothGpxChart.Enabled = false;
                this.SmoothGpxChartTextBox.Visible = this.SmoothGpxChartTextBox.Enabled = false;
                // The sync buttons depend on a pending item to synchronize, not only on the video.
                if (this.Item2Synchronize != null)
                {
                    this.SynchroButton.Visible = this.SynchroButton.Enabled = this.CancelSyncButton.Visible = 
                        this.CancelSyncButton.Enabled = true;
                }
            }
        }
    }
}
