using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Workbench = global::SYLEVO_Workbench.SYLEVO_Workbench;

namespace SYLEVO_Workbench.Tests
{
    public class MainFormTests
    {
        // The window Main runs: menus, the three tabs with the GPX list, map and the charts; About
        // shows the title and version of the assembly.
        [Fact]
        public void MainFormIsBuiltAndAboutShowsVersion()
        {
            using (Workbench form = new Workbench())
            {
                form.Show();
                Application.DoEvents();

                Assert.Equal("SYLEVO-Workbench", form.Text);
                Assert.Equal(new[] { "&Project", "GP&X File", "&SYLEVO File", "P&GMF File", "&About", "&Settings" },
                    form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
                TabControl tabs = (TabControl)form.Controls.Find("MyTabControl", true).Single();
                Assert.Equal(new[] { "GPX", "SYLEVO", "PGMF" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                foreach (string name in new[] { "gpxlistView", "gMapCtrl", "GpxChart", "SylevoSpeedFrameChart", "PgmfSlopeChart" })
                    Assert.Single(form.Controls.Find(name, true));

                using (Modal modal = Modal.Click("OK"))
                {
                    form.Menu.MenuItems[4].PerformClick();
                    Assert.Contains("SYLEVO-Workbench", modal.Texts.Single());
                    Assert.Contains(typeof(Workbench).Assembly.GetName().Version.ToString(), modal.Texts.Single());
                }
            }
        }

        // Main: an exception that leaves an event handler (a GPX frame rate of "abc") is shown in
        // a box, and the window stays open.
        [Fact]
        public void MainShowsAHandlersExceptionAndTheWindowStays()
        {
            bool stayed = false;
            using (Timer timer = new Timer { Interval = 300 })
            using (Modal modal = Modal.Click("OK"))
            {
                timer.Tick += (sender, e) =>
                {
                    Workbench form = Application.OpenForms.OfType<Workbench>().SingleOrDefault();
                    if (form == null || Application.OpenForms.Count > 1) return;
                    if (modal.Texts.Count > 0)
                    {
                        stayed = form.Visible && !form.IsDisposed;
                        form.Close();
                        return;
                    }
                    // The rate box loses the focus to the frame box, as a user's click does.
                    TextBox rate = (TextBox)form.Controls.Find("FrameRateGPXTextBox", true).Single();
                    rate.Focus();
                    rate.Text = "abc";
                    form.Controls.Find("FrameNumberTextBox", true).Single().Focus();
                };
                timer.Start();
                typeof(Workbench).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

                string notANumber = Assert.Throws<FormatException>(() => double.Parse("abc")).Message;
                Assert.Equal(new[] { ": " + notANumber }, modal.Texts);
                Assert.True(stayed);
            }
        }
    }
}
