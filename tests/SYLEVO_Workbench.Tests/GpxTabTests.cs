/*
 * Drives the workbench form through its own menus, buttons and list menu, then checks its private
 * controls. F reads a private field of the form by name through reflection. Menu, Button and
 * ListMenu click inside Answered, which hands each window that opens to the next answer and
 * returns the windows' texts. Open writes a GPX file and opens it through the menu, dropping the
 * file dialog's text. The rule tests instead use Load, which fills a GPX_ListView without the
 * form. The constructor gives every test a fresh temp folder and shown form, and Dispose removes
 * both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32;
using Xunit;
using Workbench = global::SYLEVO_Workbench.SYLEVO_Workbench;
using Col = global::SYLEVO_Workbench.GPX_ListView.Column;

namespace SYLEVO_Workbench.Tests
{
    /// <summary>
    /// The GPX tab: each job run from its menu item, button or list menu on the form Main builds,
    /// with the file dialogs and message boxes answered; then the rules the jobs rest on.
    /// </summary>
    public class GpxTabTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and form.
        /// </summary>
        private readonly string dir = GpxFiles.TempDir();
        private readonly Workbench form = new Workbench();

        public GpxTabTests()
        {
            // Mono's file dialogs open on the desktop folder and complain in a box when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // Showing the form and pumping the message queue lets its load and layout work finish
            // before a test clicks anything.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
            // The recursive delete also removes every file the test wrote.
            Directory.Delete(dir, true);
        }

        // ---- the jobs ----

        [Fact]
        public void OpenGpx_ListsPointsMarksCorruptRowsAndDrawsChartAndMap()
        {
            List<GpxFiles.Point> ride = GpxFiles.Ride();
            // 0.0036° of latitude is about 400 m, over 3 s about 133 m/s, so both the step into
            // point 20 (kept on row 19, since a step's values sit on the row it starts from) and
            // the step out of it pass 100 m/s.
            ride[20].Lat += 0.0036;                                   // a GPS outlier 400 m north
            List<string> boxes = Open(ride);

            // Open has already dropped the file dialog's text, so this is the only message box:
            // the file is read despite the outlier.
            Assert.Equal(new[] { "Corrupt items!: Check your gpx-Data. Corrupt items detected!" }, boxes);
            // The outlier rows are only marked, not removed.
            Assert.Equal(30, List.Items.Count);
            Assert.Equal("19:C 20:C", Types());                       // > 100 m/s into and out of it
            Assert.Equal("75.00000", Cell(1, Col.Frame));            // 3 s at 25 fps
            Chart chart = F<Chart>("GpxChart");
            // The chart gets one point per row and the map one route for the track.
            Assert.Equal(30, chart.Series[0].Points.Count);
            Assert.Equal("Speed(m/s)", chart.ChartAreas["ChartArea1"].AxisY.Title);
            Assert.Single(F<GMap.NET.WindowsForms.GMapOverlay>("routes").Routes);

            // Setting the combo box redraws the chart at once; point 1's altitude is 400 + 0.4
            // from the ride's first climbing step.
            F<ComboBox>("GpxViewTypeComboBox").SelectedItem = "Altitude";
            Assert.Equal("Altitude (m)", chart.ChartAreas["ChartArea1"].AxisY.Title);
            Assert.Equal(400.4, chart.Series[0].Points[1].YValues[0], 6);
        }

        [Fact]
        public void OpenGpx_WithTimeGoingBackwards_IsRejected()
        {
            List<GpxFiles.Point> ride = GpxFiles.Ride();
            // Point 10 at 25 s comes before point 9 at 27 s, so time runs backwards between them.
            ride[10].Seconds = 25;                                    // before point 9 (27 s)
            List<string> boxes = Open(ride);

            // Two boxes follow: first the time error, then the failure to read the file.
            Assert.Contains("Time information corrupt", boxes[0]);
            Assert.Contains("Cannot read a gpx-File", boxes[1]);
            // The whole file is refused: no data object is kept and the list stays empty.
            Assert.Null(F<GPX_Data>("myGPXData"));
            Assert.Empty(List.Items);
        }

        [Fact]
        public void OpenGpx_MissingFileIsRejectedByEitherConstructor()
        {
            string missing = Path.Combine(dir, "missing.gpx");
            // Both constructors must show one error box, answered OK, and then throw; the box text
            // is checked for each of them.
            foreach (Func<GPX_Data> read in new Func<GPX_Data>[] { () => new GPX_Data(missing, 25), () => new GPX_Data(missing) })
            {
                List<string> boxes = Answered(() => Assert.Throws<FileNotFoundException>(() => read()), new[] { Ok });
                Assert.Contains("GPX-Error!", boxes.Single());
            }
        }

        [Fact]
        public void NewSaveAndSaveAs_WriteFilesThatReadBackWithTheSamePoints()
        {
            Open(GpxFiles.Ride());
            string copy = Path.Combine(dir, "copy.gpx");
            // Save As writes to the name typed into the file dialog.
            Menu("SaveAsGPXFileMenuItem", FileAnswer(copy));
            // Reading the copy back at 25 fps must give the same 30 points with latitude, altitude
            // and total time equal to the cells of the list.
            GPX_Data back = new GPX_Data(copy, 25);
            Assert.Equal(30, back.Count);
            for (int i = 0; i < 30; i++)
            {
                Assert.Equal(double.Parse(Cell(i, Col.Lat)), back[i].lat, 6);
                Assert.Equal(double.Parse(Cell(i, Col.Ele)), back[i].ele, 6);
                Assert.Equal(Cell(i, Col.TimeSpanTotal), SYLEVO_WB_Tools.ConvertTimeSpan2String(back[i].timespan));
            }

            // The copy is opened again so that plain Save writes onto a file that exists.
            Menu("OpenGPXFileMenuItem", FileAnswer(copy), Ok);
            // Save onto an existing file asks first; Yes overwrites it and leaves the old file
            // beside it with a .bak ending.
            Assert.Contains("File exist!: Overwrite existing file!", Menu("SaveGPXFileMenuItem", Click("Yes")));
            Assert.True(File.Exists(copy + ".bak"));
            Assert.Equal(30, new GPX_Data(copy, 25).Count);

            // New empties the list and the map route and disables Save, as there is nothing to
            // save.
            Menu("NewGPXMenuItem");
            Assert.Empty(List.Items);
            Assert.Empty(F<GMap.NET.WindowsForms.GMapOverlay>("routes").Routes);
            Assert.False(F<MenuItem>("SaveGPXFileMenuItem").Enabled);
        }

        [Fact]
        public void ImportHrm_MergesTheChosenColumns_AndSaveAsGpxHrmWritesThem()
        {
            // 28 points, 27 steps of 3 s, make 81 s, while the HRM file holds 30 samples of 3 s,
            // 90 s.
            Open(GpxFiles.Ride(28));
            string hrm = GpxFiles.Write(dir, "ride.hrm", GpxFiles.Hrm());
            bool power = true;
            // The checks run inside the answer, while the import dialog is still open; its result
            // is asserted after the click returns.
            Menu("ImportHRMFileMenuItem", FileAnswer(hrm), f =>
            {
                power = Modal.Find<CheckBox>(f, c => c.Text == "Power").Enabled;  // no power column
                Modal.Find<CheckBox>(f, c => c.Text == "Time and speed").Checked = true;
                Modal.Find<CheckBox>(f, c => c.Text == "Altitude").Checked = true;
                Modal.Find<CheckBox>(f, c => c.Text == "Heart rate").Checked = true;
                Modal.ClickButton(f, "OK");
            }, Ok);

            Assert.False(power);
            Assert.Equal(410.0, double.Parse(Cell(0, Col.Ele)), 6);   // the HRM altitudes, by distance
            Assert.InRange(double.Parse(Cell(15, Col.Ele)), 422.0, 429.0);
            // The HRM times, by distance, rise to the end of the last sample's step (30 x 3 s).
            string[] times = Enumerable.Range(0, 28).Select(i => Cell(i, Col.TimeSpanTotal)).ToArray();
            // The last row's time is the end of the last sample's step, 30 x 3 s = 90 s.
            Assert.InRange(TimeSpan.Parse(times[27]).TotalSeconds, 89.99, 90.0);
            // The times are fixed-width strings, so an ordinal compare shows whether each row
            // comes strictly after the one before.
            Assert.All(Enumerable.Range(1, 27), i => Assert.True(string.CompareOrdinal(times[i], times[i - 1]) > 0, times[i - 1] + " / " + times[i]));

            string both = Path.Combine(dir, "both.gpx");
            Menu("SaveAsGPX_HRMFileMenuItem", FileAnswer(both));
            string text = File.ReadAllText(both);
            // 120 is the first sample's heart rate, 120 + 0.
            Assert.Contains("<gpxtpx:hr>120</gpxtpx:hr>", text);
            // Cadence was not chosen in the dialog, so none is written.
            Assert.DoesNotContain("<gpxtpx:cad>", text);
            Assert.Equal(28, new GPX_Data(both, 25).Count);
        }

        [Fact]
        public void ImportHrm_HeaderOfTheSamplesAcrossAReadBlockReadsTheSameSamples()
        {
            string text = GpxFiles.Hrm();
            string plain = GpxFiles.Write(dir, "plain.hrm", text);
            // Lengthening the note by 4090 minus the header's old offset moves "[HRData]" to bytes
            // 4090 to 4097; the file is all ASCII, so characters and bytes count alike.
            string note = "ride" + new string('.', 4090 - text.IndexOf("[HRData]"));   // "[HRData]" from byte 4090 on
            string padded = GpxFiles.Write(dir, "padded.hrm", text.Replace("\r\nride\r\n", "\r\n" + note + "\r\n"));

            // Both files hold the same samples, so the total distance read from each must agree.
            Assert.Equal(new HRMData(plain).getTotalDistance(), new HRMData(padded).getTotalDistance(), 6);
        }

        [Fact]
        public void ImportHrm_StartTimeWithoutTenthsGivesTheRecordTime()
        {
            // The start time is written without tenths of a second and must still parse.
            HRMData hrm = new HRMData(GpxFiles.Write(dir, "ride.hrm", GpxFiles.Hrm().Replace("StartTime=10:00:00.0", "StartTime=10:00:00")));
            Assert.Equal(new DateTime(2020, 6, 1, 10, 0, 0), hrm.getRecordTime());
            Assert.Equal(new TimeSpan(10, 0, 0), hrm.getStartTime());
        }

        [Fact]
        public void SaveAsGpxHrm_WritesDecimalPointsInAnyCulture()
        {
            GPX_Data track = new GPX_Data(GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(28))), 25);
            HRMData hrm = new HRMData(GpxFiles.Write(dir, "ride.hrm", GpxFiles.Hrm()));
            hrm.ImportHR = hrm.ImportDateFromHRM = true;
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German culture writes a decimal comma, so the check shows the output uses a point in
            // any culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // 15.5 km/h is the first sample's speed column, 155.
                Assert.Contains("<gpxtpx:speed>15.5</gpxtpx:speed>", track.createXMLString(hrm));
            }
            finally
            {
                // The thread's culture is set back even when the assertion fails, so later code on
                // this thread keeps the culture it had.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void HrmSampleForATime_IsTheOneStartedLast()
        {
            HRMData hrm = new HRMData(GpxFiles.Write(dir, "ride.hrm", GpxFiles.Hrm(30, 5)));
            // The sample taken is the one started last at or before the time: 60 s / 5 s = 12,
            // heart rate 120 + 12 = 132.
            HRMData.ExtendedHRData sample = hrm.getHRMData4Time(GpxFiles.Start.AddMinutes(1));
            Assert.Equal(new TimeSpan(10, 1, 0), sample.currTime);          // sample 12: 12 x 5 s
            Assert.Equal(132, sample.HR);
        }

        [Fact]
        public void Video_FrameRateAttachAviStepAndPlay()
        {
            Open(GpxFiles.Ride());
            TextBox rate = F<TextBox>("FrameRateGPXTextBox");
            // A rate that is not a number throws out of the lost-focus handler.
            rate.Text = "abc";
            Assert.ThrowsAny<Exception>(() => Raise(rate, "OnLostFocus"));   // Main shows it; the rate typed next counts
            rate.Text = "50";
            Raise(rate, "OnLostFocus");
            // 3 s at 50 fps is frame 150.
            Assert.Equal("150.00000", Cell(1, Col.Frame));

            string avi = Path.Combine(dir, "ride.avi");
            // 2250 frames at 25 fps make 90 s of video.
            File.WriteAllBytes(avi, GpxFiles.Avi(2250));
            Button("SearchAviFile4GPX", FileAnswer(avi));
            Assert.Equal("2250", F<TextBox>("LastGpxFrameNumberTextBox").Text);
            // Attaching the video replaces the typed 50 with the video's own rate.
            Assert.Equal("25", rate.Text);
            Assert.Equal("75.00000", Cell(1, Col.Frame));            // back at the video's 25 fps

            Button("Inc100FramesGpxButton");
            // 100 frames at 25 fps is 4 s, inside the step from point 1 (3 s) to point 2 (6 s), so
            // row 1 is selected.
            Assert.Equal("100", F<TextBox>("FrameNumberTextBox").Text);
            Assert.Equal(1, F<ListViewItem>("SelectGpxItem").Index);
            F<TextBox>("FrameNumberTextBox").Text = "1500";
            // Frame 1500 at 25 fps is 60 s, the time of point 20 (20 x 3 s).
            Button("GoToFrameButton");
            Assert.Equal(20, F<ListViewItem>("SelectGpxItem").Index);
            // The label shows the distance from the start to row 20 in km with two decimals.
            Assert.Equal((List.getDistanceFromStartToItem(20) / 1000).ToString("##0.00") + " km", F<Label>("SimCurrDistLabel").Text);

            Button("PlayButton");
            Assert.Equal("Stop", F<Button>("PlayButton").Text);
            // 1.5 s of playing at 25 fps moves about 37 frames from 1500 to about 1537; the range
            // allows for timing on a busy machine.
            Wait(1500);
            Button("PlayButton");
            Assert.Equal("Play", F<Button>("PlayButton").Text);
            Assert.InRange(int.Parse(F<TextBox>("FrameNumberTextBox").Text), 1510, 1570);
            Assert.True(F<ListViewItem>("SelectGpxItem").Index >= 20);
        }

        [Fact]
        public void Video_AttachAviWhileACourseWithoutVideoIsLoaded_FramesFollowTheVideo()
        {
            Open(GpxFiles.Ride());
            // With no answers given, each window this import opens is answered OK.
            Menu("ImportGPXFileMenuItem");                            // the course, no video yet
            string avi = Path.Combine(dir, "ride.avi");
            // 4500 frames at 50 fps.
            File.WriteAllBytes(avi, GpxFiles.Avi(4500, 50));
            Assert.Single(Button("SearchAviFile4GPX", FileAnswer(avi), Ok));   // the file dialog only
            Assert.Equal("150.00000", Cell(1, Col.Frame));           // 3 s at 50 fps
            Assert.Equal(avi, F<TextBox>("AviFileName4GPXTextBox").Text);
        }

        [Fact]
        public void ListMenu_KeyAndSynchronizeWithTheVideo()
        {
            Open(GpxFiles.Ride());
            string avi = Path.Combine(dir, "ride.avi");
            File.WriteAllBytes(avi, GpxFiles.Avi(2250));
            Button("SearchAviFile4GPX", FileAnswer(avi));
            // Rows 0 and 29 become keys before the row between them is synchronized.
            Select(0);
            ListMenu("set2KeyToolStripMenuItem");
            Select(29);
            ListMenu("set2KeyToolStripMenuItem");
            Select(10);
            ListMenu("SynchronizeToolStripMenuItem", Ok);
            // Row 10 is at 30 s, frame 750 at 25 fps.
            Assert.Equal("750", F<TextBox>("FrameNumberTextBox").Text);

            Button("Inc100FramesGpxButton");
            // Synchronizing row 10 to frame 850 makes it a key and sets its time to 850 / 25 = 34
            // s.
            Assert.Contains(Button("SynchroButton", Ok), t => t.Contains("Video synchronized"));
            Assert.Equal("850.00000", Cell(10, Col.Frame));
            Assert.Equal("0 10 29", string.Join(" ", List.Items.Cast<ListViewItem>().Where(i => List.isKeyItem(i)).Select(i => i.Index)));
            Assert.Equal("00:00:34.000", Cell(10, Col.TimeSpanTotal));
            // Row 29 was at 87 s, 87 x 25 = 2175, and stays there.
            Assert.Equal("2175.00000", Cell(29, Col.Frame));          // the next key keeps its frame
        }

        [Fact]
        public void ListMenu_EnableToolStripSwitchesTheItemOfThatText()
        {
            // enableToolStrip is private, so it is called through reflection with the menu items,
            // the item text and the state to set.
            MethodInfo enable = typeof(Workbench).GetMethod("enableToolStrip", BindingFlags.Instance | BindingFlags.NonPublic);
            ToolStripItemCollection items = F<ContextMenuStrip>("GPXListViewContextMenu").Items;
            bool delete = F<ToolStripMenuItem>("deleteToolStripMenuItem").Enabled;
            enable.Invoke(form, new object[] { items, "Edit...", true });
            Assert.True(F<ToolStripMenuItem>("editToolStripMenuItem").Enabled);
            enable.Invoke(form, new object[] { items, "Edit...", false });
            Assert.False(F<ToolStripMenuItem>("editToolStripMenuItem").Enabled);
            // Only the item with that text changes; Delete keeps the state it had.
            Assert.Equal(delete, F<ToolStripMenuItem>("deleteToolStripMenuItem").Enabled);
        }

        [Fact]
        public void ListMenu_EditOnePointAndSeveralPoints()
        {
            Open(GpxFiles.Ride());
            Select(3);
            ListMenu("editToolStripMenuItem", f =>
            {
                TextBox altitude = Modal.Find<TextBox>(f, t => t.Name == "AltitudeEaGPTextBox");
                altitude.Text = "410";
                // The dialog takes the typed value on lost focus, so the event is raised before
                // OK.
                Raise(altitude, "OnLostFocus");
                Modal.ClickButton(f, "OK");
            }, Ok);
            Assert.Equal(410.0, double.Parse(Cell(3, Col.Ele)), 6);
            // The slope of row 2 is rise over step in percent: point 3 is now 410 m, point 2 was
            // 400 + 2 x 0.4 = 400.8 m.
            Assert.Equal(100 * (410 - 400.8) / double.Parse(Cell(2, Col.DistStep)), double.Parse(Cell(2, Col.Slope)), 4);

            // Rows 5 to 8 are edited together, setting a slope of 2% on each step.
            Select(5, 8);
            ListMenu("editToolStripMenuItem", f =>
            {
                Modal.Find<TextBox>(f, t => t.Name == "SlopeEmGPTextBox").Text = "2";
                Modal.ClickButton(f, "OK");
            }, Ok);
            Assert.Equal("2.00000", Cell(7, Col.Slope));
            // A 2% slope on row 7 puts row 8 at row 7's altitude plus 0.02 times the step
            // distance.
            Assert.Equal(double.Parse(Cell(7, Col.Ele)) + 0.02 * double.Parse(Cell(7, Col.DistStep)), double.Parse(Cell(8, Col.Ele)), 6);
        }

        [Fact]
        public void EditOnePoint_ABoxLeftEmptyOrNoNumberKeepsItsValue()
        {
            GPX_ListView list = Load(GpxFiles.Ride(5));
            // The dialog is built directly on a list read without the form, so its values can be
            // read back.
            using (EditGPXpoint dialog = new EditGPXpoint(list, list.Items[3]))
            {
                TextBox altitude = Modal.Find<TextBox>(dialog, t => t.Name == "AltitudeEaGPTextBox");
                altitude.Text = "";
                Raise(altitude, "OnLostFocus");
                // An empty box keeps the point's altitude.
                Assert.Equal(double.Parse(list.getItemValue(3, Col.Ele)), dialog.Altitude, 6);
                TextBox speed = Modal.Find<TextBox>(dialog, t => t.Name == "SpeedlEaGPTextBox");
                speed.Text = "fast";
                Raise(speed, "OnLostFocus");
                // A speed that is not a number keeps the point's speed too.
                Assert.Equal(double.Parse(list.getItemValue(3, Col.Speed)), dialog.Speed, 6);
            }
        }

        [Fact]
        public void EditAllItems_SetsTheSpeedAndRetimesTheTrack()
        {
            Open(GpxFiles.Ride());
            bool slope = true;
            Button("EditAllItems", f =>
            {
                slope = Modal.Find<TextBox>(f, t => t.Name == "SlopeEmGPTextBox").Enabled;   // the chart shows speed
                Modal.Find<TextBox>(f, t => t.Name == "SpeedEmGPTextBox").Text = "5";
                Modal.ClickButton(f, "OK");
            }, Ok);
            Assert.False(slope);
            // Every row gets 5 m/s.
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.Equal(5.0, double.Parse(List.getItemValue(i, Col.Speed)), 3));
            // At 5 m/s the track lasts its total distance / 5 seconds, and the last frame is that
            // time x 25 fps.
            double seconds = List.getTotalDistance() / 5;
            Assert.Equal(seconds, List.getTotalTime().TotalSeconds, 1);
            Assert.Equal(seconds * 25, double.Parse(Cell(29, Col.Frame)), 0);
        }

        [Fact]
        public void ListMenu_InsertOneAndMore_TimeShiftAndDelete()
        {
            Open(GpxFiles.Ride());
            // Selecting rows 2 and 3 inserts one point halfway between them.
            Select(2, 3);
            ListMenu("singleItemToolStripMenuItem");
            Assert.Equal(31, List.Items.Count);
            // The new row sits at (6 s + 9 s) / 2 = 7.5 s, at the mean of its neighbours'
            // latitudes.
            Assert.Equal("00:00:07.500", Cell(3, Col.TimeSpanTotal));
            Assert.Equal((double.Parse(Cell(2, Col.Lat)) + double.Parse(Cell(4, Col.Lat))) / 2, double.Parse(Cell(3, Col.Lat)), 7);

            // After the insert, rows 10 to 12 are points 9 to 11, two 3 s steps.
            Select(10, 12);
            ListMenu("moreItemsToolStripMenuItem", f => Modal.ClickButton(f, "OK"), Ok);   // max. 1 s
            Assert.Equal(31 + 6, List.Items.Count);                   // two 3 s steps into 4 x 0.75 s
            Assert.Equal("00:00:00.750", Cell(10, Col.TimeSpanStep));

            Select(20);
            // Rows 11 to 13 and 15 to 17 are the inserted points, so row 20 is point 13 at 39 s
            // and row 21 is point 14 at 42 s.
            ListMenu("timeShiftToolStripMenuItem", f =>
            {
                Modal.Find<TextBox>(f, t => t.Name == "TimeStepTSTextBox").Text = "00:00:05.000";
                Modal.ClickButton(f, "OK");
            });
            Assert.Equal("00:00:05.000", Cell(20, Col.TimeSpanStep));
            Assert.Equal("00:00:44.000", Cell(21, Col.TimeSpanTotal)); // 42 s + 2 s
            // 44 s at 25 fps is frame 1100.
            Assert.Equal("1100.00000", Cell(21, Col.Frame));

            Select(30);
            // Yes confirms the delete, No answers the second question, and OK closes the last box.
            List<string> boxes = ListMenu("deleteToolStripMenuItem", Click("Yes"), Click("No"), Ok);
            Assert.Equal("Warning: Delete selected items?", boxes[0]);
            Assert.Equal(36, List.Items.Count);
            // With No, the deleted row's 3 s joins row 29's step, 3 s + 3 s; the outlier test
            // below answers Yes and the track loses those 3 s.
            Assert.Equal("00:00:06.000", Cell(29, Col.TimeSpanStep));  // the time stays in the track
        }

        [Fact]
        public void ListMenu_DeleteOutlier_BridgesTheDistanceOnThePrecedingRow()
        {
            List<GpxFiles.Point> ride = GpxFiles.Ride();
            ride[20].Lat += 0.0036;
            Open(ride);
            Select(20);
            // Yes to both questions deletes the row and takes its 3 s out of the track.
            ListMenu("deleteToolStripMenuItem", Click("Yes"), Click("Yes"), Ok);
            Assert.Equal(29, List.Items.Count);
            // Without the outlier, no step is fast enough to be marked.
            Assert.DoesNotContain("C", Types());
            Assert.InRange(double.Parse(Cell(19, Col.DistStep)), 26, 28); // two steps of about 13.5 m
            // About 29 steps of 13.2 m each remain in the distance, one of them now on row 19.
            Assert.InRange(List.getTotalDistance(), 375, 395);
            // Row 20 was point 21 at 63 s; without the 3 s it is at 60 s.
            Assert.Equal("00:01:00.000", Cell(20, Col.TimeSpanTotal)); // 3 s taken out of the track
        }

        [Fact]
        public void ListMenu_ZoomSelectionAndExportStatistics()
        {
            Open(GpxFiles.Ride());
            NumericUpDown zoom = F<NumericUpDown>("ZoomNumericUpDown");
            Select(5);
            // Zooming in on the selected row changes both the number box and the map control.
            ListMenu("IncZoomToolStripMenuItem");
            Assert.Equal(15, (int)zoom.Value);
            Assert.Equal(15, F<GMap.NET.WindowsForms.GMapControl>("gMapCtrl").Zoom);
            ListMenu("MaxZoomToolStripMenuItem");
            // Zooming in past the maximum shows one box naming the zoom limits.
            Assert.Contains("Minimum and Maximum", ListMenu("IncZoomToolStripMenuItem", Ok).Single());
            ListMenu("DecZoomToolStripMenuItem");
            Assert.Equal(23, (int)zoom.Value);

            Select(2);
            // The start and end menu items select every row from 2 through 9, eight rows.
            ListMenu("StartCancelSelectionToolStripMenuItem");
            Select(9);
            ListMenu("EndSelectionToolStripMenuItem");
            Assert.Equal(Enumerable.Range(2, 8), List.SelectedItems.Cast<ListViewItem>().Select(i => i.Index));

            string stats = Path.Combine(dir, "stats.txt");
            ListMenu("exportDataToolStripMenuItem", FileAnswer(stats));
            string text = File.ReadAllText(stats);
            Assert.Contains("Selected area:", text);
            // In the rising part altitude is 400 + 0.4 per point, so row 9 gives 403.6 m and row 2
            // gives 400.8 m.
            Assert.Contains("Max. from selected area: \t403.6 m", text);   // the last selected row
            Assert.Contains("Min. from selected area: \t400.8 m", text);
            // Row 2's line: number 3, longitude 8 + 2 x 0.00003 and latitude 47 + 2 x 0.000117.
            Assert.Contains("\n3\t08.000060\t47.000234", text);            // the selected rows
        }

        [Fact]
        public void CheckDataAndGoTo_FindCorruptRowsAndDeleteCandidates()
        {
            // Point 13 moves only about 2.4 m in 3 s, 0.8 m/s, so row 12, where that step starts,
            // becomes a delete candidate.
            List<GpxFiles.Point> ride = GpxFiles.Ride(30, 13);
            ride[20].Lat += 0.0036;
            Open(ride);
            // The check shows two boxes, each answered OK.
            Assert.Equal(2, Button("MarkDelAndCorruptItemsButton", Ok).Count);
            Assert.Equal("12:D 19:C 20:C", Types());

            Assert.Equal("Line: 20 -> Speed value is > 100", GoTo("First corrupt item"));
            Assert.Equal("Line: 21 -> Speed value is > 100", GoTo("Next corrupt item"));
            Assert.Equal("Line: 13 -> Speed value is < 1.0", GoTo("First item to delete"));
            Assert.Equal(12, F<ListViewItem>("SelectGpxItem").Index);
            // With no key rows the search fails and the selection stays on row 12.
            Assert.Equal("First key item not found!", GoTo("First key item"));
            Assert.Equal(12, F<ListViewItem>("SelectGpxItem").Index);
        }

        [Fact]
        public void ExportChart_WritesAJpgShowingTheSeries()
        {
            Open(GpxFiles.Ride());
            string jpg = Path.Combine(dir, "chart.jpg");
            Button("ExportGpxChart2jpgButton", FileAnswer(jpg));
            using (Bitmap image = new Bitmap(jpg))
            {
                Assert.Equal(F<Chart>("GpxChart").Size, image.Size);
                int red = 0;
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                    {
                        Color c = image.GetPixel(x, y);
                        // JPEG compression blurs colours, so a pixel counts as red when red leads
                        // green and blue by more than 60.
                        if (c.R > c.G + 60 && c.R > c.B + 60) red++;     // the speed line (red)
                    }
                // A line running across the chart leaves more red pixels than half the image
                // width.
                Assert.True(red > image.Width / 2, "red pixels: " + red);
            }
        }

        [Fact]
        public void Settings_WritesTheRegistryAndRedrawsTheChart()
        {
            try
            {
                Open(GpxFiles.Ride());
                List<string> boxes = Menu("SettingsMenuItem", f =>
                {
                    Modal.Find<ComboBox>(f, c => c.Name == "GpxSpeedComboBox").SelectedItem = "km/h";
                    Modal.Find<ComboBox>(f, c => c.Name == "GpxDistanceComboBox").SelectedItem = "km";
                    // A frame rate that is not a number is refused in a box, and the saved rate
                    // stays 25.
                    Modal.Find<TextBox>(f, c => c.Name == "GpxFrameRateTextBox").Text = "fast";
                    Modal.ClickButton(f, "OK");
                }, Ok);

                Assert.Contains("Frame rate corrupt!", boxes[1]);
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Sylevo-Workbench");
                // The settings are written under the current user's key.
                Assert.Equal("km/h", key.GetValue("GpxSpeed"));
                Assert.Equal("25", key.GetValue("GpxFrameRate"));
                ChartArea area = F<Chart>("GpxChart").ChartAreas["ChartArea1"];
                Assert.Equal("Speed(km/h)", area.AxisY.Title);
                Assert.Equal("Distance (km)", area.AxisX.Title);
                // In km/h the chart shows 3.6 times the m/s value of the cell.
                Assert.Equal(3.6 * double.Parse(Cell(1, Col.Speed)), F<Chart>("GpxChart").Series[0].Points[1].YValues[0], 6);
            }
            finally
            {
                // The key is removed even when an assertion fails; false keeps a missing key from
                // throwing.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Sylevo-Workbench", false);
            }
        }

        // ---- the rules ----

        [Theory]
        [InlineData(5, Col.Speed, "150", "C", "Speed value is > 100")]
        [InlineData(5, Col.DistStep, "12000", "DC", "Distance  value is > 10000")]
        [InlineData(5, Col.Slope, "-120", "DC", "Slope value is < -100")]
        [InlineData(5, Col.Ele, "3600", "C", "Altitude value > 3500")]
        [InlineData(5, Col.TimeSpanStep, "00:00:00.000", "C", "The total time of step is 0s")]
        [InlineData(5, Col.Speed, "0.5", "D", "Speed value is < 1.0")]
        [InlineData(5, Col.DistStep, "3000", "D", "Distance value is > 2500m")]
        [InlineData(5, Col.Slope, "-35", "D", "Slope value is < -30.0%")]
        [InlineData(0, Col.Speed, "150", "", null)]                  // the first row is never marked
        [InlineData(29, Col.Speed, "150", "", null)]                 // nor the last one
        public void Marking_CorruptRowsAndDeleteCandidates(int row, string column, string value, string type, string cause)
        {
            // Each case changes one cell of a plain ride and runs both markers; type lists the
            // flags expected on that row, C from the corrupt check and D from the delete check.
            GPX_ListView list = Load(GpxFiles.Ride());
            list.setItemValue(row, column, value);
            bool corrupt = list.MarkCorruptItems(0, false);
            bool candidate = list.MarkDeleteCandidate(0, false);

            Assert.Equal(type.Contains("C"), corrupt);
            Assert.Equal(type.Contains("D"), candidate);
            Assert.Equal(type, list.getItemValue(row, Col.Type).Trim());
            // The cause comes from whichever check marked the row, the corrupt one first; an
            // unmarked row must give null.
            Assert.Equal(cause, corrupt ? list.GetCorruptCadidateCause(row) : list.GetDeleteCadidateCause(row));
        }

        [Fact]
        public void Reading_DistanceSpeedSlopeAndFrames_AndPointsWithTheSameTimeDropped()
        {
            List<GpxFiles.Point> points = new List<GpxFiles.Point>
            {
                new GpxFiles.Point { Lat = 47.000, Lon = 8, Ele = 400, Seconds = 0 },
                new GpxFiles.Point { Lat = 47.001, Lon = 8, Ele = 410, Seconds = 0 },   // same time: dropped
                new GpxFiles.Point { Lat = 47.001, Lon = 8, Ele = 405, Seconds = 10 },
                new GpxFiles.Point { Lat = 47.002, Lon = 8, Ele = 405, Seconds = 10 },  // dropped too
                new GpxFiles.Point { Lat = 47.002, Lon = 8, Ele = 410, Seconds = 30 },
            };
            GPX_ListView list = Load(points);

            // Points whose time equals the one before are dropped, so 5 points leave 3 rows.
            Assert.Equal(3, list.Items.Count);
            double metres = 6372204 * 0.001 * 3.1416 / 180;           // 0.001° north, R 6372204 m
            // Row 0 runs from 47.000 at 0 s to 47.001 at 10 s, since the point in between is gone.
            Assert.Equal(metres, double.Parse(list.getItemValue(0, Col.DistStep)), 2);
            Assert.Equal(metres / 10, double.Parse(list.getItemValue(0, Col.Speed)), 3);
            // The rise of 405 − 400 = 5 m over about 111.2 m is a slope of about 4.5%.
            Assert.Equal(100 * 5 / metres, double.Parse(list.getItemValue(0, Col.Slope)), 3);
            // Row 1 runs from 47.001 at 10 s to 47.002 at 30 s, 20 s.
            Assert.Equal(metres / 20, double.Parse(list.getItemValue(1, Col.Speed)), 3);
            Assert.Equal(2 * metres, double.Parse(list.getItemValue(2, Col.DistTotal)), 2);
            Assert.Equal("750.00000", list.getItemValue(2, Col.Frame));  // 30 s at 25 fps
        }

        [Fact]
        public void Reading_TimesWithAnOffset()
        {
            // The offset is ignored: the clock time is kept as written, and the milliseconds too.
            Assert.Equal(new DateTime(2020, 6, 1, 10, 0, 3), GPX_Line.getDateTime("2020-06-01T10:00:03+02:00"));
            Assert.Equal(new DateTime(2020, 6, 1, 10, 0, 3, 250), GPX_Line.getDateTime("2020-06-01T10:00:03.250+02:00"));
        }

        [Fact]
        public void TimeShift_MovesTheFollowingTimesAndFrames()
        {
            GPX_ListView list = Load(GpxFiles.Ride());
            // Row 4's step goes from 3 s to 5 s, so every later time moves 2 s on.
            list.timeShift(list.Items[4], new TimeSpan(0, 0, 5));

            // Row 4 itself keeps 4 x 3 s = 12 s; row 5 becomes 15 + 2 = 17 s and row 29 87 + 2 =
            // 89 s.
            Assert.Equal("00:00:12.000", list.getItemValue(4, Col.TimeSpanTotal));
            Assert.Equal("00:00:17.000", list.getItemValue(5, Col.TimeSpanTotal));
            Assert.Equal("00:01:29.000", list.getItemValue(29, Col.TimeSpanTotal));
            // 17 s at 25 fps is frame 425.
            Assert.Equal("425.00000", list.getItemValue(5, Col.Frame));
            Assert.Equal(double.Parse(list.getItemValue(4, Col.DistStep)) / 5, double.Parse(list.getItemValue(4, Col.Speed)), 5);
        }

        [Fact]
        public void SpeedFromTotalTimes_IsZeroForAStepOfNoTime()
        {
            GPX_ListView list = Load(GpxFiles.Ride());
            list.timeShift(list.Items[4], TimeSpan.Zero);

            // A step of no time gives speed 0, not a division by zero.
            Assert.Equal(0, double.Parse(list.getItemValue(4, Col.Speed)));
            // The next row keeps its own 3 s step.
            Assert.Equal(double.Parse(list.getItemValue(5, Col.DistStep)) / 3, double.Parse(list.getItemValue(5, Col.Speed)), 5);
        }

        [Fact]
        public void ValueAtDistance_IsTheRowWhoseStepHoldsIt()
        {
            GPX_ListView list = Load(GpxFiles.Ride(30, 1));         // the first step only 2.3 m
            // Step 0 is about 2.4 m, so 2 m falls in row 0 (numbered 1) and 5 m in row 1 (numbered
            // 2).
            Assert.Equal("1", list.getItemValueAtDistance(2, Col.Lp));
            Assert.Equal("2", list.getItemValueAtDistance(5, Col.Lp));
        }

        [Fact]
        public void Insert_OneMidpoint_AndMoreUntilNoStepIsLonger()
        {
            GPX_ListView list = Load(GpxFiles.Ride(5));
            double step = double.Parse(list.getItemValue(1, Col.DistStep));
            list.insertItem(list.Items[1], list.Items[2]);

            Assert.Equal(6, list.Items.Count);
            // The rows after the insert are numbered again.
            Assert.Equal("3", list.getItemValue(2, Col.Lp));
            Assert.Equal((400.4 + 400.8) / 2, double.Parse(list.getItemValue(2, Col.Ele)), 6);
            // The new point halves step 1's distance and time, 3 s into 1.5 s, and sits at 3 + 1.5
            // = 4.5 s.
            Assert.Equal(step / 2, double.Parse(list.getItemValue(1, Col.DistStep)), 6);
            Assert.Equal("00:00:01.500", list.getItemValue(1, Col.TimeSpanStep));
            Assert.Equal("00:00:04.500", list.getItemValue(2, Col.TimeSpanTotal));

            // Every step from the first to the last row is split so that no part is longer than 1
            // s.
            list.insertMoreItems(0, list.Items.Count - 1, 1);
            Assert.Equal(1 + 2 * 2 + 3 * 4, list.Items.Count);       // 1.5 s steps in two, 3 s steps in four
            // The last row starts no step, so it is left out.
            Assert.All(list.Items.Cast<ListViewItem>().Take(list.Items.Count - 1),
                i => Assert.True(SYLEVO_WB_Tools.ConvertStringToTimeSpan(list.getItemValue(i, Col.TimeSpanStep)).TotalSeconds <= 1));
        }

        [Fact]
        public void Synchronize_StretchesTheFramesBetweenTheKeys()
        {
            GPX_ListView list = Load(GpxFiles.Ride(11));
            list.setItemType2Key(list.Items[0]);
            list.setItemType2Key(list.Items[10]);

            // Row 5 was at 15 s, frame 375; it now moves to 400.
            Assert.Equal(26, list.Synchronize(list.Items[5], 400));    // 25 frames later
            // Between the key at row 0 and row 5 the frames stretch by 400 / 375: row 1 moves from
            // 75 to 80.
            Assert.Equal(75 * 400.0 / 375, double.Parse(list.getItemValue(1, Col.Frame)), 4);
            Assert.Equal("400", list.getItemValue(5, Col.Frame));
            // Between row 5 and the key at row 10 the old 375 frames become 350: row 6 is 400 + 75
            // x 350 / 375 = 470.
            Assert.Equal(400 + 75 * 350.0 / 375, double.Parse(list.getItemValue(6, Col.Frame)), 4);
            Assert.Equal(750, double.Parse(list.getItemValue(10, Col.Frame)), 4);
            // The new frame sets the time: 400 / 25 = 16 s.
            Assert.Equal("00:00:16.000", list.getItemValue(5, Col.TimeSpanTotal));
        }

        [Fact]
        public void Synchronize_WithoutAnEarlierKey_StretchesFromTheFirstPoint()
        {
            GPX_ListView list = Load(GpxFiles.Ride(11));

            Assert.Equal(26, list.Synchronize(list.Items[5], 400));
            Assert.Equal(75 * 400.0 / 375, double.Parse(list.getItemValue(1, Col.Frame)), 4);
            Assert.Equal("400", list.getItemValue(5, Col.Frame));
            // Without keys the first point stays at frame 0 and the stretch starts there.
            Assert.Equal("0.00000", list.getItemValue(0, Col.Frame));
        }

        [Fact]
        public void ElevationStatistics_CoverBothEndRows()
        {
            List<GpxFiles.Point> points = GpxFiles.Ride(4);
            // All altitudes are below zero, so every result must come from the rows themselves.
            double[] ele = { -50, -40, -30, -60 };                     // below sea level
            for (int i = 0; i < 4; i++) points[i].Ele = ele[i];
            GPX_ListView list = Load(points);

            // Both end rows count: the maximum over rows 1 and 2 is row 2's −30, and the minimum
            // over 0 to 3 is the last row's −60.
            Assert.Equal(-30, list.getMaxEleFromItemToItem(list.Items[1], list.Items[2]), 6);
            Assert.Equal(-30, list.getMaxEleFromItemToItem(list.Items[0], list.Items[3]), 6);
            Assert.Equal(-60, list.getMinEleFromItemToItem(list.Items[0], list.Items[3]), 6);
        }

        [Fact]
        public void OpenAgainAtAnotherFrameRate_FramesFollowTheNewRate()
        {
            Open(GpxFiles.Ride());
            // The rate typed before opening again is the one the new file's frames use.
            F<TextBox>("FrameRateGPXTextBox").Text = "50";
            Open(GpxFiles.Ride());
            // 3 s at 50 fps is frame 150.
            Assert.Equal("150.00000", Cell(1, Col.Frame));
            Assert.Equal(50, List.fpsGPXVideo);
        }

        // ---- helpers ----

        private static readonly Action<Form> Ok = f => Modal.ClickButton(f, "OK");

        private static Action<Form> Click(string button)
        {
            return f => Modal.ClickButton(f, button);
        }

        /// <summary>Answers Mono's file dialog: the name typed into its file name box, then Open or Save.</summary>
        private static Action<Form> FileAnswer(string path)
        {
            return f =>
            {
                // The exact type check skips controls derived from ComboBox; the plain one with an
                // editable drop-down is the file name box.
                Modal.Find<ComboBox>(f, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Modal.Find<Button>(f, b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        private GPX_ListView List
        {
            get { return F<GPX_ListView>("gpxlistView"); }
        }

        private T F<T>(string name)
        {
            // A wrong name makes GetField return null and the call throw; a wrong type throws on
            // the cast.
            return (T)typeof(Workbench).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private string Cell(int row, string column)
        {
            return List.getItemValue(row, column);
        }

        /// <summary>"index:flags" of every flagged row.</summary>
        private string Types()
        {
            // For example "19:C 20:C" when rows 19 and 20 are marked corrupt.
            return string.Join(" ", List.Items.Cast<ListViewItem>().Where(i => Cell(i.Index, Col.Type).Trim() != "").Select(i => i.Index + ":" + Cell(i.Index, Col.Type).Trim()));
        }

        private List<string> Open(List<GpxFiles.Point> points)
        {
            // A new name for each open keeps a second open in a test from writing over the file
            // just opened.
            string path = GpxFiles.Write(dir, "ride" + Guid.NewGuid().ToString("N") + ".gpx", GpxFiles.Gpx(points));
            // The first text is the file dialog's own, so only the message boxes after it are
            // returned.
            return Menu("OpenGPXFileMenuItem", FileAnswer(path), Ok).Skip(1).ToList();
        }

        /// <summary>Runs the action answering the windows it opens in turn (the last answer repeats); their texts.</summary>
        private static List<string> Answered(Action action, Action<Form>[] answers)
        {
            // Given no answers, every window is answered OK.
            using (Modal modal = Modal.Answer(answers.Length > 0 ? answers : new[] { Ok }))
            {
                action();
                // Messages are pumped once more so windows the action left pending are answered
                // before the texts are read.
                Application.DoEvents();
                return modal.Texts;
            }
        }

        private List<string> Menu(string item, params Action<Form>[] answers)
        {
            return Answered(() => F<MenuItem>(item).PerformClick(), answers);
        }

        private List<string> Button(string name, params Action<Form>[] answers)
        {
            return Answered(() => F<Button>(name).PerformClick(), answers);
        }

        private List<string> ListMenu(string item, params Action<Form>[] answers)
        {
            ToolStripMenuItem menuItem = F<ToolStripMenuItem>(item);
            // The item must be enabled, so a disabled item fails the test under its own name
            // instead of leaving the click without effect.
            Assert.True(menuItem.Enabled, item);
            return Answered(() => menuItem.PerformClick(), answers);
        }

        private string GoTo(string target)
        {
            F<ComboBox>("GoToComboBox").Text = target;
            List<string> boxes = Button("GoToItemButton");
            // The text after the first ": " of the first box, e.g. "Line: 20 -> Speed value is >
            // 100"; an empty string when no box opened.
            return boxes.Count == 0 ? "" : boxes[0].Substring(boxes[0].IndexOf(':') + 2);
        }

        /// <summary>Selects the rows first..last as a click (and shift-click) on them does.</summary>
        private void Select(int first, int last = -1)
        {
            List.SelectedItems.Clear();
            // With last left at −1 only the first row is selected.
            for (int i = first; i <= Math.Max(first, last); i++)
                List.Items[i].Selected = true;
            // Pumping messages lets the form's selection handlers run before the next step.
            Application.DoEvents();
        }

        private static void Raise(Control control, string onEvent)
        {
            // Calls the control's protected handler, e.g. OnLostFocus, to raise the event without
            // moving real focus.
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // Messages are pumped every 20 ms so the form's timers keep running while the test
                // waits; a plain Sleep would stop them.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>A GPX file read into a list as the form does it (25 fps), without the form.</summary>
        private GPX_ListView Load(List<GpxFiles.Point> points)
        {
            // Every call writes the same file name, which is enough as each test loads once.
            string path = GpxFiles.Write(dir, "rule.gpx", GpxFiles.Gpx(points));
            GPX_ListView list = new GPX_ListView();
            // The rate is given to both the reader and the list, 25 fps as the form uses.
            new GPX_Data(path, 25).exportGPXData2ListView(list, 25);
            return list;
        }
    }
}
