/*
 * Builds the GPX analysis view: a chart of speed, altitude or slope drawn from the rows of
 * gpxlistView, the track drawn as routes on a GMap.NET map, and an optional video kept at the
 * frame of the selected row. SelectGpxItem holds the currently selected row. selectItem sets it,
 * colours it in the list and moves the chart mark, map position and video frame to it; the chart
 * click, go-to, smoothing and redraw handlers clear or reuse it. gpxlistView must already hold the
 * rows before createGpxChart or creatGPXMapView run, because both read row values from it. The
 * file also holds the map provider and zoom controls and the font fitting of the four simulation
 * value labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

using System.Diagnostics;

using System.Timers;


using System.Windows.Forms.DataVisualization.Charting;

using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

using System.Drawing;

namespace SYLEVO_Workbench {
    public partial class SYLEVO_Workbench : System.Windows.Forms.Form {


        /// <summary>
        /// Rebuilds the single chart series from the list view rows and then sets the axis titles,
        /// ranges and labels for the view type chosen in GpxViewTypeComboBox. Nothing is drawn
        /// unless GPX data is loaded and a view type is chosen. The Y range comes from the min and
        /// max gathered while the points are added, so the styling must follow the point loop.
        /// </summary>
        private void createGpxChart() {

            if ( myGPXData != null && !string.IsNullOrEmpty(GpxViewTypeComboBox.Text)) {

                // The X axis shows the summed distance unless GpxChartAxisX is exactly "Data
                // point", in which case points are placed at their row index.
                bool x_axis_is_distance = true;

                if (!string.IsNullOrEmpty(GpxChartAxisX) && GpxChartAxisX == "Data point")
                {
                    x_axis_is_distance = false;
                }

                    // The unit settings change how values are computed: speed is multiplied into
                    // km/h, and distance is only divided for the axis labels, while the points
                    // stay in metres.
                    bool showSpeedinKmh = (GpxSpeed == "km/h");
                bool showDistanceinKm = (GpxDistance == "km");


                // A fresh Series replaces slot 0, so points and style from an earlier call do not
                // carry over into the new chart.
                GpxChart.Series[0] = new Series();
                GpxChart.Series[0].Points.Clear();

                GpxChart.ChartAreas["ChartArea1"].BackColor = Color.AliceBlue;
                GpxChart.ChartAreas["ChartArea1"].BackHatchStyle = ChartHatchStyle.Wave;

                GpxChart.BackGradientStyle = GradientStyle.VerticalCenter;
                GpxChart.BackColor = GpxBackColor;
                GpxChart.BorderlineColor = Color.Black;
                GpxChart.BorderlineWidth = 2;

                double chartValue;

                // The seeds take part in the Math.Min and Math.Max comparisons, so min can never
                // end above 1000 and max never below -1000.
                double min = 1000;
                double max = -1000;

                double distance = 0;
                // One data point is added per list view row, in row order.
                for (int i = 0; i < gpxlistView.Items.Count; i++) {

                    chartValue = 0;
                    // Distance is the running sum of each row's "dist step", the first row's
                    // included. For example, steps of 0, 12.5 and 8.0 place the points at 0, 12.5
                    // and 20.5 metres.
                    distance += Double.Parse(gpxlistView.getItemValue(i, "dist step"));

                    if (GpxViewTypeComboBox.Text == "Speed") {
                        chartValue = Double.Parse(gpxlistView.getItemValue(i, "speed"));
                        // A speed of 5 m/s becomes 5 × 3.6 = 18 km/h.
                        if (showSpeedinKmh) chartValue *= 3.6; // convert m/s in km/h
                    }
                    else if (GpxViewTypeComboBox.Text == "Altitude") {
                        chartValue = Double.Parse(gpxlistView.getItemValue(i, "ele"));                    
                    }
                    else {
                        // For slope views the last row is plotted as 0 instead of reading its
                        // "slope" column.
                        if(i < gpxlistView.Items.Count-1) 
                            chartValue = Double.Parse(gpxlistView.getItemValue(i, "slope"));
                        else
                            chartValue = 0; // last point
                    }
                    // The last row is left out of the min and max except for altitude, and
                    // infinite values are always left out, so they cannot widen the Y axis.
                    if ( i != gpxlistView.Items.Count-1 || GpxViewTypeComboBox.Text == "Altitude") {
                        // workaround for an error that does not disply series values
                        if (!Double.IsInfinity(chartValue)) {
                            min = Math.Min(min, chartValue);
                            max = Math.Max(max, chartValue);
                        }
                    }

                    // In distance mode the X value is metres from the start; otherwise it is the
                    // row index i, which GpxChart_Click relies on to map a click back to a row.
                    if(x_axis_is_distance) 
                        GpxChart.Series[0].Points.Add(new DataPoint(distance, chartValue));
                    else
                        GpxChart.Series[0].Points.Add(new DataPoint(i, chartValue));
                }


                // select marked data point
                if (SelectGpxItem != null) {
                   // The current selection is marked again on the rebuilt series, so it survives a
                   // redraw.
                   GpxChartMarkItem(true);
                }

                // select style
                if (GpxViewTypeComboBox.Text == "Altitude")
                {
                    GpxChart.ChartAreas["ChartArea1"].AxisY.Title = GpxViewTypeComboBox.Text + " (m)";
                    GpxChart.Series[0].Color = GpxAltColor;
                    GpxChart.Series[0].ChartType = SeriesChartType.Area;
                    GpxChart.Series[0].MarkerSize = 7;

                }
                else if (GpxViewTypeComboBox.Text == "Speed")
                {
                    GpxChart.ChartAreas["ChartArea1"].AxisY.Title = GpxViewTypeComboBox.Text + ((showSpeedinKmh) ? "(km/h)" : "(m/s)");
                    GpxChart.Series[0].Color = GpxSpeedColor;
                    GpxChart.Series[0].ChartType = SeriesChartType.Line;
                    GpxChart.Series[0].MarkerSize = 5;
                }
                else if (GpxViewTypeComboBox.Text == "Slope")
                {
                    GpxChart.ChartAreas["ChartArea1"].AxisY.Title = GpxViewTypeComboBox.Text + " (%)";
                    GpxChart.Series[0].Color = GpxSlopeColor;
                    GpxChart.Series[0].ChartType = SeriesChartType.Line;
                    GpxChart.Series[0].MarkerSize = 2;

                }
                else
                {
                    GpxChart.Series[0].Color = Color.Red;
                }
                // The divisor and format below are used only for the custom X labels; the axis
                // itself stays in metres or row numbers.
                GpxChart.ChartAreas["ChartArea1"].AxisX.Minimum = 0;

                double divisor = 1;
                string labelFormat = "###0";
                if (x_axis_is_distance) {
                    GpxChart.ChartAreas["ChartArea1"].AxisX.Title = "Distance " + ((showDistanceinKm) ? "(km)" : "(m)");
                    divisor = (showDistanceinKm) ? 1000 : 1;
                    labelFormat = "##0.0";
                    // Ten metres of room are added to the right of the last point; in data point
                    // mode the maximum is the row count instead.
                    GpxChart.ChartAreas["ChartArea1"].AxisX.Maximum = distance + 10;
                }
                else { 
                    GpxChart.ChartAreas["ChartArea1"].AxisX.Title = "Data point";
                    GpxChart.ChartAreas["ChartArea1"].AxisX.Maximum = gpxlistView.Items.Count;
                }


                // custom axis labels
                GpxChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Clear();

                // The axis is divided into five equal intervals with six labels at 0 to Maximum.
                // For example, a 12,340 m track in km gives Maximum 12,350 and interval 2,470, and
                // label 2 sits at 4,940 m with the text "4.9".
                double interval = GpxChart.ChartAreas["ChartArea1"].AxisX.Maximum / 5;
                // add custom ticks
                for (int i = 0; i <= 5; i++)
                {
                    CustomLabel lbl = new CustomLabel();             

                    double thePos = interval * i / divisor;

                    lbl.Text = thePos.ToString(labelFormat);
                    // Each label covers half an interval on either side of its tick. The first and
                    // last labels cover only a third outward, which keeps them near the axis ends;
                    // for label 2 above this gives 3,705 to 6,175.
                    if (i == 0) lbl.FromPosition = thePos * divisor - interval/3;
                    else lbl.FromPosition = thePos * divisor - interval/2;

                    if (i == 5) lbl.ToPosition = thePos * divisor + interval/3;
                    else lbl.ToPosition = thePos * divisor + interval/2;

                    lbl.RowIndex = 0;
                    GpxChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Add(lbl);
                }

                GpxChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Interval = GpxChart.ChartAreas["ChartArea1"].AxisX.Maximum / 5;
                GpxChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Enabled = true;
                GpxChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, GpxFont);
                GpxChart.ChartAreas["ChartArea1"].AxisX.MinorGrid.Enabled = true; // vertical lines
                GpxChart.ChartAreas["ChartArea1"].AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
                GpxChart.ChartAreas["ChartArea1"].AxisX.TitleFont = new Font("Curier New", GpxFont);
                GpxChart.ChartAreas["ChartArea1"].AxisX.TitleForeColor = GpxChart.Series[0].Color;

                // The X cursor lets the user select and zoom on the axis in steps of 1 unit.
                GpxChart.ChartAreas["ChartArea1"].CursorX.IsUserSelectionEnabled = true;
                GpxChart.ChartAreas["ChartArea1"].CursorX.IsUserEnabled = true;
                GpxChart.ChartAreas["ChartArea1"].AxisX.ScaleView.Zoomable = true;
                GpxChart.ChartAreas["ChartArea1"].CursorX.IntervalType = DateTimeIntervalType.Number;
                GpxChart.ChartAreas["ChartArea1"].CursorX.Interval = 1;
                GpxChart.ChartAreas["ChartArea1"].CursorX.AutoScroll = true;



                // Max is rounded up to the next multiple of 5 strictly above it: 23.4 gives 4.68,
                // truncated to 4, giving 25, and an exact 25 gives 30.
                max = ((int) (max/5)+1)*5;
                
                // The lower bound sits one unit below the smallest plotted value, rounded to two
                // decimals.
                GpxChart.ChartAreas["ChartArea1"].AxisY.Minimum = Math.Round(min-1,2);
                GpxChart.ChartAreas["ChartArea1"].AxisY.Maximum = Math.Round(max,2);
                // Y labels are spaced a fifth of the rounded maximum apart, so with max 25 the
                // labels fall every 5 units.
                GpxChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Interval = max/5;
                GpxChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "{###0.0}";

                GpxChart.ChartAreas["ChartArea1"].AxisY.LabelStyle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, GpxFont);
                GpxChart.ChartAreas["ChartArea1"].AxisY.TitleFont = new Font("Curier New", GpxFont);
                GpxChart.ChartAreas["ChartArea1"].AxisY.TitleForeColor = GpxChart.Series[0].Color;

                // The video controls are enabled once a chart exists.
                enableGPXVideoControls(true);

            }
        }



        /// <summary>
        /// Maps a one-letter mark type to the colour scheme name used by the string overload: 'D'
        /// gives DeleteCandidate, 'C' gives Corrupt and 'K' gives Key. Any other letter, such as
        /// the blank used by GotoButton_Click for first and last item, gives the plain "Select"
        /// scheme.
        /// </summary>
        private void selectItem(int Index, char iType, bool viewPos = true) {
            switch (iType) {
                case 'D': {
                    selectItem(Index, "DeleteCandidate", viewPos);
                    break;
                }
                case 'C': {
                    selectItem(Index, "Corrupt", viewPos);
                    break;
                }
                case 'K': {
                    selectItem(Index, "Key", viewPos);
                    break;
                }
                default: {
                    selectItem(Index, "Select", viewPos);
                    break;
                }

            }
        }

        /// <summary>
        /// Makes the row at Index the current selection: it scrolls the list, colours the row by
        /// SelectType and stores it in SelectGpxItem. With viewPos it also moves the chart mark,
        /// the map centre and, when a video is loaded, the video frame to that row. Index must be a
        /// valid row index, or the item lookup throws.
        /// </summary>
        private void selectItem(int Index, string SelectType = "Select", bool viewPos = true) {
            ListViewItem myItem = gpxlistView.Items[Index];
            // Three rows above the selection are scrolled into view when they exist; Index 1
            // clamps to row 0, and Index 10 puts row 7 at the top.
            ListViewItem surr_item = gpxlistView.Items[Math.Max(0, Index-3)];

            gpxlistView.TopItem = surr_item;

            gpxlistView.SetItemColors(myItem, SelectType);

            SelectGpxItem = myItem;
            if (viewPos) {
                GpxChartMarkItem(false);

                // GPXMapViewerPosition takes longitude first and swaps the pair into PointLatLng's
                // latitude, longitude order.
                double longtitude = Double.Parse(gpxlistView.getItemValue(SelectGpxItem, "lon"));
                double latitude = Double.Parse(gpxlistView.getItemValue(SelectGpxItem, "lat"));
                GPXMapViewerPosition(longtitude, latitude);
                if (GpxVideo != null) {

                    // The row's "frame" value is truncated to an int before seeking, and
                    // setCurrItemData2Video is called with the row index after the seek.
                    int frame = (int) Double.Parse(gpxlistView.getItemValue(SelectGpxItem, "frame"));

                    gpxlistViewShowAviPicture(frame);
                    setCurrItemData2Video(Index);

                }

            }

        }


        /// <summary>
        /// Selects the row nearest a mouse click on the chart, but only in "Data point" mode, where
        /// the X value equals the row index. Any exception raised while selecting is shown in a
        /// message box.
        /// </summary>
        private void GpxChart_Click(object sender, MouseEventArgs e) {

            if (!string.IsNullOrEmpty(GpxChartAxisX) && GpxChartAxisX == "Data point") {
                GPXlistViewLostFocus = false;

		        try{

                    // The previous selection gets its default colours back and is cleared before
                    // the new one is set, so only one row stays highlighted.
                    if (SelectGpxItem != null){
                        gpxlistView.SetItemColors(SelectGpxItem);
                        gpxlistView.SelectedItems.Clear();
                        SelectGpxItem = null;
                    } 

                    double valueX = Math.Max(0, GpxChart.ChartAreas["ChartArea1"].AxisX.PixelPositionToValue(e.X));
                    double valueY = GpxChart.ChartAreas["ChartArea1"].AxisY.PixelPositionToValue(e.Y);
                
                    // The X value is clamped to the range 0 to Count - 1 and rounded to the
                    // nearest row: a click at 41.6 selects row 42, and a click past the end
                    // selects the last row.
                    valueX = Math.Min(valueX, gpxlistView.Items.Count - 1);

                    int Index = (int) Math.Round(valueX, 0);
                    selectItem(Index, "Select");
            
                }
                catch (Exception ex){
                    MessageBox.Show(ex.Message);
                }
            }
        }


        /// <summary>
        /// Changing the view type redraws the chart for the new quantity.
        /// </summary>
        private void GpxViewTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(GpxViewTypeComboBox.Text)) {
                createGpxChart();
            }
        }

        /// <summary>
        /// The check is on the view type box, since createGpxChart draws nothing without a view
        /// type; the X axis choice itself is read from GpxChartAxisX.
        /// </summary>
        private void GpxViewAxisXTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(GpxViewTypeComboBox.Text)) {
                createGpxChart();
            }

        }

        /// <summary>
        /// Proposes a JPEG name built from the GPX file name without its last extension, plus the
        /// view type when one is chosen. The chart is saved only when the dialog is confirmed.
        /// </summary>
        private void ExportGpxChart2jpgButton_Click(object sender, EventArgs e) {

            if ( myGPXData != null && GpxChart != null) {
                saveChart2Image.FileName = myGPXData.gpxFileName;
                // The parts before the last dot are joined without their dots: "track.v2.gpx"
                // becomes "trackv2", which becomes "trackv2-Speed.jpg" for the Speed view.
                string[] temp = saveChart2Image.FileName.Split('.');
                saveChart2Image.FileName = "";
                for (int i = 0; i < temp.Length-1; i++) {
                    saveChart2Image.FileName += temp[i];
                }
                if (string.IsNullOrEmpty(GpxViewTypeComboBox.Text)) {
                    saveChart2Image.FileName += ".jpg";
                }
                else {
                    saveChart2Image.FileName += "-" + GpxViewTypeComboBox.Text + ".jpg";
                }

                if (saveChart2Image.ShowDialog() == DialogResult.OK) {
                    GpxChart.SaveImage(saveChart2Image.FileName, ChartImageFormat.Jpeg);
                }
            }
        }

        /// <summary>
        /// Smooths the column of the current view type using the number typed in the text box,
        /// rebuilds the GPX data from the smoothed list, reloads the list view and redraws the
        /// chart. The wait cursor is reset on both the success and the error path.
        /// </summary>
        private void SmoothGpxChart_Click(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(SmoothGpxChartTextBox.Text) && !string.IsNullOrEmpty(GpxViewTypeComboBox.Text)) {

                try {

                    setWaitCursor();

                    // An entry that isn't a whole number makes Parse throw, and the catch then
                    // resets the wait cursor and shows the message.
                    gpxlistView.SmoothData(gpxlistView, Int32.Parse(SmoothGpxChartTextBox.Text), GpxViewTypeComboBox.Text);
                    // After speed smoothing, RemarkKeyItems is called, and when it returns true
                    // the user is told that key items are disabled.
                    if ( GpxViewTypeComboBox.Text == "Speed" && gpxlistView.RemarkKeyItems()) {
                        MessageBox.Show("Key items are disabled!");
                    }

                    // The new GPX_Data is built from the smoothed list view together with the
                    // previous data object.
                    myGPXData = new GPX_Data(gpxlistView, myGPXData);

                    // The list is reloaded with the video's frame rate, or 25 when no video is
                    // loaded.
                    reloadGpxListView(GpxVideo != null ? GpxVideo.FrameRate : 25);
                    // The selection is dropped before the redraw, so createGpxChart marks no
                    // point.
                    SelectGpxItem = null;
                    createGpxChart();

                    resetWaitCursor();
                }
                catch (Exception ex) {
                    resetWaitCursor();
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

       
        /// <summary>
        /// Finds the row named by GoToComboBox, such as the first, next or last key, delete or
        /// corrupt item, and selects it with the matching mark colours. For delete and corrupt
        /// items the stored cause is shown with a one-based line number.
        /// </summary>
        private void GotoButton_Click(object sender, EventArgs e) {
            int iItemIndex = -1;
            char iMakrType = ' ';

            if ( string.IsNullOrEmpty(GoToComboBox.Text) || gpxlistView == null) {
                MessageBox.Show("Where should I go?");
                return;
            }

            string message = null;
            switch (GoToComboBox.Text) {
                // The blank type ' ' is passed to the list view's search for first and last item,
                // and iMakrType stays blank, so the row gets the plain "Select" colours.
                case FirstItem: {
                        iItemIndex = gpxlistView.getFirstItemFromType(' ');
                        break;
                    }
                case LastItem: {
                    iItemIndex = gpxlistView.getLastItemFromType(' ');
                        break;
                    }
                case FirstKeyItem: {
                        iMakrType = 'K';
                        iItemIndex = gpxlistView.getFirstItemFromType('K');
                        break;
                    }
                case NextKeyItem: {
                        iMakrType = 'K';
                // "Next" searches start from the selected row's index, or from row 0 when nothing
                // is selected.
                if(SelectGpxItem != null) {
                        iItemIndex = gpxlistView.getNextItemFromType(SelectGpxItem.Index, 'K');
                }
                else{
                        iItemIndex = gpxlistView.getNextItemFromType(0, 'K');
                }

                        break;
                    }
                case LastKeyItem: {
                        iMakrType = 'K';
                        iItemIndex = gpxlistView.getLastItemFromType('K');
                        break;
                    }
                case FirstItem2Delete: {
                        iMakrType = 'D';
                        iItemIndex = gpxlistView.getFirstItemFromType('D');
                if(iItemIndex >= 0){
                        // A cause is only looked up for a found row, since the index is negative
                        // when no match exists.
                        message = gpxlistView.GetDeleteCadidateCause(iItemIndex);
                }
                        break;
                    }
                case NextItem2Delete: {
                        iMakrType = 'D';
                if (SelectGpxItem != null) {
                            iItemIndex = gpxlistView.getNextItemFromType(SelectGpxItem.Index, 'D');
                }
                else{
                            iItemIndex = gpxlistView.getNextItemFromType(0, 'D');
                        }

                if (iItemIndex >= 0) {
                            message = gpxlistView.GetDeleteCadidateCause(iItemIndex);
                    }
                    break;
                }
                case LastItem2Delete: {
                        iMakrType = 'D';
                        iItemIndex = gpxlistView.getLastItemFromType('D');
                if (iItemIndex >= 0) {
                            message = gpxlistView.GetDeleteCadidateCause(iItemIndex);
                }
                        break;
                    }
                case FirstCorruptItem: {
                        iMakrType = 'C';
                        iItemIndex = gpxlistView.getFirstItemFromType('C');
                        if (iItemIndex >= 0) {
                            message = gpxlistView.GetCorruptCadidateCause(iItemIndex);
                        }
                        break;
                    }
                case NextCorruptItem: {
                        iMakrType = 'C';
                        if (SelectGpxItem != null) {
                            iItemIndex = gpxlistView.getNextItemFromType(SelectGpxItem.Index, 'C');
                        }
                        else{
                            iItemIndex = gpxlistView.getNextItemFromType(0, 'C');
                        }

                        if (iItemIndex >= 0) {
                            message = gpxlistView.GetCorruptCadidateCause(iItemIndex);
                        }
                        break;
                    }
                case LastCorruptItem: {
                        iMakrType = 'C';
                        iItemIndex = gpxlistView.getLastItemFromType('C');
                        if (iItemIndex >= 0) {
                            message = gpxlistView.GetCorruptCadidateCause(iItemIndex);
                        }
                        break;
                    }
                default: {
                    MessageBox.Show("Where should I go?");
                    break;
                }

            }

            // The old selection is cleared only when a new row was found, so a failed search
            // leaves it highlighted.
            if (iItemIndex > -1 && SelectGpxItem != null) {
                gpxlistView.SetItemColors(SelectGpxItem);
                gpxlistView.SelectedItems.Clear();
                SelectGpxItem = null;
            }
            // A negative index means no matching row, and the user is told that the chosen entry
            // was not found.
            if (iItemIndex < 0) {
                MessageBox.Show(GoToComboBox.Text + " not found!");
                return;
            }
            else {
                selectItem(iItemIndex, iMakrType);
                if (!string.IsNullOrEmpty(message)) {
                    // Row index 4 is shown as "Line: 5", matching one-based line counting.
                    MessageBox.Show("Line: " + (iItemIndex + 1) + " -> " + message);
                }
            }
        }


        /// <summary>
        /// Marks export candidates in the list view using the video's frame rate, or 25 without a
        /// video, then copies the marks into myGPXData.
        /// </summary>
        private void MarkExportItems() {
            if (GpxVideo != null) {
                gpxlistView.MarkExportCandidate(0, GpxVideo.FrameRate);
            }
            else {
                gpxlistView.MarkExportCandidate(0, 25);
            }

            myGPXData.copyExportMark2GPXData(gpxlistView);
        }

        /// <summary>
        /// Runs the corrupt item check and the delete candidate check on the list view from row 0.
        /// The export marks are set only when MarkDeleteCandidate returns false and witOKMessage is
        /// true.
        /// </summary>
        private void MarkDelAndCorruptItems(bool witErrorMessage=true, bool witOKMessage = true) {

            if (!gpxlistView.MarkCorruptItems(0, witErrorMessage)) {
                setProjectChanged(true);
            }

            // The "all items correct" message and the export marking happen together, so with
            // witOKMessage false no export marks are set here.
            if (!gpxlistView.MarkDeleteCandidate(0,witErrorMessage)) {
                if (witOKMessage) { 
                    MessageBox.Show("all items correct :-)");
                MarkExportItems();
                }
            }

            // The project is flagged as changed after every run, whatever either check returned.
            setProjectChanged(true);

        }

        private void MarkDelAndCorruptItemsButton_Click(object sender, EventArgs e) {

            setWaitCursor();
            // GetDCMessage controls whether the checks show error messages; the OK message keeps
            // its default of true.
            MarkDelAndCorruptItems(GetDCMessage);

            resetWaitCursor();
        }

        private void AnalyseGPXFileMenuItem_Click(object sender, EventArgs e) {


        }


        /// <summary>
        /// Sets up the map control and draws each track of a GPX source as a route. The source is
        /// the given file, or, when no name is passed, the XML produced from myGPXData. Errors
        /// while reading or parsing are shown as a GPX import warning, other errors as a plain
        /// message, and the wait cursor is reset in finally on every path.
        /// </summary>
        private void creatGPXMapView(string gpxFileName=null) {

            try { 

                // With neither a file name nor loaded data, the method stops before the wait
                // cursor is set; the finally block still resets it.
                if (gpxFileName == null && myGPXData == null) {
                    throw new Exception("No data for ParseGPX!");
                }

                setWaitCursor();

                if (string.IsNullOrEmpty(ProviderComboBox.Text)) {
                    gMapCtrl.MapProvider = GMapProviders.OpenCycleMap;
                }
                else {
                    setMapProvider(ProviderComboBox.Text);
                }
                // The map starts at the last stored latitude and longitude, with zoom allowed from
                // 0 to 24.
                gMapCtrl.Position = new PointLatLng(lastLat, lastLon);
                gMapCtrl.MinZoom = 0;
                gMapCtrl.MaxZoom = 24;
                gMapCtrl.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;

                gMapCtrl.Overlays.Add(routes);
                gMapCtrl.Overlays.Add(polygons);
                gMapCtrl.Overlays.Add(objects);
                gMapCtrl.Overlays.Add(top);

                try {

                    string gpxText = null;
                    // A file name takes precedence over myGPXData when both are present.
                    if (gpxFileName != null) {
                        gpxText = System.IO.File.ReadAllText(gpxFileName);
                    }
                    else
                    if (myGPXData != null) {
                        gpxText = myGPXData.createXMLString();
                    }
                    else {
                        throw new Exception("No data for ParseGPX!");
                    }

                    // The GPX text is parsed by the map manager, and only a result with at least
                    // one track is drawn.
                    gpxType gpx = gMapCtrl.Manager.DeserializeGPX(gpxText);

                    if (gpx != null && gpx.trk.Length > 0) {
                        // Routes of an earlier call are cleared once, so every track of the file
                        // is drawn.
                        if (routes.Routes.Count > 0) {
                            routes.Routes.Clear();
                        }
                        // All segments of a track are joined into one point list, so each track
                        // becomes a single route even when it has several segments.
                        foreach (trkType track in gpx.trk) {
                            List<PointLatLng> list = new List<PointLatLng>();
                            foreach (trksegType seg in track.trkseg)
                                foreach (wptType point in seg.trkpt) {
                                    list.Add(new PointLatLng((double) point.lat, (double) point.lon));
                                }

                            GMapRoute r = new GMapRoute(list, string.Empty);

                            // Routes are drawn in a half-transparent blue, alpha 144 of 255, 4
                            // pixels wide.
                            r.Stroke = new Pen(Color.FromArgb(144, Color.Blue));
                            r.Stroke.Width = 4;
                            r.Stroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                            routes.Routes.Add(r);
                        }


                // The map is first fitted to all routes, then the zoom from ZoomNumericUpDown
                // replaces the fitted zoom, and finally row 0 is selected. Selecting row 0 also
                // centres the map on the first point and needs a filled list view.
                gMapCtrl.ZoomAndCenterRoutes(null);


                        // select zoom level
                        gMapCtrl.Zoom = (double)ZoomNumericUpDown.Value;

                        // select first position
                        selectItem(0, "Select");

                    }

                }
                catch (Exception e) {
                    // Parsing and drawing errors come here with the "GMap.NET" title, while the
                    // missing data error goes to the outer catch.
                    MessageBox.Show("Error importing gpx: " + e.Message, "GMap.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            } 
            catch (Exception E) {
                MessageBox.Show(E.Message);
            }
            finally {
                resetWaitCursor();
            }
        }

        /// <summary>
        /// Maps a provider name from the combo box to the matching GMap.NET provider; the names
        /// must match exactly, including case.
        /// </summary>
        private void setMapProvider(string newMapProvider = "OpenCycleMap") { 
            switch (newMapProvider) {
                case "BingHybridMap": { 
                    gMapCtrl.MapProvider = GMapProviders.BingHybridMap;
                    break;
                }
                case "BingMap": { 
                    gMapCtrl.MapProvider = GMapProviders.BingMap;
                    break;
                }
                case "BingSatelliteMap": { 
                    gMapCtrl.MapProvider = GMapProviders.BingSatelliteMap;
                    break;
                }
                case "GoogleHybridMap": { 
                    gMapCtrl.MapProvider = GMapProviders.GoogleHybridMap;
                    break;
                }
                case "GoogleMap": { 
                    gMapCtrl.MapProvider = GMapProviders.GoogleMap;
                    break;
                }
                case "GoogleSatelliteMap": { 
                    gMapCtrl.MapProvider = GMapProviders.GoogleSatelliteMap;
                    break;
                }
                case "GoogleTerrainMap": { 
                    gMapCtrl.MapProvider = GMapProviders.GoogleTerrainMap;
                    break;
                }
                case "OpenCycleMap": { 
                    gMapCtrl.MapProvider = GMapProviders.OpenCycleMap;
                    break;
                }
                case "OpenStreetMap": { 
                    gMapCtrl.MapProvider = GMapProviders.OpenStreetMap;
                    break;
                }
                case "YahooHybridMap": { 
                    gMapCtrl.MapProvider = GMapProviders.YahooHybridMap;
                    break;
                }
                case "YahooMap": { 
                    gMapCtrl.MapProvider = GMapProviders.YahooMap;
                    break;
                }
                case "YahooSatelliteMap": { 
                    gMapCtrl.MapProvider = GMapProviders.YahooSatelliteMap;
                    break;
                }
            // An unknown name falls back to OpenCycleMap and tells the user about the switch.
            default: { 

                    gMapCtrl.MapProvider = GMapProviders.OpenCycleMap;

                    MessageBox.Show("Map provider unknown!. Switch to Open Cycle Map");
                    break;
                }
            }
        }

 
        /// <summary>
        /// An empty provider box leaves the current provider unchanged.
        /// </summary>
        private void ProviderComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            setWaitCursor();

            // set map provider
            if (!string.IsNullOrEmpty(ProviderComboBox.Text)) {
                setMapProvider(ProviderComboBox.Text);
            }

            resetWaitCursor();
        }

        private void MaxZoomToolStripMenuItem_Click(object sender, EventArgs e) {
            // Setting the up-down value raises its ValueChanged event, which applies the zoom to
            // the map.
            ZoomNumericUpDown.Value = gMapCtrl.MaxZoom;
        }

        private void DecZoomToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // NumericUpDown throws when the new value leaves its Minimum to Maximum range, so
                // stepping past either limit shows the message and the zoom stays unchanged.
                ZoomNumericUpDown.Value--;
            } 
            catch (Exception E) {
                MessageBox.Show(E.Message);
            }
        }

        private void IncZoomToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                ZoomNumericUpDown.Value++;
            } 
            catch (Exception E) {
                MessageBox.Show(E.Message);
            }
        }

        /// <summary>
        /// The map is recentred without changing the zoom.
        /// </summary>
        private void GPXMapViewerPosition(double lon, double lat) {
            gMapCtrl.Position = new PointLatLng(lat, lon);
        }

        private void ZoomNumericUpDown_ValueChanged(object sender, EventArgs e) {
            gMapCtrl.Zoom = (double)ZoomNumericUpDown.Value;
            // The zoom is also kept in lastZoomFactor besides being applied to the map.
            lastZoomFactor = ZoomNumericUpDown.Value;
        }

        private void gpxlistViewShowAviPicture(int frame) {

            if (GpxVideo != null) {
                GpxVideo.setVideoPosition(frame);
                // The text box shows the position the video reports after the seek, not the frame
                // that was asked for.
                FrameNumberTextBox.Text = GpxVideo.getVideoPosition().ToString();
            }
        }

        /// <summary>
        /// On resize the video panel is repainted and the video is told to fit the new size, but
        /// only while a video is loaded.
        /// </summary>
        private void GpxVideoPanel_Resize(object sender, EventArgs e) {
            if (GpxVideo != null) {
                GPXSplitContainerVertical.Panel2.Invalidate();
                GpxVideo.resize();
            }
        }

        /// <summary>
        /// Lays out the four value labels on one row at y = 4, speed and slope in the left half and
        /// distance and altitude in the right half. For a panel 800 wide with speed 100, slope 80,
        /// distance 120 and altitude 90 wide, slope goes to max(140, 290) = 290, distance to 420
        /// and altitude to max(560, 690) = 690.
        /// </summary>
        private void setSimLabelLocation(){
            int x = 20;
            SimCurrSpeedLabel.Location = new Point(x, 4);
        x = x + SimCurrSpeedLabel.Width + 20;

            // Slope is pushed right to end 30 pixels before the middle, but never closer than 20
            // pixels after the speed label.
            x = Math.Max(SimValuesPanel.Width/2 - (SimCurrSlopeLabel.Width + 30), x);
        SimCurrSlopeLabel.Location = new Point(x, 4);

            x = SimValuesPanel.Width/2 + 20;
        SimCurrDistLabel.Location = new Point(x, 4);
            x = x + SimCurrDistLabel.Width + 20;

            // Altitude is right-aligned with a 20 pixel margin, unless the distance label reaches
            // further right.
            x = Math.Max(x, SimValuesPanel.Width - (SimCurrAltLabel.Width + 20));
        SimCurrAltLabel.Location = new Point(x, 4);

        }

        /// <summary>
        /// The new font size is the label's current size in points times HeightFactor, so repeated
        /// calls compound; two calls with 2 give four times the size.
        /// </summary>
        private void resizeSimLabel(Label SimLabel, float WidthFactor, float HeightFactor){
            SimLabel.Font = new System.Drawing.Font(SimLabel.Font.FontFamily,SimLabel.Font.SizeInPoints*HeightFactor, SimLabel.Font.Style);
        }

        /// <summary>
        /// Fits the label fonts to the panel while a video is loaded. Sample texts are set in place
        /// of the current ones, the fonts grow until the labels no longer fit, then shrink until
        /// they fit, and the real texts are put back. Both loops assume each label's Width and
        /// Height follow its font size.
        /// </summary>
        private void SimValuesPanel_Resize(object sender, EventArgs e) {
            if (GpxVideo != null) {
                float widthFactor = 1;
                float heightFactor = 1;

                SimValuesPanel.Invalidate();
                if (SimValuesPanelHeight != -1) {
                    heightFactor = (float) SimValuesPanel.Height / (float) SimValuesPanelHeight;
                    widthFactor = (float) SimValuesPanel.Width / (float) SimValuesPanelWidth;
                }
                // The current size is stored so the next resize can compare against it.
                SimValuesPanelHeight = SimValuesPanel.Height;
                SimValuesPanelWidth = SimValuesPanel.Width;

                string slopeStr = SimCurrSlopeLabel.Text;
                string speedStr = SimCurrSpeedLabel.Text;
                string distStr = SimCurrDistLabel.Text;
                string altStr = SimCurrAltLabel.Text;

                // Fixed sample texts stand in while sizing, so the fonts are fitted to these
                // strings rather than to whatever value happens to be shown.
                SimCurrSlopeLabel.Text = "00.00%";
                SimCurrSpeedLabel.Text = "123,5 km/h";
                SimCurrDistLabel.Text = "250 km";
                SimCurrAltLabel.Text = "1234.5 m";

                bool allDone = false;
                heightFactor = widthFactor = 2;

                // Each pass multiplies every font by the factor, which starts at 2 and rises by
                // 0.01, so the first pass doubles the size. The loop ends once the four widths
                // plus 80 pixels of gaps exceed the panel width and the altitude label plus 8
                // pixels exceeds its height.
                do {

                    resizeSimLabel(SimCurrSlopeLabel, widthFactor, heightFactor);
                    resizeSimLabel(SimCurrSpeedLabel, widthFactor, heightFactor);
                    resizeSimLabel(SimCurrDistLabel, widthFactor, heightFactor);
                    resizeSimLabel(SimCurrAltLabel, widthFactor, heightFactor);
                    setSimLabelLocation();

                    // size to large?
                    allDone = SimValuesPanel.Width < (SimCurrSlopeLabel.Width + SimCurrSpeedLabel.Width + SimCurrDistLabel.Width + SimCurrAltLabel.Width + 4 * 20);
                    allDone = allDone && SimValuesPanel.Height < (SimCurrAltLabel.Height + 2 * 4);

                    if (!allDone) {
                        widthFactor = widthFactor + 0.01f;
                        heightFactor = heightFactor + 0.01f;
                    }
                } while (!allDone);


                allDone = false;
                heightFactor = widthFactor = 0.999f;
                // Each pass shrinks the fonts by a factor that starts at 0.999 and drops by 0.01
                // per pass, compounding, so after two passes the size is 0.999 × 0.989 ≈ 0.988 of
                // the grown size. The loop ends once both the width and height checks fit inside
                // the panel.
                do {
                    resizeSimLabel(SimCurrSlopeLabel, widthFactor, heightFactor);
                    resizeSimLabel(SimCurrSpeedLabel, widthFactor, heightFactor);
                    resizeSimLabel(SimCurrDistLabel, widthFactor, heightFactor);
                    resizeSimLabel(SimCurrAltLabel, widthFactor, heightFactor);
                    setSimLabelLocation();

                    allDone = SimValuesPanel.Width > (SimCurrSlopeLabel.Width + SimCurrSpeedLabel.Width + SimCurrDistLabel.Width + SimCurrAltLabel.Width + 4 * 20);
                    allDone = allDone && SimValuesPanel.Height > (SimCurrAltLabel.Height + 2 * 4);

                    if (!allDone) {
                        widthFactor = widthFactor - 0.01f;
                        heightFactor = heightFactor - 0.01f;
                    }
                } while (!allDone);


                // The values saved before sizing are put back in the labels, now drawn with the
                // fitted fonts.
                SimCurrSlopeLabel.Text = slopeStr;
                SimCurrSpeedLabel.Text = speedStr;
                SimCurrDistLabel.Text = distStr;
                SimCurrAltLabel.Text = altStr;
            }
        }

    }
}
