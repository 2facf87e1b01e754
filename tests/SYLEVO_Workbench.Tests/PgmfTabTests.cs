using System;
using System.Collections.Generic;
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
using Workbench = global::SYLEVO_Workbench.SYLEVO_Workbench;

namespace SYLEVO_Workbench.Tests
{
    /// <summary>
    /// The PGMF tab: each test builds its program (.pgmf), EPP, GPX, course and AVI files
    /// in a folder of its own and runs the menu items and buttons of the window Main builds; the
    /// file dialogs are answered with the file the test made.
    /// </summary>
    public class PgmfTabTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        internal static readonly float[] Durations = { 30, 40, 20, 35, 25, 30 };
        internal static readonly float[] Slopes = { 2.34f, 5f, -3.27f, 7.5f, 0f, 6.47f };

        private readonly string dir = GpxFiles.TempDir();
        private readonly string course;

        public PgmfTabTests()
        {
            course = WritePgmf(Path.Combine(dir, "course.pgmf"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // ---- jobs ----

        // The header fields, the table with its running totals and the slope chart; a file
        // with the fingerprint of a course (2000) is refused (the handler has no catch).
        [Fact]
        public void OpenShowsHeaderTableAndChart()
        {
            using (Workbench form = NewForm())
            {
                Exception refused = Assert.Throws<Exception>(() => OpenPgmf(form, WritePgmf(Path.Combine(dir, "wrong.pgmf"), 2000)));
                Assert.Equal("PGMF Header_Block is corrupt!", refused.Message);
                Assert.Null(Get<DataTable>(form, "myPGMFTable"));

                OpenPgmf(form, course);
                Assert.Equal("Hill course", Text(form, "PGMFCourseNameTextBox"));
                Assert.Equal("180", Text(form, "TotalTimeDistTextBox"));
                Assert.Equal("4046398331", Text(form, "CheckSumTextBox"));   // 0 in the file: the program's
                Assert.Equal(250.0.ToString("###0.000 m"), Text(form, "StartAlitudeTextBox"));
                Assert.Equal("Slope", Text(form, "WattSlopePulseComboBox"));
                Assert.Equal("Distance", Text(form, "TimeOrDistanceComboBox"));
                Assert.Equal(new double[] { 30, 70, 90, 125, 150, 180 }, Column(form, "total"));
                Assert.Equal(Slopes.Select(s => Math.Round(s, 3)), Column(form, "psw_value"));
                Assert.Equal(Slopes.Select(s => Math.Round(s, 3)), Chart(form));
                Assert.True(Get<MenuItem>(form, "SavePGMFFileMenuItem").Enabled);
            }
        }

        // Save asks before it overwrites (Yes keeps a .bak, No goes to Save As);
        // the written file has header 1000, blocks 1010/1020, the typed name and the edited rows.
        [Fact]
        public void SaveAndSaveAsWriteTheEditedProgram()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                Get<TextBox>(form, "PGMFCourseNameTextBox").Text = "Hill climb";
                Get<DataTable>(form, "myPGMFTable").Rows[5]["psw_value"] = 4f;

                Assert.Equal(new[] { "File exist!: Overwrite existing file!" }, Run(form, "SavePGMFFileMenuItem", "Yes"));
                Assert.True(File.Exists(course + ".bak"));
                byte[] bytes = File.ReadAllBytes(course);
                Assert.Equal(8 + 12 + 70 + 12 + 6 * 12, bytes.Length);
                Assert.Equal(new short[] { 1000, 1010, 1020 }, new[] { 0, 8, 90 }.Select(at => BitConverter.ToInt16(bytes, at)));
                Assert.Equal(0xF12F237B, BitConverter.ToUInt32(bytes, 20));
                PGMF_Data saved = new PGMF_Data(course);
                Assert.Equal("Hill climb", saved.CourseName);
                Assert.Equal(Durations, saved.myProgram.Select(p => p.DurationDistance));
                Assert.Equal(Slopes.Take(5).Concat(new[] { 4f }), saved.myProgram.Select(p => p.PulseSlopeWatts));

                string other = Path.Combine(dir, "other.pgmf");
                Get<SaveFileDialog>(form, "savePGMFFileDialog").FileName = other;
                Assert.Equal(2, Run(form, "SavePGMFFileMenuItem", "No", "Save").Count);
                Assert.Equal(bytes, File.ReadAllBytes(other));
            }
        }

        // A name typed into the box (which has the focus while typing) is saved, its
        // umlauts too; a save over a longer file leaves none of that file's bytes behind.
        [Fact]
        public void SaveWritesTheTypedNameAndNoMore()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                TextBox name = Get<TextBox>(form, "PGMFCourseNameTextBox");
                name.Focus();
                Application.DoEvents();
                Assert.True(name.Focused);
                name.Text = "Bergstraße Zürich";
                Run(form, "SavePGMFFileMenuItem", "Yes");
                Assert.Equal("Bergstraße Zürich", new PGMF_Data(course).CourseName);
                Assert.Equal(Encoding.Unicode.GetBytes("Bergstraße Zürich"), File.ReadAllBytes(course).Skip(24).Take(34));
            }

            string longer = Path.Combine(dir, "longer.pgmf");
            File.WriteAllBytes(longer, new byte[1000]);
            new PGMF_Data(course).savePGMFFile(longer);
            Assert.Equal(File.ReadAllBytes(course), File.ReadAllBytes(longer));
        }

        // Clear drops the program, the table and the chart and disables the tools.
        [Fact]
        public void ClearDropsProgram()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                Run(form, "NewPGMFMenuItem");

                Assert.Null(Get<PGMF_Data>(form, "myPGMFData"));
                Assert.Null(Get<DataGrid>(form, "PGMFProgramDataGrid").DataSource);
                Assert.Empty(Chart(form));
                Assert.Equal("", Text(form, "PGMFCourseNameTextBox"));
                Assert.Equal("0", Text(form, "TotalTimeDistTextBox"));
                Assert.False(Get<MenuItem>(form, "SavePGMFFileMenuItem").Enabled);
                Assert.False(Get<Button>(form, "RoundPswValueButton").Enabled);
            }
        }

        // The checksum stored in the file is shown; set check-sum puts the program's in its place.
        [Fact]
        public void SetChecksumReplacesTheFilesOne()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, WritePgmf(course, 1000, 12345));
                Assert.Equal("12345", Text(form, "CheckSumTextBox"));
                Run(form, "SetCheckaSumButton");
                Assert.Equal("4046398331", Text(form, "CheckSumTextBox"));
            }
        }

        // Every row, the last one too, is rounded in the table and in the program that is saved.
        [Fact]
        public void RoundRoundsEveryRow()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                Get<ComboBox>(form, "RoundDigitsComboBox").Text = "1";
                Run(form, "RoundPswValueButton");

                double[] rounded = { 2.3, 5, -3.3, 7.5, 0, 6.5 };
                Assert.Equal(rounded, Column(form, "psw_value"));
                Assert.Equal(rounded, Get<PGMF_Data>(form, "myPGMFData").myProgram.Select(p => Math.Round(p.PulseSlopeWatts, 3)));
                Assert.Equal(rounded, Chart(form));
            }
        }

        // The rolling friction goes into every row and the program.
        [Fact]
        public void RollingFrictionSetsEveryRow()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                Get<ComboBox>(form, "RollingFrictionComboBox").Text = "4";
                Run(form, "SetRollingFrictionButton");

                Assert.All(Column(form, "rolling"), r => Assert.Equal(4.0, r));
                Assert.All(Get<PGMF_Data>(form, "myPGMFData").myProgram, p => Assert.Equal(4f, p.RollingFriction));
            }
        }

        // Min raises the values below it, max lowers those above it (the last row too).
        [Fact]
        public void MinAndMaxClampEveryRow()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                Get<ComboBox>(form, "MinComboBox").Text = "-2";
                Run(form, "SetMinPSW");
                Get<ComboBox>(form, "MaxComboBox").Text = "5";
                Run(form, "SetMaxPSW");

                double[] clamped = { 2.34, 5, -2, 5, 0, 5 };
                Assert.Equal(clamped, Column(form, "psw_value"));
                Assert.Equal(clamped, Get<PGMF_Data>(form, "myPGMFData").myProgram.Select(p => Math.Round(p.PulseSlopeWatts, 3)));
                Assert.Equal(clamped, Chart(form));
            }
        }

        // A factor of 1 averages each inner row with the one before it (already smoothed);
        // the first two and last two rows stay.
        [Fact]
        public void SmoothAveragesInnerRows()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                Get<TextBox>(form, "SmoothSlopeTextBox").Text = "1";
                Run(form, "SmoothSlopeButton");

                double[] smoothed = { 2.34, 5, 0.865, 4.182, 0, 6.47 };   // 4.1825 as a float
                Assert.Equal(smoothed, Column(form, "psw_value"));
                Assert.Equal(smoothed, Chart(form));
            }
        }

        // The "Alitude" chart adds each row's slope in percent times its length to the start
        // altitude (250 m); "Slope" charts the values again.
        [Fact]
        public void ChartTypeSwitchesBetweenSlopeAndAltitude()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                ComboBox type = Get<ComboBox>(form, "PgmfChartTypeComboBox");
                type.SelectedIndex = 1;

                Assert.Equal(new[] { 250.702, 252.702, 252.048, 254.673, 254.673, 256.614 }, Chart(form));
                Assert.Equal("Alitude (m)", Get<Chart>(form, "PgmfSlopeChart").ChartAreas["ChartArea1"].AxisY.Title);
                type.SelectedIndex = 0;
                Assert.Equal(Slopes.Select(s => Math.Round(s, 3)), Chart(form));
                Assert.Equal("Slope (%)", Get<Chart>(form, "PgmfSlopeChart").ChartAreas["ChartArea1"].AxisY.Title);
            }
        }

        // The chart is written as a JPEG of its size under the name the dialog offers.
        [Fact]
        public void ExportChartWritesJpg()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                string jpg = Path.Combine(dir, "chart.jpg");
                string offered = null;
                using (Modal.Answer(f => { offered = Modal.Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text; FileAnswer(f, jpg); }))
                    Get<Button>(form, "ExpPgmfChart2JpgButton").PerformClick();

                Assert.Equal("Hill course-Chart -Slope.jpg", offered);
                using (Image image = Image.FromFile(jpg))
                {
                    Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                    Assert.Equal(Get<Chart>(form, "PgmfSlopeChart").Size, image.Size);
                }
            }
        }

        // An edited length recounts the totals from the row before it to the last row (from 0
        // for the first rows) and redraws the chart.
        [Fact]
        public void EditedRowRecountsTotalsAndChart()
        {
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, course);
                DataTable table = Get<DataTable>(form, "myPGMFTable");
                table.Rows[0]["duration"] = 50f;
                Assert.Equal(new double[] { 50, 90, 110, 145, 170, 200 }, Column(form, "total"));
                table.Rows[1]["duration"] = 20f;
                Assert.Equal(new double[] { 50, 70, 90, 125, 150, 180 }, Column(form, "total"));
                table.Rows[5]["duration"] = 10f;
                Assert.Equal(new double[] { 50, 70, 90, 125, 150, 160 }, Column(form, "total"));

                table.Rows[3]["psw_value"] = 1f;
                Assert.Equal(1.0, Chart(form)[3]);
                Assert.True(Get<PGMF_Data>(form, "myPGMFData").ProgrammDataChanged);
            }
        }

        // With a course and its video loaded, a click on a row seeks the video to the frame
        // of the row's total distance.
        [Fact]
        public void ClickOnRowSeeksTheVideo()
        {
            string avi = Path.Combine(dir, "ride.avi");
            File.WriteAllBytes(avi, GpxFiles.Avi(500));
            using (Workbench form = NewForm())
            {
                OpenCourse(form, WriteSylevo(Path.Combine(dir, "course.sylevo"), avi));
                OpenPgmf(form, course);
                DataGrid grid = Get<DataGrid>(form, "PGMFProgramDataGrid");
                grid.CurrentRowIndex = 2;
                typeof(Control).GetMethod("OnMouseDown", Any).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

                DirectShowVideo video = Get<DirectShowVideo>(form, "PgmfVideoFile");
                Assert.Equal(avi, video.VideoFileName);
                uint frame = Get<SYLEVO_Data>(form, "mySYLEVOData").getFrameForDistance(90f);
                Assert.NotEqual(0u, frame);
                Assert.Equal((int)frame, video.getVideoPosition());
            }
        }

        // Import EPP shows only with EnableEP "true" and is enabled once a course name and
        // a total are typed; the heights become equal segments with their slopes.
        [Fact]
        public void ImportEppWhenEnabled()
        {
            using (Workbench form = NewForm())
                Assert.False(Get<MenuItem>(form, "ImportEppFileMenuItem").Visible);
            string epp = WriteEpp(Path.Combine(dir, "climb.epp"), 100, 102, 105, 104, 108, 110);
            WithSettings(() =>
            {
                using (Workbench form = NewForm())
                {
                    MenuItem import = Get<MenuItem>(form, "ImportEppFileMenuItem");
                    Assert.True(import.Visible);
                    Assert.False(import.Enabled);
                    Get<TextBox>(form, "TotalTimeDistTextBox").Text = "500";
                    Get<TextBox>(form, "PGMFCourseNameTextBox").Text = "Epp climb";
                    Assert.True(import.Enabled);

                    Get<OpenFileDialog>(form, "openEPPFileDialog").FileName = epp;
                    Run(form, "ImportEppFileMenuItem", "Open");
                    Assert.Equal("Epp climb", Get<PGMF_Data>(form, "myPGMFData").CourseName);
                    Assert.Equal(new double[] { 100, 200, 300, 400, 500 }, Column(form, "total"));
                    Assert.Equal(new double[] { 2, 3, -1, 4, 2 }, Column(form, "psw_value"));
                    Assert.Equal(new double[] { 2, 3, -1, 4, 2 }, Chart(form));

                    // A file too short for an EPP is refused in a box; the imported program stays.
                    PGMF_Data program = Get<PGMF_Data>(form, "myPGMFData");
                    Get<OpenFileDialog>(form, "openEPPFileDialog").FileName = GpxFiles.Write(dir, "short.epp", "no heights");
                    Assert.Single(Run(form, "ImportEppFileMenuItem", "Open", "OK").Skip(1));
                    Assert.Same(program, Get<PGMF_Data>(form, "myPGMFData"));
                    Assert.Equal("Epp climb", Get<PGMF_Data>(form, "myPGMFData").CourseName);
                }
            }, "EnableEP", "true");
        }

        // A GPX track becomes a distance program, a row a segment with its slope in percent
        // (the last one too) and the first point's altitude; without course data it stops.
        [Fact]
        public void ImportGpxMakesDistanceProgram()
        {
            string gpx = GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(8)));
            using (Workbench form = NewForm())
            {
                Get<TextBox>(form, "PGMFCourseNameTextBox").Text = "Ride";
                Get<OpenFileDialog>(form, "openGPXFileDialog").FileName = gpx;
                Assert.Contains("SYLEVO-Information not available", Run(form, "ImportGPX2FileMenuItem", "Open", "OK").Last());
                Assert.Null(Get<PGMF_Data>(form, "myPGMFData"));

                Run(form, "ImportGPXFileMenuItem");
                Run(form, "ImportGPX2FileMenuItem");
                GPX_Data track = Get<GPX_Data>(form, "myGPXData");
                IEnumerable<int> segments = Enumerable.Range(0, 7);
                Assert.Equal(segments.Select(i => Math.Round((float)track[i].distance, 3)), Column(form, "duration"));
                Assert.Equal(segments.Select(i => Math.Round((float)Math.Round(100 * ((track[i + 1].ele - track[i].ele) / track[i].distance), 1), 3)), Column(form, "psw_value"));
                Assert.NotEqual(0.0, Column(form, "psw_value").Last());
                Assert.Equal(Math.Round(segments.Sum(i => track[i].distance)).ToString(), Text(form, "TotalTimeDistTextBox"));
                Assert.Equal(track[0].ele.ToString("###0.000 m"), Text(form, "StartAlitudeTextBox"));
            }
        }

        // ---- the window and its controls ----

        internal static Workbench NewForm(int tab = 2)
        {
            Workbench form = new Workbench();
            form.Show();
            Get<TabControl>(form, "MyTabControl").SelectedIndex = tab;
            Application.DoEvents();
            return form;
        }

        internal static T Get<T>(Workbench form, string field)
        {
            return (T)typeof(Workbench).GetField(field, Any).GetValue(form);
        }

        internal static string Text(Workbench form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        /// <summary>Clicks the menu item or button, answering the windows it opens with these buttons in turn; their texts.</summary>
        internal static List<string> Run(Workbench form, string control, params string[] answers)
        {
            using (Modal modal = Modal.Click(answers.Length > 0 ? answers : new[] { "OK" }))
            {
                object item = Get<object>(form, control);
                if (item is MenuItem) ((MenuItem)item).PerformClick();
                else ((Button)item).PerformClick();
                Application.DoEvents();
                return modal.Texts;
            }
        }

        internal static void OpenPgmf(Workbench form, string file)
        {
            Get<OpenFileDialog>(form, "openPGMFFileDialog").FileName = file;
            Run(form, "OpenPGMFFileMenuItem", "Open");
        }

        /// <summary>SYLEVO File > Open; the command list dialog is cancelled (the texts are in the file).</summary>
        internal static void OpenCourse(Workbench form, string file)
        {
            Get<OpenFileDialog>(form, "openSYLEVOFileDialog").FileName = file;
            Run(form, "OpenSYLEVOFileMenuItem", "Open", "Cancel");
        }

        /// <summary>Types the path into the file dialog's name box and presses Open or Save.</summary>
        internal static void FileAnswer(Form dialog, string path)
        {
            Modal.Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Modal.Find<Button>(dialog, b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        private static double[] Column(Workbench form, string column)
        {
            return Get<DataTable>(form, "myPGMFTable").Rows.Cast<DataRow>().Select(r => Math.Round(Convert.ToDouble(r[column]), 3)).ToArray();
        }

        private static double[] Chart(Workbench form)
        {
            return Get<Chart>(form, "PgmfSlopeChart").Series[0].Points.Select(p => Math.Round(p.YValues[0], 3)).ToArray();
        }

        /// <summary>Runs the action with these values under HKCU\Software\Sylevo-Workbench, then removes them.</summary>
        internal static void WithSettings(Action action, params string[] nameValues)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Sylevo-Workbench"))
            {
                for (int i = 0; i < nameValues.Length; i += 2) key.SetValue(nameValues[i], nameValues[i + 1]);
                try
                {
                    action();
                }
                finally
                {
                    for (int i = 0; i < nameValues.Length; i += 2) key.DeleteValue(nameValues[i], false);
                }
            }
        }

        // ---- input files ----

        /// <summary>.pgmf: header, general information (1010: "Hill course", slope, distance, 250 m) and six rows (1020).</summary>
        internal static string WritePgmf(string path, short fingerprint = 1000, uint checksum = 0)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(fingerprint); w.Write((short)100); w.Write(2);
                w.Write((short)1010); w.Write((short)100); w.Write(1); w.Write(70);
                w.Write(checksum); Name(w, "Hill course", 34); w.Write(1); w.Write(1);
                w.Write((double)Durations.Sum()); w.Write(0.0); w.Write(250f); w.Write(0);
                w.Write((short)1020); w.Write((short)100); w.Write(Durations.Length); w.Write(12);
                for (int i = 0; i < Durations.Length; i++) { w.Write(Durations[i]); w.Write(Slopes[i]); w.Write(4.6007e-41f); }
            }
            return path;
        }

        /// <summary>.epp: a 388-byte head, then a 12-byte record a height (the float in the middle).</summary>
        private static string WriteEpp(string path, params float[] heights)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(new byte[388]);
                foreach (float height in heights) { w.Write(0); w.Write(height); w.Write(0); }
            }
            return path;
        }

        /// <summary>
        /// .sylevo: header, video (2010), four frame/distance rows (2020: 40 m, 75 m, 45 m, ...), two
        /// info boxes (2030) and their command texts after the blocks.
        /// </summary>
        internal static string WriteSylevo(string path, string video)
        {
            uint[] frames = { 0, 100, 250, 400 };
            float[] dpf = { 0.4f, 0.5f, 0.3f, 0.4f };
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write((short)2000); w.Write((short)100); w.Write(3);
                w.Write((short)2010); w.Write((short)100); w.Write(1); w.Write(534);
                Name(w, video, 522); w.Write(25f); w.Write(75f); w.Write(0);
                w.Write((short)2020); w.Write((short)100); w.Write(frames.Length); w.Write(8);
                for (int i = 0; i < frames.Length; i++) { w.Write(frames[i]); w.Write(dpf[i]); }
                w.Write((short)2030); w.Write((short)100); w.Write(2); w.Write(8);
                w.Write(50); w.Write(1); w.Write(300); w.Write(1);
                w.Write(Encoding.ASCII.GetBytes("\r\nTEXT(\"Start climb\");HIDE(\"10\");\r\nTEXT(\"Summit\");HIDE(\"12\");\r\n"));
            }
            return path;
        }

        internal static void Name(BinaryWriter w, string text, int size)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(text);
            w.Write(bytes);
            w.Write(new byte[size - bytes.Length]);
        }
    }
}
