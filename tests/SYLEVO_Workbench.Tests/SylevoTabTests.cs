using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32;
using Xunit;
using static SYLEVO_Workbench.Tests.PgmfTabTests;
using Workbench = global::SYLEVO_Workbench.SYLEVO_Workbench;

namespace SYLEVO_Workbench.Tests
{
    /// <summary>
    /// The SYLEVO tab: each test builds its course, command list, EPM, GPX and AVI files
    /// in a folder of its own and runs the menu items and buttons of the window Main builds; the
    /// file dialogs are answered with the file the test made.
    /// </summary>
    public class SylevoTabTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly uint[] Frames = { 0, 250, 500, 750, 900 };
        private static readonly float[] Dpf = { 0.4f, 0.5f, 0.3f, 0.45f, 0.4f };

        private readonly string dir = Path.Combine(Path.GetTempPath(), "sylevo-tab-" + Guid.NewGuid().ToString("N"));
        private readonly string course, cmdList, avi;

        public SylevoTabTests()
        {
            Directory.CreateDirectory(dir);
            avi = Path.Combine(dir, "ride.avi");
            File.WriteAllBytes(avi, GpxFiles.Avi(1000));
            course = WriteSylevo(Path.Combine(dir, "course.sylevo"), 2000, avi);
            cmdList = Path.Combine(dir, "CmdList.txt");
            File.WriteAllText(cmdList, "*C body {  font-family: Verdana}\nTEXT(\"Start climb\");HIDE(\"12\");\nTEXT(\"Summit ahead\");HIDE(\"3\");\n");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // ---- jobs ----

        // The course with its two info boxes, its command list texts, the speed chart and
        // the video (1000 frames at 25 fps).
        [Fact]
        public void OpenShowsTablesChartAndVideo()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);

                DataTable fdm = Table(form, "FrameDistanceGrid");
                Assert.Equal(Frames, Column(fdm, "frame").Select(Convert.ToUInt32));
                Assert.Equal(new[] { 100, 125, 75, 67.5, 132.5 }, Column(fdm, "distance", 3));
                Assert.Equal(new[] { 0, 0.1, 0.225, 0.3, 0.3675 }, Column(fdm, "total", 4));
                Assert.Equal(new[] { 10, 12.5, 7.5, 11.25, 10 }, Column(fdm, "speed", 3));
                Assert.Equal(new[] { 10, 12.5, 7.5, 11.25, 10 }, Speeds(form));
                DataTable boxes = Table(form, "InfoBoxGrid");
                Assert.Equal(new object[] { 100, 600 }, Column(boxes, "frame"));
                Assert.Equal(new object[] { "Start climb", "Summit ahead" }, Column(boxes, "text"));
                Assert.Equal(avi, Get<TextBox>(form, "SYLEVOVideoFileNameTextBox").Text);
                Assert.Equal("1000", Get<TextBox>(form, "LastFrameNumberTextBox").Text);
                Assert.Equal("25", Get<TextBox>(form, "FrameRateSYLEVOTextBox").Text);
                Assert.True(Get<MenuItem>(form, "SaveAsSYLEVOFileMenuItem").Enabled);
            }
        }

        // Search picks another video for the course: its name, frame count and rate.
        [Fact]
        public void SearchPicksOtherVideo()
        {
            string other = Path.Combine(dir, "other.avi");
            File.WriteAllBytes(other, GpxFiles.Avi(500, 30));
            using (Workbench form = NewForm())
            {
                Open(form, course);
                Get<OpenFileDialog>(form, "openSylevoAviFileDialog").FileName = other;
                using (Modal.Click("Open"))
                    Press(form, "SearchSylevoVideoFileButton");

                Assert.Equal(other, Get<SYLEVO_Data>(form, "mySYLEVOData").VideoFileName);
                Assert.Equal("500", Get<TextBox>(form, "LastFrameNumberTextBox").Text);
                Assert.Equal("30", Get<TextBox>(form, "FrameRateSYLEVOTextBox").Text);
            }
        }

        // A click on a row seeks the video to the row's frame and marks its chart point; the
        // mark leaves the point clicked before.
        [Fact]
        public void ClickOnRowSeeksVideoAndMovesMark()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                Series speed = Get<Chart>(form, "SylevoSpeedFrameChart").Series[0];

                ClickRow(form, 2);
                Assert.Equal("Frame: 500", Get<Label>(form, "CurrFrameSylevoLabel").Text);
                Assert.Equal(MarkerStyle.Circle, speed.Points[2].MarkerStyle);

                ClickRow(form, 4);
                Assert.Equal("Frame: 900", Get<Label>(form, "CurrFrameSylevoLabel").Text);
                Assert.Equal(MarkerStyle.None, speed.Points[2].MarkerStyle);
                Assert.Equal(MarkerStyle.Circle, speed.Points[4].MarkerStyle);
            }
        }

        // A click on the grid's row for a new record (after the last) seeks nothing and
        // leaves the mark where it is.
        [Fact]
        public void ClickOnTheNewRecordRowChangesNothing()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                ClickRow(form, 2);
                using (Modal modal = Modal.Click("OK"))
                {
                    ClickRow(form, Table(form, "FrameDistanceGrid").Rows.Count);
                    Application.DoEvents();
                    Assert.Empty(modal.Texts);
                }
                Assert.Equal("Frame: 500", Get<Label>(form, "CurrFrameSylevoLabel").Text);
                Assert.Equal(MarkerStyle.Circle, Get<Chart>(form, "SylevoSpeedFrameChart").Series[0].Points[2].MarkerStyle);
            }
        }

        // The six step buttons move the video, at 25 fps and, after Search, at 30 fps; it
        // stops at frame 0.
        [Fact]
        public void StepButtonsMoveVideoFrames()
        {
            string other = Path.Combine(dir, "other.avi");
            File.WriteAllBytes(other, GpxFiles.Avi(500, 30));
            using (Workbench form = NewForm())
            {
                Open(form, course);
                string[] steps = { "Inc100", "Inc10", "Inc1", "Dec10", "Dec1", "Dec100", "Dec1" };
                string[] frames = { "100", "110", "111", "101", "100", "0", "0" };
                for (int pass = 0; pass < 2; pass++)
                {
                    for (int i = 0; i < steps.Length; i++)
                    {
                        Press(form, steps[i] + "FramesSylevoButton");
                        Assert.Equal("Frame: " + frames[i], Get<Label>(form, "CurrFrameSylevoLabel").Text);
                    }
                    Get<OpenFileDialog>(form, "openSylevoAviFileDialog").FileName = other;
                    using (Modal.Click("Open"))
                        Press(form, "SearchSylevoVideoFileButton");
                }
            }
        }

        // An edited dpf changes the row's speed, the totals after it and the chart.
        [Fact]
        public void EditedDpfRecalculatesTableAndChart()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                DataTable fdm = Table(form, "FrameDistanceGrid");

                fdm.Rows[1]["dpf"] = 0.6f;

                Assert.Equal(new[] { 10, 15, 7.5, 11.25, 10 }, Column(fdm, "speed", 3));
                Assert.Equal(new[] { 100, 150, 75, 67.5, 132.5 }, Column(fdm, "distance", 3));
                Assert.Equal(new[] { 0, 0.1, 0.25, 0.325, 0.3925 }, Column(fdm, "total", 4));
                Assert.Equal(15, Speeds(form)[1]);
            }
        }

        // One smoothing pass averages the dpf of the row with the one before it; the speed
        // stays in m/s; totals are the km before each row, up to the last one, and distances
        // each row's own metres.
        [Fact]
        public void SmoothSpeedAveragesDpfInMetresPerSecond()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                Get<TextBox>(form, "SmoothSylevoSpeedTextBox").Text = "1";
                Press(form, "SmoothSylevoSpeedButton");

                DataTable fdm = Table(form, "FrameDistanceGrid");
                Assert.Equal(new[] { 0.4, 0.5, 0.4, 0.45, 0.4 }, Column(fdm, "dpf", 3));
                Assert.Equal(new[] { 10, 12.5, 10, 11.25, 10 }, Column(fdm, "speed", 3));
                Assert.Equal(new[] { 0, 0.1, 0.225, 0.325, 0.3925 }, Column(fdm, "total", 4));
                Assert.Equal(new[] { 100, 125, 100, 67.5, 132.5 }, Column(fdm, "distance", 3));
                Assert.Equal(10, Speeds(form)[2]);
            }
        }

        // After the settings change, Refresh redraws the chart as points in the SYLEVO font.
        [Fact]
        public void RefreshRedrawsChartWithSylevoSettings()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                WithSettings(() =>
                {
                    form.GetType().GetMethod("readSettings", Any).Invoke(form, null);
                    Press(form, "RefreshChartButton");
                }, "SylevoChartType", "Point", "SylevoFont", "12");

                Chart chart = Get<Chart>(form, "SylevoSpeedFrameChart");
                Assert.Equal(SeriesChartType.Point, chart.Series[0].ChartType);
                Assert.Equal(5, chart.Series[0].Points.Count);
                Axis x = chart.ChartAreas["ChartArea1"].AxisX, y = chart.ChartAreas["ChartArea1"].AxisY;
                Assert.Equal(new[] { 12f, 12f, 12f, 12f }, new[] { x.LabelStyle.Font.Size, x.TitleFont.Size, y.LabelStyle.Font.Size, y.TitleFont.Size });
            }
        }

        // The chart goes to <course>-SpeedChart.jpg.
        [Fact]
        public void ExportChartWritesJpg()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                using (Modal.Click("Save"))
                    Press(form, "ExpSylevoChart2JpgButton");

                string jpg = Path.Combine(dir, "course-SpeedChart.jpg");
                using (Image image = Image.FromFile(jpg))
                {
                    Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                    Assert.Equal(Get<Chart>(form, "SylevoSpeedFrameChart").Size, image.Size);
                }
            }
        }

        // Clear drops the course, the tables, the chart points and the video.
        [Fact]
        public void ClearDropsCourse()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                Get<MenuItem>(form, "NewSYLEVOMenuItem").PerformClick();

                Assert.Null(Get<object>(form, "mySYLEVOData"));
                Assert.Null(Get<DataGrid>(form, "FrameDistanceGrid").DataSource);
                Assert.Empty(Get<Chart>(form, "SylevoSpeedFrameChart").Series[0].Points);
                Assert.Equal("???", Get<TextBox>(form, "LastFrameNumberTextBox").Text);
                Assert.False(Get<MenuItem>(form, "SaveSYLEVOFileMenuItem").Enabled);
                Assert.False(Get<Button>(form, "Inc1FramesSylevoButton").Enabled);
            }
        }

        // Save as .sylevo writes the records read (byte for byte) and the command list beside
        // it; Save as .epm writes the XML route, info boxes placed by distance.
        [Fact]
        public void SaveAsWritesSylevoAndEpm()
        {
            string copy = Path.Combine(dir, "out", "copy.sylevo"), epm = Path.Combine(dir, "out", "alp.epm");
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            using (Workbench form = NewForm())
            {
                Open(form, course);
                SaveAs(form, copy);
                SaveAs(form, epm);
            }

            Assert.Equal(File.ReadAllBytes(course), File.ReadAllBytes(copy));
            Assert.True(File.Exists(Path.Combine(dir, "out", "CmdList.txt")));
            string xml = File.ReadAllText(epm);
            Assert.Contains("<name>alp</name>", xml);
            Assert.Contains("<video-file-path>" + avi + "</video-file-path>", xml);
            Assert.Contains("<framerate>25.00</framerate>", xml);
            Assert.Contains("<mapping frame=\"750\" dpf=\"0.4500000\" />", xml);
            Assert.Contains("<segment name=\"Valley loop\" start=\"0\" end=\"500\" />", xml);
            Assert.Contains("<information distance=\"40\" text=\"Start climb\" />", xml);
            Assert.Contains("<information distance=\"255\" text=\"Summit ahead\" />", xml);
        }

        // Save overwrites the course after "Yes", keeping the old one as .bak, and writes the
        // command list beside it (HIDE under 5 becomes 10), keeping the old list as .bak.
        [Fact]
        public void SaveOverwritesWithBackupAndWritesCmdList()
        {
            using (Workbench form = NewForm())
            {
                Open(form, course);
                using (Modal modal = Modal.Click("Yes"))
                {
                    Get<MenuItem>(form, "SaveSYLEVOFileMenuItem").PerformClick();
                    Assert.Contains("Overwrite existing file!", modal.Texts.Single());
                }
            }

            Assert.Equal(File.ReadAllBytes(course + ".bak"), File.ReadAllBytes(course));
            Assert.Contains("HIDE(\"3\")", File.ReadAllText(cmdList + ".bak"));
            Assert.Equal(new[] { "TEXT(\"Start climb\");HIDE(\"12\");", "TEXT(\"Summit ahead\");HIDE(\"10\");" },
                File.ReadAllLines(cmdList).Skip(1));
        }

        // GPX tab (track and video) into the SYLEVO tab: a row pair per exported point, the
        // video and its frame count on the SYLEVO tab.
        [Fact]
        public void ImportGpxBuildsCourseWithVideo()
        {
            using (Workbench form = NewForm())
            {
                Get<TabControl>(form, "MyTabControl").SelectedIndex = 0;
                Get<OpenFileDialog>(form, "openGPXFileDialog").FileName = GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(8)));
                Get<OpenFileDialog>(form, "openSylevoAviFileDialog").FileName = avi;
                using (Modal.Click("Open"))
                {
                    Get<MenuItem>(form, "OpenGPXFileMenuItem").PerformClick();
                    Press(form, "SearchAviFile4GPX");
                }
                Get<TabControl>(form, "MyTabControl").SelectedIndex = 1;
                Get<MenuItem>(form, "ImportGPXFileMenuItem").PerformClick();

                uint[] frames = Column(Table(form, "FrameDistanceGrid"), "frame").Select(Convert.ToUInt32).ToArray();
                Assert.Equal(0u, frames[0]);
                Assert.Contains(525u, frames);
                Assert.True(frames.Zip(frames.Skip(1), (a, b) => a < b).All(rising => rising));
                SYLEVO_Data data = Get<SYLEVO_Data>(form, "mySYLEVOData");
                Assert.Equal(avi, data.VideoFileName);
                double track = Enumerable.Range(0, 8).Sum(i => Get<GPX_Data>(form, "myGPXData")[i].distance);
            Assert.InRange(data.myCourseInformation[0].End, track - 0.1, track + 0.1);
                Assert.Equal("1000", Get<TextBox>(form, "LastFrameNumberTextBox").Text);
            }
        }

        // With EnableEP "true" the EPM import shows; info boxes come by distance.
        [Fact]
        public void ImportEpmWhenEnabled()
        {
            string epm = WriteEpm(Path.Combine(dir, "route.epm"), true);
            WithSettings(() =>
            {
                using (Workbench form = NewForm())
                {
                    Assert.True(Get<MenuItem>(form, "ImportEPMFileMenuItem").Visible);
                    Get<OpenFileDialog>(form, "openEPMFileDialog").FileName = epm;
                    using (Modal.Click("Open"))
                        Get<MenuItem>(form, "ImportEPMFileMenuItem").PerformClick();

                    Assert.Equal(new uint[] { 0, 250, 500, 750 }, Column(Table(form, "FrameDistanceGrid"), "frame").Select(Convert.ToUInt32));
                    Assert.Equal(new double[] { 100, 125, 75, 100 }, Column(Table(form, "FrameDistanceGrid"), "distance", 3));   // the last: segment 400 less 300
                    Assert.Equal(new[] { 0, 0.1, 0.225, 0.3 }, Column(Table(form, "FrameDistanceGrid"), "total", 4));
                    Assert.Equal(new object[] { 125, 750 }, Column(Table(form, "InfoBoxGrid"), "frame"));
                    Assert.Equal("Valley loop", Get<SYLEVO_Data>(form, "mySYLEVOData").myCourseInformation[0].CourseSegmantName);
                    Assert.Equal("1000", Get<TextBox>(form, "LastFrameNumberTextBox").Text);
                }
            }, "EnableEP", "true");
        }

        // ---- rules and error paths ----

        // A wrong fingerprint stops the open; an EPM file without mappings is refused by name.
        [Fact]
        public void WrongFilesAreRefused()
        {
            string wrong = WriteSylevo(Path.Combine(dir, "wrong.sylevo"), 1999, avi);
            string epm = WriteEpm(Path.Combine(dir, "empty.epm"), false);
            WithSettings(() =>
            {
                using (Workbench form = NewForm())
                {
                Get<OpenFileDialog>(form, "openSYLEVOFileDialog").FileName = wrong;
                using (Modal.Click("Open"))
                    Assert.Equal("SYLEVO Header_Block corrupt!",
                        Assert.ThrowsAny<Exception>(() => Get<MenuItem>(form, "OpenSYLEVOFileMenuItem").PerformClick()).Message);

                Get<OpenFileDialog>(form, "openEPMFileDialog").FileName = epm;
                using (Modal modal = Modal.Click("Open", "OK"))
                {
                    Get<MenuItem>(form, "ImportEPMFileMenuItem").PerformClick();
                    Assert.Contains(epm + " isn't a SYLEVO file!", modal.Texts.Last());
                }
                Assert.Null(Get<DataGrid>(form, "FrameDistanceGrid").DataSource);
                }
            }, "EnableEP", "true");
        }

        // An edit recalculates from the row before it: totals are the km before each row,
        // distances the metres of each row, up to the last row; rows before stay.
        [Fact]
        public void RecalculationKeepsTotalsBeforeEachRow()
        {
            SYLEVO_Data data = new SYLEVO_Data(course);
            DataTable fdm = data.FrameDistanceMapingDataTable;
            Assert.Equal(2, data.InfoBoxDataTable.Rows.Count);
            data.setColumnChangeHandler(data._FDMDataTable_ColumnChanged);

            fdm.Rows[3]["frame"] = 800u;
            Assert.Equal(new[] { 100, 125, 90, 45, 132.5 }, Column(fdm, "distance", 3));
            Assert.Equal(new[] { 0, 0.1, 0.225, 0.315, 0.36 }, Column(fdm, "total", 4));
            Assert.Equal("0:0:32", fdm.Rows[3]["time"]);

            fdm.Rows[0]["dpf"] = 0.5f;
            Assert.Equal(new[] { 125, 125, 90, 45, 132.5 }, Column(fdm, "distance", 3));
            Assert.Equal(new[] { 0, 0.125, 0.25, 0.34, 0.385 }, Column(fdm, "total", 4));

            string saved = Path.Combine(dir, "edited.sylevo");
            data.saveData(saved);
            Assert.Equal(new uint[] { 0, 250, 500, 800, 900 }, new SYLEVO_Data(saved).myFDMapping.Select(m => m.FrameNummber));
        }

        // Distance to frame: inside the interval of the row whose start is at or before it, with
        // that row's dpf; past the table, 0.
        [Theory]
        [InlineData(0f, 0u)]
        [InlineData(50f, 125u)]
        [InlineData(100f, 250u)]
        [InlineData(300f, 750u)]
        [InlineData(400f, 0u)]
        public void DistanceToFrame(float distance, uint frame)
        {
            Assert.Equal(frame, new SYLEVO_Data(course).getFrameForDistance(distance));
        }

        // A course opened with its time program takes another one after its end: 1800 s at
        // 25 fps moves the added frames by 45000, past the range of a short.
        [Fact]
        public void AppendedCourseStartsAfterTheProgramsFrames()
        {
            PGMF_Data program = new PGMF_Data(WritePgmf(Path.Combine(dir, "time.pgmf")));
            program.TimeDist = "Time";
            program.TotalTimeDist = 1800;
            SYLEVO_Data data = new SYLEVO_Data(course, program);

            Assert.True(data.addSYLEVOData(new SYLEVO_Data(course, program)));
            Assert.Equal(Frames.Concat(Frames.Select(f => f + 45000u)), data.myFDMapping.Select(m => m.FrameNummber));
            Assert.Equal(new[] { 100, 600, 45100, 45600 }, data.myInfoBox.Select(b => b.Frame));
        }

        // EPM mappings given by cumulative distance: each row gets its own length (the difference
        // to the next row) and the dpf that makes it; totals are the km before each row.
        [Fact]
        public void EpmDistanceMappingsBecomeRowLengths()
        {
            string epm = Path.Combine(dir, "distances.epm");
            File.WriteAllText(epm, "<roadmovie><video-file-path>" + avi + "</video-file-path><framerate>25.00</framerate><mappings>"
                + "<mapping frame=\"0\" distance=\"0\"/><mapping frame=\"100\" distance=\"30\"/><mapping frame=\"200\" distance=\"80\"/>"
                + "<mapping frame=\"400\" distance=\"160\"/></mappings></roadmovie>");
            SYLEVO_Data data = new SYLEVO_Data();
            Assert.True(data.importEPMFile(epm));

            Assert.Equal(new double[] { 30, 50, 80, 100 }, Column(data.FrameDistanceMapingDataTable, "distance", 3));
            Assert.Equal(new[] { 0.3, 0.5, 0.4 }, Column(data.FrameDistanceMapingDataTable, "dpf", 3).Take(3));
            Assert.Equal(new[] { 0, 0.03, 0.08, 0.16 }, Column(data.FrameDistanceMapingDataTable, "total", 4));
        }

        // The command list into a list view: a row per info box with its frame, hide time and text.
        [Fact]
        public void CmdListFillsInfoBoxListView()
        {
            IBox_ListView view = new IBox_ListView();
            new SYLEVO_Data(course).insertText2InfoBoxListView(view, cmdList);

            Assert.Equal(new[] { "1 100 12 Start climb", "2 600 3 Summit ahead" },
                view.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
        }

        // The video name a save writes, by the SylevoAviPath setting: 0/1 as read, 2 the file name
        // only, 3 the file name under SylevoAviPathManualy (joined with '\').
        [Theory]
        [InlineData("0", null)]
        [InlineData("1", null)]
        [InlineData("2", "ride.avi")]
        [InlineData("3", "/videos\\ride.avi")]
        public void SaveWritesVideoPathBySetting(string mode, string written)
        {
            string copy = Path.Combine(dir, "copy.sylevo");
            WithSettings(() =>
            {
                using (Workbench form = NewForm())
                {
                    Open(form, course);
                    SaveAs(form, copy);
                }
            }, "SylevoAviPath", mode, "SylevoAviPathManualy", "/videos", "SylevoFont", "8");

            Assert.Equal(written ?? avi, new SYLEVO_Data(copy).VideoFileName);
        }

        // A video name longer than its 522-byte field (261 characters) keeps what fits.
        [Fact]
        public void LongVideoNameIsCutToItsField()
        {
            string name = "/" + new string('v', 299);
            Video_Info video = new Video_Info { VideoFileName = name };
            Assert.Equal(name.Substring(0, 261), video.VideoFileName);
        }

        // GPX into SYLEVO: row 0 at frame 0, then per exported point its frame and the frame after,
        // then a closing row, also when point 0 is not exported.
        [Fact]
        public void GpxImportMakesRowPairsPerExportedPoint()
        {
            string gpx = GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(8)));
            foreach (int[] exported in new[] { new[] { 0, 5 }, new[] { 3, 5 } })
            {
                GPX_Data track = new GPX_Data(gpx, 25f);
                foreach (int i in exported) track[i].Export2SYLEVO = true;
                SYLEVO_Data data = new SYLEVO_Data();

                Assert.True(data.importGPXFile(track, 25f));

                uint[] expected = exported[0] == 0 ? new uint[] { 0, 375, 376, 377 } : new uint[] { 0, 225, 226, 375, 376, 377 };
                Assert.Equal(expected, data.myFDMapping.Select(m => m.FrameNummber));
            }
        }

        // ---- the window and its controls ----

        private static Workbench NewForm()
        {
            Workbench form = new Workbench();
            form.Show();
            Get<TabControl>(form, "MyTabControl").SelectedIndex = 1;
            Application.DoEvents();
            return form;
        }

        private void Open(Workbench form, string file)
        {
            Get<OpenFileDialog>(form, "openSYLEVOFileDialog").FileName = file;
            Get<OpenFileDialog>(form, "openCmdListFileDialog").FileName = cmdList;
            using (Modal.Click("Open"))
                Get<MenuItem>(form, "OpenSYLEVOFileMenuItem").PerformClick();
        }

        private static void SaveAs(Workbench form, string file)
        {
            Get<SaveFileDialog>(form, "saveSYLEVOFileDialog").FileName = file;
            using (Modal.Click("Save"))
                Get<MenuItem>(form, "SaveAsSYLEVOFileMenuItem").PerformClick();
        }

        private static void ClickRow(Workbench form, int row)
        {
            DataGrid grid = Get<DataGrid>(form, "FrameDistanceGrid");
            grid.CurrentRowIndex = row;
            typeof(Control).GetMethod("OnMouseClick", Any).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        private static void Press(Workbench form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        private static DataTable Table(Workbench form, string grid)
        {
            return (DataTable)Get<DataGrid>(form, grid).DataSource;
        }

        private static object[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[column]).ToArray();
        }

        private static double[] Column(DataTable table, string column, int digits)
        {
            return Column(table, column).Select(v => Math.Round(Convert.ToDouble(v), digits)).ToArray();
        }

        private static double[] Speeds(Workbench form)
        {
            return Get<Chart>(form, "SylevoSpeedFrameChart").Series[0].Points.Select(p => Math.Round(p.YValues[0], 3)).ToArray();
        }

        // ---- input files ----

        /// <summary>.sylevo: header, video (2010), frame/distance rows (2020), two info boxes (2030), one segment (2040).</summary>
        private static string WriteSylevo(string path, short fingerprint, string video)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(fingerprint); w.Write((short)100); w.Write(4);
                w.Write((short)2010); w.Write((short)100); w.Write(1); w.Write(534);
                Name(w, video, 522); w.Write(25f); w.Write(0f); w.Write(0);
                w.Write((short)2020); w.Write((short)100); w.Write(Frames.Length); w.Write(8);
                for (int i = 0; i < Frames.Length; i++) { w.Write(Frames[i]); w.Write(Dpf[i]); }
                w.Write((short)2030); w.Write((short)100); w.Write(2); w.Write(8);
                w.Write(100); w.Write(1); w.Write(600); w.Write(1);
                w.Write((short)2040); w.Write((short)100); w.Write(1); w.Write(596);
                w.Write(0f); w.Write(500f); Name(w, "Valley loop", 66); Name(w, "", 522);
            }
            return path;
        }

        /// <summary>EPM route of four mappings, one segment and two informations; or with no mappings.</summary>
        private string WriteEpm(string path, bool mappings)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<roadmovie>\n<video-file-path>" + avi
                + "</video-file-path>\n<framerate>25.00</framerate>\n<mappings>\n");
            for (int i = 0; mappings && i < 4; i++)
                xml.Append("<mapping frame=\"" + Frames[i] + "\" dpf=\"" + Dpf[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"/>\n");
            xml.Append("</mappings>\n<segments>\n<segment name=\"Valley loop\" start=\"0\" end=\"400\"/>\n</segments>\n"
                + "<informations>\n<information distance=\"50\" text=\"Start climb\"/>\n<information distance=\"300\" text=\"Summit ahead\"/>\n"
                + "</informations>\n</roadmovie>\n");
            File.WriteAllText(path, xml.ToString());
            return path;
        }
    }
}
