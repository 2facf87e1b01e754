/*
 * Drives the SYLEVO tab of the workbench form and holds the application entry point. A data set
 * can come from a SYLEVO file, an EPM import or a GPX import. Each path builds a SYLEVO_Data
 * object, takes its frame-distance table into mySYLEVOTable, draws the speed chart from it, binds
 * the grids, registers FDMDataTable_ColumnChanged and enables the tab's controls;
 * resetAllSYLEVOData undoes these steps. A DirectShowVideo in SylevoVideo follows the selected
 * grid row and the frame-step buttons, and the data is saved as SYLEVO or EPM depending on the
 * chosen extension. A separate helper switches the PGMF tab's controls on or off.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
    public partial class SYLEVO_Workbench : System.Windows.Forms.Form
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for the common dialogs
        /// that this form opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception escaping the form is shown as a message, after which the application
            // ends. One that leaves an event handler is shown the same way, and the form goes on.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            try
            {
                Application.Run(new SYLEVO_Workbench());
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void SylevoSpeedFrameChart_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the speed chart from mySYLEVOTable. It plots one point per table row with speed
        /// on Y, then sets the axis ranges, custom X labels, fonts and zoom cursor. It does nothing
        /// while no table is loaded. Row order in the series matches row order in the table, and
        /// FDG_MouseDown relies on that to find the point for a grid row.
        /// </summary>
        private void createSylevoSpeedFrameChart()
        {
            if (mySYLEVOTable != null)
            {
                // Line is the default, and only the texts "Point" and "Area" in SylevoChartType
                // select another chart type.
                System.Windows.Forms.DataVisualization.Charting.SeriesChartType chartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                bool usingDatapoints4Rating = false;
                if (!string.IsNullOrEmpty(this.GpxChartAxisX) && this.GpxChartAxisX.Equals("Data point"))
                {
                    usingDatapoints4Rating = false;
                }

                bool usingKmh = false;
                bool useKm = false;
                if (this.SylevoChartType == "Point") chartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
                else if (SylevoChartType == "Area") chartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;

                // A fresh series drops every old point and style, so all series settings below
                // must be applied again on each redraw.
                SylevoSpeedFrameChart.Series[0] = new System.Windows.Forms.DataVisualization.Charting.Series();

                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].BackColor = System.Drawing.Color.AliceBlue;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].BackHatchStyle = System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle.Wave;
                SylevoSpeedFrameChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.VerticalCenter;
                SylevoSpeedFrameChart.BackColor = SylevoBackColor;
                SylevoSpeedFrameChart.BorderlineColor = System.Drawing.Color.Black;
                SylevoSpeedFrameChart.BorderlineWidth = 2;

                SylevoSpeedFrameChart.Series[0].MarkerSize = 5;
                SylevoSpeedFrameChart.Series[0].Color = SylevoSpeedColor;
                // Line charts get smaller markers than Point and Area charts, so the line itself
                // stays readable.
                if (chartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line)
                    SylevoSpeedFrameChart.Series[0].MarkerSize = 2;

                // These are sentinels for the running minimum and maximum. Any real speed between
                // -999 and 999 replaces them at the first row.
                double minY = 999, maxY = -999;
                double distanceMax = 0;

                SylevoSpeedFrameChart.Series[0].ChartType = chartType;
                for (int n = 0; n < mySYLEVOTable.Rows.Count; n++)
                {
                    DataRow DR = mySYLEVOTable.Rows[n];
                    // The frame and distance cells are parsed as text in the current culture, so a
                    // non-numeric cell throws a FormatException out of this method.
                    int Frame = int.Parse(DR["frame"].ToString());
                    // The running distance adds distance times frame for each row. For rows (frame
                    // 2, distance 1.5) and (frame 3, distance 2) it is 3 and then 3 + 6 = 9.
                    distanceMax += double.Parse(DR["distance"].ToString()) * Frame;
                    double currY = double.Parse(DR["speed"].ToString());
                    // An infinite speed is plotted as 0, so the axis limits computed from minY and
                    // maxY stay finite.
                    if (double.IsInfinity(currY))
                    {
                        currY = 0;
                    }
                    // Multiplying by 3.6 turns metres per second into kilometres per hour, so 10
                    // becomes 36.
                    if (usingKmh)
                    {
                        currY = currY * 3.6;
                    }
                    minY = Math.Min(minY, currY);
                    maxY = Math.Max(maxY, currY);
                    // The X value is either the accumulated distance or the row index n, which
                    // starts at 0.
                    if (usingDatapoints4Rating)
                    {
                        SylevoSpeedFrameChart.Series[0].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(distanceMax, currY));
                    }
                    else
                    {
                        SylevoSpeedFrameChart.Series[0].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(n, currY));
                    }
                }
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.Minimum = 0;
                double divider = 1;
                string format = "###0";
                if (usingDatapoints4Rating)
                { //distance
                    SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.Title = "Distance "
                        + (useKm ? "(km)" : "(m)");
                    // Labels show the distance divided by divider, while their positions are
                    // multiplied back by it, so positions stay in axis units. With km chosen, 2500
                    // on the axis is labelled 2.5.
                    divider = (useKm ? 1000 : 1);
                    format = "##0.0";
                    SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.Maximum = distanceMax + 10;
                }
                else
                { // point
                    SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.Title = "Data point";
                    // In row mode the axis spans 0 to the row count, so 100 rows give 0 to 100.
                    SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.Maximum = mySYLEVOTable.Rows.Count;
                }
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Clear();
                // The axis is cut into five label steps. In row mode a step is at least 1, so a
                // 3-row table gets step 1 instead of 0.6.
                double dist4Labels = SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.Maximum / 5.0;
                if (!usingDatapoints4Rating)
                {
                    dist4Labels = Math.Max(dist4Labels, 1);
                }
                // At most six labels (0 to 5) are made. Short axes get fewer: a 3-row table yields
                // labels at 0, 1, 2 and 3.
                int upper = (int)Math.Round(SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.Maximum, 0);
                upper = Math.Min(5, upper);
                // With 100 rows the step is 20. Labels sit at 0, 20, 40, 60, 80 and 100 and read
                // 1, 21, 41, 61, 81 and 101, because row labels count from 1 while n counts from
                // 0.
                for (int L = 0; L <= upper; L++)
                {
                    System.Windows.Forms.DataVisualization.Charting.CustomLabel LL = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
                    double currDist = (dist4Labels * L / divider);
                    if (usingDatapoints4Rating)
                        LL.Text = currDist.ToString(format);
                    else
                        LL.Text = (currDist + 1).ToString(format);
                    // A label covers half a step on each side of its position, so the label at 20
                    // spans 10 to 30. The first and sixth labels use only a third of a step on
                    // their outer side.
                    if (L == 0) LL.FromPosition = (currDist * divider) - (dist4Labels / 3.0);
                    else LL.FromPosition = (currDist * divider) - (dist4Labels / 2.0);
                    if (L == 5) LL.ToPosition = (currDist * divider) + (dist4Labels / 3.0);
                    else LL.ToPosition = (currDist * divider) + (dist4Labels / 2.0);
                    LL.RowIndex = 0;
                    SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Add(LL);
                }
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Interval = dist4Labels;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Enabled = true;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, SylevoFont);
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.MinorGrid.Enabled = true;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.TitleFont = new Font("Curier New", SylevoFont);
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.TitleForeColor = SylevoSpeedFrameChart.Series[0].Color;
                // Together these let the user select an X range with the cursor and zoom into it,
                // with the cursor moving in steps of 1.
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].CursorX.IsUserSelectionEnabled = true;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].CursorX.IsUserEnabled = true;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisX.ScaleView.Zoomable = true;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].CursorX.Interval = 1;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].CursorX.AutoScroll = true;

                // Ten units of headroom are added below and above. Speeds from 5 to 30 give a Y
                // axis from -5 to 40 with labels every 8.
                minY = minY - 10;
                maxY = maxY + 10;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisY.Minimum = Math.Round(minY, 2);
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisY.Maximum = Math.Round(maxY, 2);
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Interval = maxY / 5;
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "{###0.0}";
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, SylevoFont);
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisY.TitleFont = new Font("Curier New", SylevoFont);
                SylevoSpeedFrameChart.ChartAreas["ChartArea1"].AxisY.TitleForeColor = SylevoSpeedFrameChart.Series[0].Color;
            }
        }

        /// <summary>
        /// The frame-step buttons and the video panel stay disabled while no video is open, even
        /// when enable is true.
        /// </summary>
        private void enableSylevoVideoControls(bool enable)
        {
            if (this.SylevoVideo == null) enable = false;
            this.Dec100FramesSylevoButton.Enabled = enable;
            this.Dec10FramesSylevoButton.Enabled = enable;
            this.Dec1FramesSylevoButton.Enabled = enable;
            this.Inc100FramesSylevoButton.Enabled = enable;
            this.Inc10FramesSylevoButton.Enabled = enable;
            this.Inc1FramesSylevoButton.Enabled = enable;
            this.SylevoVideoPanel.Enabled = enable;
            this.SylevoVideoLabel.Enabled = enable;
        }

        /// <summary>
        /// Switches all SYLEVO editing, saving and export controls together, then the video
        /// controls, which still require an open video.
        /// </summary>
        private void enableSYLEVOKomponets(bool enable)
        {
            this.SaveSYLEVOFileMenuItem.Enabled = enable;
            this.SaveAsSYLEVOFileMenuItem.Enabled = enable;
            this.RefreshChartButton.Enabled = enable;
            this.SmoothSylevoSpeedButton.Enabled = enable;
            this.SmoothSylevoSpeedTextBox.Enabled = enable;
            this.FrameDistanceGrid.Enabled = enable;
            this.SylevoSpeedFrameChart.Enabled = enable;
            this.SearchSylevoVideoFileButton.Enabled = enable;
            this.SYLEVOVideoFileNameTextBox.Enabled = enable;
            this.LastFrameNumberTextBox.Enabled = enable;
            this.ExpSylevoChart2JpgButton.Enabled = enable;
            this.enableSylevoVideoControls(enable);
        }

        /// <summary>
        /// Redraws from the current table, which also picks up a chart type or colours changed
        /// since the last drawing.
        /// </summary>
        private void RefreshChartButton_Click(object sender, System.EventArgs e)
        {
            createSylevoSpeedFrameChart();
        }

        /// <summary>
        /// Loads a SYLEVO file chosen by the user and opens its video if it names one. A video that
        /// fails to open is reported, but the data is still loaded and shown.
        /// </summary>
        private void OpenSYLEVOFileMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.openSYLEVOFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The second constructor argument is passed as null here.
                mySYLEVOData = new SYLEVO_Data(this.openSYLEVOFileDialog.FileName, null);
                if (mySYLEVOData != null)
                {
                    mySYLEVOData.SYLEVOAviPath = this.SYLEVOAviPath;

                    try
                    {
                        if (!string.IsNullOrEmpty(mySYLEVOData.VideoFileName))
                        {
                            // A successful open replaces the panel's background image with the
                            // video and shows the video's own frame rate and frame count.
                            SylevoVideo = new DirectShowVideo(mySYLEVOData.VideoFileName, this.SylevoVideoPanel);
                            if (SylevoVideo != null)
                            {
                                this.SYLEVOVideoFileNameTextBox.Text = mySYLEVOData.VideoFileName;
                                this.SylevoVideoPanel.BackgroundImage = null;
                                this.FrameRateSYLEVOTextBox.Text = SylevoVideo.getFrameRate().ToString();
                                this.LastFrameNumberTextBox.Text = SylevoVideo.getCountFrames().ToString();
                            }
                        }
                    }
                    catch (Exception ve)
                    {
                        // The name is still shown after a failure, so the user can correct it in
                        // the text box and reopen from there.
                        this.SYLEVOVideoFileNameTextBox.Text = mySYLEVOData.VideoFileName;
                        MessageBox.Show(ve.Message);
                    }
                    // read command list for info box
                    if (mySYLEVOData.isInfoBoxData())
                    {
                        // A command-list file is asked for only when the data reports info-box
                        // data. Cancelling the dialog leaves the info box as it was read.
                        if (openCmdListFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            mySYLEVOData.insertText2InfoBoxData(openCmdListFileDialog.FileName);
                        }
                    }

                    // The table must be assigned before the column-change handler is registered,
                    // because that handler redraws the chart from mySYLEVOTable.
                    this.mySYLEVOTable = mySYLEVOData.FrameDistanceMapingDataTable;
                    if (mySYLEVOTable != null)
                    {
                        this.createSylevoSpeedFrameChart();
                    }
                    this.FrameDistanceGrid.SetDataBinding(this.mySYLEVOTable, "");
                    this.InfoBoxGrid.SetDataBinding(mySYLEVOData.InfoBoxDataTable, "");
                    mySYLEVOData.setColumnChangeHandler(this.FDMDataTable_ColumnChanged);
                    this.enableSYLEVOKomponets(true);
                }
                else
                {
                    MessageBox.Show(this.openSYLEVOFileDialog.FileName + " isn't a SYLEVO file!",
                        "No data read!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Maps a table row to the frame number in its "frame" column. An index outside the table
        /// throws, and a non-numeric cell throws a FormatException.
        /// </summary>
        private int GetFrameNumber(int RowNumber)
        {
            DataRow DR = mySYLEVOTable.Rows[RowNumber];
            int Lp = int.Parse(DR["lp"].ToString());
            return int.Parse(DR["frame"].ToString());
        }

        private void FDMDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // SYLEVO_Data raises column changes while it rewrites the table itself. Handling them
            // here would recalculate and redraw once per cell during that work.
            if (mySYLEVOData.FDMchangingInProgress)
            { // called inside structure -> do nothing!
                return;
            }
            // The change is first passed to the data object, and only then is the chart redrawn,
            // so the chart shows the values after that object has handled the change.
            mySYLEVOData._FDMDataTable_ColumnChanged(sender, e);
            createSylevoSpeedFrameChart();
        }

        /// <summary>
        /// Saves in SYLEVO format. If the file exists, Yes hands it to copyFileAndDelete and goes
        /// on writing, No opens the Save-As dialog instead, and Cancel or closing the box writes
        /// nothing. A null name does nothing, and any exception is shown as a message.
        /// </summary>
        private void SaveSYLEVO(string FileName)
        {
            try
            {
                if (FileName != null)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(FileName);
                    if (fi.Exists)
                    {
                        switch (MessageBox.Show("Overwrite existing file!", "File exist!",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                        {
                            case DialogResult.Yes: // overwirite existing file
                                copyFileAndDelete(FileName);
                                break;
                            case DialogResult.No: // call Save-As-Dialog
                                SaveAsSYLEVOFile();
                                return;
                            default: // cancel operation
                                return;
                        }
                    }
                    // The video path for the file is copied into the data object before saveData,
                    // so the written file carries the current SYLEVOAviPath2Save.
                    mySYLEVOData.VideoPath2Save = this.SYLEVOAviPath2Save;
                    mySYLEVOData.saveData(FileName);
                }
            }
            catch (Exception re)
            {
                MessageBox.Show(re.Message);
            }
        }

        /// <summary>
        /// Exports in EPM format after the same overwrite prompt as SaveSYLEVO. Exceptions are not
        /// caught here, so they reach the caller.
        /// </summary>
        private void SaveEPM(string FileName)
        {
            if (FileName != null)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(FileName);
                if (fi.Exists)
                {
                    switch (MessageBox.Show("Overwrite existing file!", "File exist!",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                    {
                        case DialogResult.Yes: // overwirite existing file
                            copyFileAndDelete(FileName);
                            break;
                        case DialogResult.No: // call Save-As-Dialog
                            // No falls back to the shared Save-As dialog, which can write either
                            // format depending on the extension picked there.
                            SaveAsSYLEVOFile();
                            return;
                        default: // cancel operation
                            return;
                    }
                }
                // The GPX data held by the form is passed along with the file name, so the export
                // can use it.
                mySYLEVOData.exportSYLEVOData2EPM(FileName, myGPXData);
            }
        }

        /// <summary>
        /// The video name is read from SYLEVOVideoFileNameTextBox, not from the parameter, so
        /// callers set that text first.
        /// </summary>
        private void OpenSylevoVideoFile(string FileName)
        {
            if (string.IsNullOrEmpty(this.SYLEVOVideoFileNameTextBox.Text)) return;

            // The data object takes the new name before the open is tried, so it keeps the name
            // even if the video cannot be opened.
            if (mySYLEVOData != null)
                mySYLEVOData.VideoFileName = SYLEVOVideoFileNameTextBox.Text;

            try
            {
                // If the constructor throws, the assignment never happens and SylevoVideo keeps
                // the video opened before.
                SylevoVideo = new DirectShowVideo(this.SYLEVOVideoFileNameTextBox.Text, SylevoVideoPanel);
                SylevoVideoPanel.BackgroundImage = null;
                LastFrameNumberTextBox.Text = SylevoVideo.getCountFrames().ToString();
                FrameRateSYLEVOTextBox.Text = SylevoVideo.getFrameRate().ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Video: " + SYLEVOVideoFileNameTextBox.Text + " cannot be open!");
            }
        }

        /// <summary>
        /// Only a file that exists is taken. Cancelling the dialog or picking a missing file leaves
        /// the name and the video unchanged.
        /// </summary>
        private void SearchSylevoVideFile()
        {
            if (openSylevoAviFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (System.IO.File.Exists(openSylevoAviFileDialog.FileName))
                {
                    SYLEVOVideoFileNameTextBox.Text = openSylevoAviFileDialog.FileName;
                    OpenSylevoVideoFile(openSylevoAviFileDialog.FileName);
                }
            }
        }

        private void SearchSylevoVideFileButton_Click(object sender, System.EventArgs e)
        {
            this.SearchSylevoVideFile();
        }

        /// <summary>
        /// A data set with no file name yet goes through Save-As, which asks for one.
        /// </summary>
        private void SaveSYLEVOFileMenuItem_Click(object sender, System.EventArgs e)
        {
            if (mySYLEVOData.SYLEVOFileName == null)
            {
                this.SaveAsSYLEVOFile();
                return;
            }
            this.SaveSYLEVO(mySYLEVOData.SYLEVOFileName);
        }

        /// <summary>
        /// Asks for a target file and writes it in the format given by its extension. Nothing is
        /// offered while no video is open.
        /// </summary>
        private void SaveAsSYLEVOFile()
        {
            if (SylevoVideo == null)
            {
                MessageBox.Show("AVI-Video undefined");
                return;
            }
            if (saveSYLEVOFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(saveSYLEVOFileDialog.FileName);
                if (fi.Exists)
                {
                    // An existing target is handed to copyFileAndDelete before the format is
                    // chosen. SaveSYLEVO and SaveEPM check for the file again and prompt only if
                    // it is still there.
                    copyFileAndDelete(saveSYLEVOFileDialog.FileName );
                }
                // The extension decides the format. Only .sylevo and .epm are written, and the
                // comparison ignores case.
                switch (fi.Extension.ToUpper())
                {
                    case (".SYLEVO"):
                        SaveSYLEVO(saveSYLEVOFileDialog.FileName);
                        return;
                    case (".EPM"):
                        SaveEPM(saveSYLEVOFileDialog.FileName);
                        return;
                    default:
                        MessageBox.Show("File extention unknown");
                        break;
                }
            }
        }

        private void SaveAsSYLEVOFileMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SaveAsSYLEVOFile();
        }

        /// <summary>
        /// Selects the clicked grid row on the video and in the chart. The video jumps to the row's
        /// frame, the previously marked chart point loses its highlight, and the row's point is
        /// highlighted.
        /// </summary>
        private void FDG_MouseDown(object sender, System.EventArgs e)
        {
            if (mySYLEVOData != null)
            {
                // A negative index means no row is current, and the row for a new record (index
                // equal to the row count) has no data, so nothing is selected or moved.
                int rowNr = this.FrameDistanceGrid.CurrentRowIndex;
                if (rowNr < 0 || rowNr >= mySYLEVOTable.Rows.Count) return;
                if (SylevoVideo != null)
                {
                    try
                    {
                        // The label shows the position the video reports after the jump, which may
                        // differ from the frame that was requested.
                        int frameNr = GetFrameNumber(rowNr);
                        SylevoVideo.setVideoPosition(frameNr);
                        CurrFrameSylevoLabel.Text = "Frame: " + SylevoVideo.getVideoPosition().ToString();
                    }
                    catch (Exception DGe)
                    {
                        MessageBox.Show("AVI-File Error: " + DGe.Message);
                    }
                }
                // The previous point takes the colour and marker size of the newly clicked point
                // before that point is highlighted, which returns the previous point to the
                // series' unhighlighted look.
                if (lastMarkedSylevoSpeedFrameChartPoint != null)
                {
                    lastMarkedSylevoSpeedFrameChartPoint.Color = SylevoSpeedFrameChart.Series[0].Points[rowNr].Color;
                    lastMarkedSylevoSpeedFrameChartPoint.MarkerSize = SylevoSpeedFrameChart.Series[0].Points[rowNr].MarkerSize;
                    lastMarkedSylevoSpeedFrameChartPoint.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.None;
                }
                // The reference survives redraws. After createSylevoSpeedFrameChart replaces the
                // series, it points at a point that is no longer shown, so restoring it changes
                // nothing visible.
                lastMarkedSylevoSpeedFrameChartPoint = SylevoSpeedFrameChart.Series[0].Points[rowNr];
                // Line charts mark the row with a red circle and Point or Area charts with a blue
                // four-point star, both of size 10.
                if (SylevoSpeedFrameChart.Series[0].ChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line)
                {
                    SylevoSpeedFrameChart.Series[0].Points[rowNr].MarkerSize = 10;
                    SylevoSpeedFrameChart.Series[0].Points[rowNr].Color = Color.Red;
                    SylevoSpeedFrameChart.Series[0].Points[rowNr].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                }
                else
                {
                    SylevoSpeedFrameChart.Series[0].Points[rowNr].Color = Color.Blue;
                    SylevoSpeedFrameChart.Series[0].Points[rowNr].MarkerSize = 10;
                    SylevoSpeedFrameChart.Series[0].Points[rowNr].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Star4;
                }
            }
        }

        /// <summary>
        /// A value below 1 is raised to 1 passes, and non-numeric text throws a FormatException.
        /// The chart is redrawn after the data object has smoothed the speeds.
        /// </summary>
        private void SmoothSpeedButton_Click(object sender, System.EventArgs e)
        {
            int smoothLoop = Math.Max(1, int.Parse(this.SmoothSylevoSpeedTextBox.Text));
            mySYLEVOData.SmoothSpeed(smoothLoop);
            createSylevoSpeedFrameChart();
        }

        /// <summary>
        /// Imports an EPM file into a new data set. The video it names is opened if the file
        /// exists; otherwise the user is asked to pick one. The data is then shown the same way as
        /// a loaded SYLEVO file.
        /// </summary>
        private void ImportEPMFileMenuItem_Click(object sender, System.EventArgs e)
        {
            if (openEPMFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    mySYLEVOData = new SYLEVO_Data();
                    if ((mySYLEVOData != null) && (mySYLEVOData.importEPMFile(openEPMFileDialog.FileName)))
                    {
                        mySYLEVOData.SYLEVOAviPath = this.SYLEVOAviPath;
                        if (mySYLEVOData.VideoFileName != null)
                        {
                            SYLEVOVideoFileNameTextBox.Text = mySYLEVOData.VideoFileName;
                            if (System.IO.File.Exists(mySYLEVOData.VideoFileName))
                            {
                                // The frame rate stored in the EPM data is shown before the video
                                // opens, and a successful open overwrites it with the video's own
                                // rate.
                                FrameRateSYLEVOTextBox.Text = mySYLEVOData.FrameRate.ToString();
                                OpenSylevoVideoFile(mySYLEVOData.VideoFileName);
                                if (SylevoVideo != null)
                                    LastFrameNumberTextBox.Text = SylevoVideo.getCountFrames().ToString();
                            }
                            else
                            {
                                this.SearchSylevoVideFile();
                            }
                        }
                        else
                        {
                            this.SearchSylevoVideFile();
                        }

                        // This follows the same order as the SYLEVO load: table, chart, grid
                        // bindings, column-change handler, then enabling the controls.
                        this.mySYLEVOTable = mySYLEVOData.FrameDistanceMapingDataTable;
                        if (mySYLEVOTable != null)
                        {
                            this.createSylevoSpeedFrameChart();
                        }
                        this.FrameDistanceGrid.SetDataBinding(this.mySYLEVOTable, "");
                        if (mySYLEVOData != null)
                        {
                            this.InfoBoxGrid.SetDataBinding(mySYLEVOData.InfoBoxDataTable, "");
                        }
                        mySYLEVOData.setColumnChangeHandler(this.FDMDataTable_ColumnChanged);
                        this.enableSYLEVOKomponets(true);
                    }
                    else
                    {
                        MessageBox.Show(this.openEPMFileDialog.FileName + " isn't a SYLEVO file!",
                            "No data read!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }
            }
        }

        /// <summary>
        /// Builds a SYLEVO data set from the loaded GPX data. The GPX file is opened first if none
        /// is loaded, and the frame rate comes from the video, from this tab or from the GPX tab.
        /// </summary>
        private void ImportGPXFileMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (myGPXData == null)
                {
                    // The GPX open handler runs with this click's arguments. Whether data arrived
                    // is judged only by myGPXData afterwards.
                    OpenGPXFileMenuItem_Click(sender, e);
                    if (myGPXData == null)
                    {
                        MessageBox.Show("GPX-Data corrupt!");
                        return;
                    }
                }

                // A video already open on the GPX tab is opened again in the SYLEVO panel under
                // the same file name.
                if (GpxVideo != null)
                {
                    SYLEVOVideoFileNameTextBox.Text = GpxVideo.VideoFileName;
                    SylevoVideoPanel.BackgroundImage = null;
                    SylevoVideo = new DirectShowVideo(SYLEVOVideoFileNameTextBox.Text, SylevoVideoPanel);
                    if (SylevoVideo != null)
                    {
                        FrameRateSYLEVOTextBox.Text = SylevoVideo.getFrameRate().ToString();
                        LastFrameNumberTextBox.Text = SylevoVideo.getCountFrames().ToString();
                    }
                }
                // A missing SYLEVO frame rate is taken from the GPX tab unless that tab also shows
                // nothing or "0". In that case the import stops.
                if (string.IsNullOrEmpty(FrameRateSYLEVOTextBox.Text))
                {
                    if (!string.IsNullOrEmpty(this.FrameRateGPXTextBox.Text) &&
                        !this.FrameRateGPXTextBox.Text.Equals("0"))
                    {
                        FrameRateSYLEVOTextBox.Text = this.FrameRateGPXTextBox.Text;
                    }
                    else if (string.IsNullOrEmpty(this.FrameRateSYLEVOTextBox.Text))
                    {
                        MessageBox.Show("Video Frame rate corrupt!");
                        return;
                    }
                }

                mySYLEVOData = new SYLEVO_Data();
                // The frame rate text is parsed as a float in the current culture, so text such as
                // "25" or "29.97" is accepted and anything else throws into the catch below.
                if ((mySYLEVOData != null) && (mySYLEVOData.importGPXFile(myGPXData, float.Parse(FrameRateSYLEVOTextBox.Text))))
                {
                    mySYLEVOData.SYLEVOAviPath = this.SYLEVOAviPath;
                    // The open video's name is preferred, and the text box only supplies a name
                    // when no video is open.
                    if (SylevoVideo != null)
                        mySYLEVOData.VideoFileName = SylevoVideo.VideoFileName;
                    else if (!string.IsNullOrEmpty(SYLEVOVideoFileNameTextBox.Text))
                        mySYLEVOData.VideoFileName = SYLEVOVideoFileNameTextBox.Text;

                    this.mySYLEVOTable = mySYLEVOData.FrameDistanceMapingDataTable;
                    if (mySYLEVOTable != null)
                    {
                        this.createSylevoSpeedFrameChart();
                    }
                    this.FrameDistanceGrid.SetDataBinding(mySYLEVOTable, "");
                    this.InfoBoxGrid.SetDataBinding(mySYLEVOData.InfoBoxDataTable, "");
                    mySYLEVOData.setColumnChangeHandler(this.FDMDataTable_ColumnChanged);
                    this.enableSYLEVOKomponets(true);
                }
                else
                {
                    MessageBox.Show(this.openSYLEVOFileDialog.FileName + " isn't a SYLEVO file!",
                        "No data read!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void NewSYLEVOMenuItem_Click(object sender, System.EventArgs e)
        {
            this.resetAllSYLEVOData();
        }

        /// <summary>
        /// Returns the tab to its empty state. It drops the data, table and video reference, clears
        /// the chart, grids and text fields, and disables the controls.
        /// </summary>
        private void resetAllSYLEVOData()
        {
            mySYLEVOData = null;
            mySYLEVOTable = null;
            SYLEVOVideoFileNameTextBox.Text = "";
            // The frame rate defaults to 25, which the double formats as "25".
            FrameRateSYLEVOTextBox.Text = (25.0).ToString();
            LastFrameNumberTextBox.Text = "???";
            // Replacing the series is what clears the chart, since the chart draws only from
            // Series[0].
            SylevoSpeedFrameChart.Series[0] = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.FrameDistanceGrid.SetDataBinding(null, "");
            this.InfoBoxGrid.SetDataBinding(null, "");
            this.enableSYLEVOKomponets(false);
            SylevoVideo = null;
            SylevoVideoPanel.ForeColor = Color.Black;
            SylevoVideoPanel.Refresh();
        }

        /// <summary>
        /// Accepts whole numbers from 0 to 10 and writes the parsed value back, so "07" becomes
        /// "7". Empty, non-numeric or out-of-range text is reported and replaced by "1".
        /// </summary>
        private void SmoothSpeedTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.SmoothSylevoSpeedTextBox.Text))
                {
                    int n = int.Parse(this.SmoothSylevoSpeedTextBox.Text);
                    if (n < 0)
                    {
                        throw new Exception("Only positive values!");
                    }
                    else if (n > 10)
                    {
                        throw new Exception("Max 10!");
                    }
                    this.SmoothSylevoSpeedTextBox.Text = n.ToString();
                }
                else
                {
                    throw new Exception("Digits?");
                }
            }
            catch (Exception eex)
            {
                MessageBox.Show(eex.Message);
                SmoothSylevoSpeedTextBox.Text = "1";
            }
        }

        /// <summary>
        /// Only records that the frame rate text was edited; the flag is set again on every change.
        /// </summary>
        private void FrameRateTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.FrameRateSYLEVOTextBoxChanged = true;
        }

        /// <summary>
        /// Moves relative to the current video position, so the step buttons give jumps of 1, 10 or
        /// 100 frames either way. Nothing happens while no video is open.
        /// </summary>
        private void moveSylevoVideoFrames(int framesToMove)
        {
            if (SylevoVideo != null)
            {
                SylevoVideo.setVideoPosition(SylevoVideo.getVideoPosition() + framesToMove);
                CurrFrameSylevoLabel.Text = "Frame: " + SylevoVideo.getVideoPosition().ToString();
            }
        }

        private void Dec100FramesSylevoButton_Click(object sender, System.EventArgs e)
        {
            moveSylevoVideoFrames(-100);
        }

        private void Dec10FramesSylevoButton_Click(object sender, System.EventArgs e)
        {
            moveSylevoVideoFrames(-10);
        }

        private void Dec1FramesSylevoButton_Click(object sender, System.EventArgs e)
        {
            moveSylevoVideoFrames(-1);
        }

        private void Inc1FramesSylevoButton_Click(object sender, System.EventArgs e)
        {
            moveSylevoVideoFrames(1);
        }

        private void Inc10FramesSylevoButton_Click(object sender, System.EventArgs e)
        {
            moveSylevoVideoFrames(10);
        }

        private void Inc100FramesSylevoButton_Click(object sender, System.EventArgs e)
        {
            moveSylevoVideoFrames(100);
        }

        /// <summary>
        /// The video is reopened only after the name was edited and focus left the box. The flag is
        /// cleared first, so a failed open is not retried until the text changes again.
        /// </summary>
        private void SYLEVOVideoFileNameTextBox_LostFocus(object sender, EventArgs e)
        {
            if (this.TestVideoFileNameChanged && !string.IsNullOrEmpty(this.SYLEVOVideoFileNameTextBox.Text))
            {
                this.TestVideoFileNameChanged = false;
                this.OpenSylevoVideoFile(SYLEVOVideoFileNameTextBox.Text);
            }
        }

        /// <summary>
        /// TextChanged fires for changes made in code as well, so names set by the load and import
        /// paths also mark the box as changed.
        /// </summary>
        private void SYLEVOVideoFileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!this.TestVideoFileNameChanged) this.TestVideoFileNameChanged = true;
        }

        /// <summary>
        /// Saves the speed chart as a JPEG. The suggested file name comes from the SYLEVO file,
        /// else from the video file, else from a placeholder, with the extension replaced.
        /// </summary>
        private void ExportSylevoChart2JpgButton_Click(object sender, EventArgs e)
        {
            if (mySYLEVOData != null && SylevoSpeedFrameChart != null)
            {
                if (!string.IsNullOrEmpty(mySYLEVOData.SYLEVOFileName))
                {
                    this.saveChart2Image.FileName = mySYLEVOData.SYLEVOFileName;
                }
                else if (!string.IsNullOrEmpty(mySYLEVOData.VideoFileName))
                {
                    this.saveChart2Image.FileName = mySYLEVOData.VideoFileName;
                }
                else
                {
                    // Placeholder whose extension is removed below, leaving "SylevoSpeed".
                    this.saveChart2Image.FileName = "SylevoSpeed.xxx";
                }
                // Drops the text after the last dot and joins the remaining parts. "route.sylevo"
                // gives "route" and then "route-SpeedChart.jpg".
                string[] names = this.saveChart2Image.FileName.Split(new char[] { '.' });
                this.saveChart2Image.FileName = "";
                // The parts are joined without their dots, so dots inside the name are lost as
                // well: "my.route.sylevo" gives "myroute". A name without any dot leaves an empty
                // base, and only the suffix remains.
                for (int i = 0; i < names.Length - 1; i++)
                {
                    this.saveChart2Image.FileName += names[i];
                }
                // The suffix depends on the GPX view type box: with no text there the name just
                // gets ".jpg".
                if (string.IsNullOrEmpty(this.GpxViewTypeComboBox.Text)) this.saveChart2Image.FileName += ".jpg";
                else
                    this.saveChart2Image.FileName += "-SpeedChart.jpg";
                if (this.saveChart2Image.ShowDialog() == DialogResult.OK)
                {
                    SylevoSpeedFrameChart.SaveImage(this.saveChart2Image.FileName,
                        System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg);
                }
            }
        }

        /// <summary>
        /// Switches the PGMF tab's editing, saving and export controls together.
        /// </summary>
        private void enablePGMFKomponents(bool enable)
        {
            this.SetCheckaSumButton.Enabled = enable;
            this.RoundPswValueButton.Enabled = enable;
            this.SetRollingFrictionButton.Enabled = enable;
            this.PgmfChartTypeComboBox.Enabled = enable;
            this.SavePGMFFileMenuItem.Enabled = enable;
            this.SaveAsPGMFFileMenuItem.Enabled = enable;
            this.SmoothSlopeButton.Enabled = enable;
            this.SmoothSlopeTextBox.Enabled = enable;
            this.RollingFrictionComboBox.Enabled = enable;
            // Each chained assignment sets the button first and passes the same value on to the
            // combo box.
            MinComboBox.Enabled = SetMinPSW.Enabled = enable;
            MaxComboBox.Enabled = SetMaxPSW.Enabled = enable;
            RoundDigitsComboBox.Enabled = enable;
            ExpPgmfChart2JpgButton.Enabled = enable;
            PgmfChartTypeLabel.Enabled = enable;
            // The EPP and HRM import items and the PGMF video panel are only switched off here,
            // and enabling leaves them as they are.
            if (!enable)
            {
                ImportEppFileMenuItem.Enabled = false;
                ImportHRMFileMenuItem.Enabled = false;
            }
            if (!enable)
            {
                PgmfVideoPanel.Enabled = enable;
            }
        }
    }
}
