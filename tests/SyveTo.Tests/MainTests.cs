using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using InstallerForm = global::SyveTo.SyveTo;

namespace SyveTo.Tests
{
	public class MainTests
	{
		// Main: an exception that leaves an event handler (Install to Fortius of a course whose
		// .sylevo is missing, clicked with the mouse) is shown in the error box, and the window stays.
		[Fact]
		public void Main_ShowsAHandlersExceptionAndTheWindowStays()
		{
			string dir = Path.Combine(Path.GetTempPath(), "syveto-main-" + Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(dir + "catalyst/programs");
			Directory.CreateDirectory(dir + "catalyst/video");
			List<string> boxes = new List<string>();
			bool stayed = false;
			Func<Form, string, Control> get = (f, name) => (Control)typeof(InstallerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
			using (Timer timer = new Timer { Interval = 300 })
			{
				timer.Tick += (sender, e) =>
				{
					Form form = Application.OpenForms.OfType<InstallerForm>().SingleOrDefault();
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
					if (form == null) return;
					if (box != null)
					{
						boxes.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
					}
					else if (boxes.Count > 0)
					{
						stayed = form.Visible && !form.IsDisposed;
						form.Close();
					}
					else
					{
						get(form, "FortiusPathTextBox").Text = dir;
						get(form, "SYLEVOFileNameTextBox").Text = dir + "Alpe.sylevo";
						((CheckBox)get(form, "FortiusCheckBox")).Checked = true;
						Control install = get(form, "InstallButton");
						install.Enabled = true;
						// A mouse click goes through the window's message handling, as a user's does.
						Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
						MethodInfo send = xplatUI.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
							new[] { typeof(IntPtr), typeof(Control).Assembly.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null);
						// Sent after this tick, which the box would otherwise block.
						form.BeginInvoke((MethodInvoker)delegate
						{
							foreach (int message in new[] { 0x201, 0x202 })
								send.Invoke(null, new object[] { install.Handle, Enum.ToObject(send.GetParameters()[1].ParameterType, message), (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)0x00050005 });
						});
					}
				};
				timer.Start();
				typeof(InstallerForm).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
			}
			Directory.Delete(dir, true);

			Assert.Single(boxes);
			Assert.StartsWith("Error!: ", boxes[0]);
			Assert.Contains("Alpe.sylevo", boxes[0]);
			Assert.True(stayed);
		}
	}
}
