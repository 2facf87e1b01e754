using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Workbench = global::SYLEVO_Workbench.SYLEVO_Workbench;
using static SYLEVO_Workbench.Tests.PgmfTabTests;

namespace SYLEVO_Workbench.Tests
{
    /// <summary>
    /// The project file: a project of a GPX track with HRM data, a course (.sylevo with its
    /// video) and a program (.pgmf), built in a folder of its own, is saved from the window Main
    /// builds and opened again in a new one.
    /// </summary>
    public class ProjectTests : IDisposable
    {
        private readonly string dir = GpxFiles.TempDir();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // The name typed into the dialog goes into the title.
        [Fact]
        public void NameDialogSetsTitle()
        {
            using (Workbench form = NewForm(0))
            {
                SetName(form, "Alpentour");
                Assert.Equal("SYLEVO-Workbench : Alpentour", form.Text);
            }
        }

        // Save As names an unnamed project after its file; a new window opens it with the
        // same GPX rows, course, program and HRM data (with its settings); a file that is no
        // project is refused with a message.
        [Fact]
        public void SavedProjectOpensWithAllTabs()
        {
            string prj = Path.Combine(dir, "Alpentour.prj");
            string[] shown;
            using (Workbench form = Loaded())
            {
                Get<SaveFileDialog>(form, "saveProjectFileDialog").FileName = prj;
                Run(form, "ProjSaveAsMenuItem", "Save");
                Assert.Equal("SYLEVO-Workbench : Alpentour", form.Text);
                shown = Shown(form);
            }

            using (Workbench form = NewForm(0))
            {
                Assert.Contains("not a valid binary format", OpenProject(form, WritePgmf(Path.Combine(dir, "course.pgmf"))).Last());
                OpenProject(form, prj);
                Assert.Equal("SYLEVO-Workbench : Alpentour", form.Text);
                Assert.Equal(shown, Shown(form));
                Assert.Contains("HRM: 10:00:00 00:00:36.0 3 ", shown.Last());
            }
        }

        // A file holding objects of other types than a project's is refused before they are
        // built, also by the GPX list's own read.
        [Fact]
        public void FileOfOtherTypesIsRefused()
        {
            string prj = Path.Combine(dir, "other.prj");
            using (FileStream fs = File.Create(prj))
                new BinaryFormatter().Serialize(fs, new Version(1, 0));
            using (Workbench form = NewForm(0))
                Assert.Contains("not admitted", OpenProject(form, prj).Last());

            using (FileStream fs = File.Create(prj))
                new BinaryFormatter().Serialize(fs, new ArrayList { new Version(1, 0) });
            using (FileStream fs = File.OpenRead(prj))
                Assert.Throws<SerializationException>(() => new ListViewEx().loadItems(fs, new BinaryFormatter()));
        }

        // A save that fails (here: no such folder) leaves the project marked changed.
        [Fact]
        public void FailedSaveKeepsTheProjectChanged()
        {
            using (Workbench form = NewForm(0))
            {
                OpenGpx(form, GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(12))));
                Run(form, "MarkDelAndCorruptItemsButton");
                typeof(Workbench).GetField("ProjectFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, Path.Combine(dir, "gone", "tour.prj"));
                Assert.Single(Run(form, "ProjSaveMenuItem", "OK"));
                Assert.EndsWith("*", form.Text);
            }
        }

        // A second Save goes to Save As again; over an existing file No asks for another
        // one. Once the project is opened, Save writes to its file and Yes keeps the old one as .bak.
        [Fact]
        public void SaveAsksBeforeOverwriting()
        {
            string prj = Path.Combine(dir, "tour.prj"), other = Path.Combine(dir, "other.prj");
            using (Workbench form = NewForm())
            {
                OpenPgmf(form, WritePgmf(Path.Combine(dir, "course.pgmf")));
                Get<SaveFileDialog>(form, "saveProjectFileDialog").FileName = prj;
                Run(form, "ProjSaveMenuItem", "Save");
                Assert.Equal("SYLEVO-Workbench : tour", form.Text);

                using (Modal modal = Modal.Answer(f => FileAnswer(f, prj), f => Modal.ClickButton(f, "OK"), f => Modal.ClickButton(f, "No"), f => FileAnswer(f, other)))
                {
                    Get<MenuItem>(form, "ProjSaveMenuItem").PerformClick();
                    Assert.Equal("File exist!: Overwrite existing file!", modal.Texts[2]);
                }
                Assert.Equal(File.ReadAllBytes(prj), File.ReadAllBytes(other));

                OpenProject(form, other);
                Assert.Equal(new[] { "File exist!: Overwrite existing file!" }, Run(form, "ProjSaveMenuItem", "Yes"));
                Assert.Equal(File.ReadAllBytes(prj), File.ReadAllBytes(other + ".bak"));
                Assert.Equal(File.ReadAllBytes(prj), File.ReadAllBytes(other));
            }
        }

        // Exit closes the window; with unsaved changes it asks first and Cancel keeps it open.
        // Application.Exit posts a quit message, so the window runs on a thread of its own.
        [Fact]
        public void ExitAsksWhenChangedAndCloses()
        {
            string gpx = GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(12)));
            List<string> asked = null;
            bool keptOnCancel = false, closed = false;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    Workbench form = NewForm(0);
                    OpenGpx(form, gpx);
                    Run(form, "MarkDelAndCorruptItemsButton");
                    asked = Run(form, "ProjExitMenuItem", "Cancel");
                    keptOnCancel = !form.IsDisposed && form.Visible;
                    Run(form, "ProjExitMenuItem", "Yes");
                    closed = form.IsDisposed;
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Null(error);
            Assert.Equal(new[] { "Project changed: Project isn's saved!\nDo you want to close without save?" }, asked);
            Assert.True(keptOnCancel);
            Assert.True(closed);
        }

        // With AutoSave on, the timer (interval in minutes) saves a changed project as
        // <name><yyyyMMdd_HHmmss>.prj under AutoSavePath; an unchanged one is not saved.
        [Fact]
        public void AutoSaveTimerSavesChangedProject()
        {
            string saves = Path.Combine(dir, "saves");
            Directory.CreateDirectory(saves);
            string gpx = GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(12)));
            WithSettings(() =>
            {
                using (Workbench form = NewForm(0))
                using (System.Windows.Forms.Timer timer = Get<System.Windows.Forms.Timer>(form, "AutoSaveTimer"))
                {
                    // (the window does not dispose its timers: the test does, else they tick on)
                    Assert.True(timer.Enabled);
                    Assert.Equal(60000, timer.Interval);
                    SetName(form, "Tour");
                    OpenGpx(form, gpx);
                    Tick(timer);
                    Assert.Empty(Directory.GetFiles(saves));

                    Run(form, "MarkDelAndCorruptItemsButton");
                    Tick(timer);
                    string saved = Directory.GetFiles(saves).Single();
                    Assert.Matches(@"/Tour\d{8}_\d{6}\.prj$", saved);
                    Assert.EndsWith("*", form.Text);

                    using (Workbench again = NewForm(0))
                    using (Get<System.Windows.Forms.Timer>(again, "AutoSaveTimer"))
                    {
                        OpenProject(again, saved);
                        Assert.Equal("SYLEVO-Workbench : Tour", again.Text);
                        Assert.Equal(12, Get<ListView>(again, "gpxlistView").Items.Count);
                    }
                }
            }, "AutoSave", "true", "AutoSaveInterval", "1", "AutoSavePath", saves);
        }

        // ---- the window ----

        /// <summary>A window with the GPX track, its HRM data (time and speed), the course and the program.</summary>
        private Workbench Loaded()
        {
            string avi = Path.Combine(dir, "ride.avi");
            File.WriteAllBytes(avi, GpxFiles.Avi(500));
            Workbench form = NewForm(0);
            OpenGpx(form, GpxFiles.Write(dir, "ride.gpx", GpxFiles.Gpx(GpxFiles.Ride(12))));
            Get<OpenFileDialog>(form, "openHRMFileDialog").FileName = GpxFiles.Write(dir, "ride.hrm", Hrm);
            Run(form, "ImportHRMFileMenuItem", "Open", "OK");
            OpenCourse(form, WriteSylevo(Path.Combine(dir, "course.sylevo"), avi));
            OpenPgmf(form, WritePgmf(Path.Combine(dir, "course.pgmf")));
            return form;
        }

        private static void OpenGpx(Workbench form, string gpx)
        {
            Get<OpenFileDialog>(form, "openGPXFileDialog").FileName = gpx;
            Run(form, "OpenGPXFileMenuItem", "Open", "OK");
        }

        private static List<string> OpenProject(Workbench form, string prj)
        {
            Get<OpenFileDialog>(form, "openProjectFileDialog").FileName = prj;
            return Run(form, "ProjOpenMenuItem", "Open", "OK");
        }

        private static void SetName(Workbench form, string name)
        {
            using (Modal.Answer(f => { Modal.Find<TextBox>(f, t => true).Text = name; Modal.ClickButton(f, "OK"); }))
                Get<MenuItem>(form, "ProjNameMenuItem").PerformClick();
        }

        private static void Tick(System.Windows.Forms.Timer timer)
        {
            typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timer, new object[] { EventArgs.Empty });
        }

        /// <summary>What the tabs show: GPX rows, course and program rows, info boxes, the program's fields, the HRM data.</summary>
        private static string[] Shown(Workbench form)
        {
            List<string> shown = new List<string>();
            foreach (ListViewItem item in Get<ListView>(form, "gpxlistView").Items)
                shown.Add(string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            foreach (string grid in new[] { "FrameDistanceGrid", "InfoBoxGrid", "PGMFProgramDataGrid" })
                foreach (DataRow row in ((DataTable)Get<DataGrid>(form, grid).DataSource).Rows)
                    shown.Add(grid + ": " + string.Join("|", row.ItemArray));
            foreach (string box in new[] { "SYLEVOVideoFileNameTextBox", "PGMFCourseNameTextBox", "TotalTimeDistTextBox", "CheckSumTextBox", "StartAlitudeTextBox" })
                shown.Add(box + ": " + Text(form, box));
            HRMData hrm = Get<HRMData>(form, "myHRMData");
            shown.Add("HRM: " + hrm.getStartTime() + " " + hrm.getLength() + " " + hrm.getInterval() + " " + hrm.getTotalDistance());
            return shown.ToArray();
        }

        /// <summary>A Polar HRM file with all of its settings: 12 samples, 3 s apart, from 10:00:00.</summary>
        private static readonly string Hrm = "[Params]\r\nVersion=106\r\nMonitor=12\r\nSMode=111000000\r\nDate=20200601\r\nStartTime=10:00:00.0\r\n"
            + "Length=00:00:36.0\r\nInterval=3\r\nUpper1=0\r\nLower1=0\r\nUpper2=0\r\nLower2=0\r\nUpper3=0\r\nLower3=0\r\n"
            + "Timer1=00:00:00.0\r\nTimer2=00:00:00.0\r\nTimer3=00:00:00.0\r\nActiveLimit=0\r\nMaxHR=180\r\nRestHR=60\r\n"
            + "StartDelay=0\r\nVO2max=50\r\nWeight=75\r\n\r\n[HRData]\r\n"
            + string.Concat(Enumerable.Range(0, 12).Select(i => (120 + i) + "\t" + (160 + i) + "\t" + (80 + i) + "\t" + (400 + i) + "\r\n"));
    }
}
