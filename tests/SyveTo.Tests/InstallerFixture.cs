using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Xunit;
using InstallerForm = global::SyveTo.SyveTo;

namespace SyveTo.Tests
{
	/// <summary>
	/// The installer form as Main builds it, on a course and trainer-software folders made in a
	/// temp folder. A timer answers the dialogs the form opens: file and folder dialogs get
	/// NextPath, message boxes the queued Answers (else OK), the search dialog Cancel (after
	/// SearchWaitTicks).
	/// </summary>
	public abstract class InstallerFixture : IDisposable
	{
		protected readonly string Root = Path.Combine(Path.GetTempPath(), "syveto-test-" + Guid.NewGuid().ToString("N").Substring(0, 6)) + "/";
		protected string Src => Root + "src/";
		protected string Fortius => Root + "fortius/";
		protected string Tts2 => Root + "pd/Tacx/TTS2/";
		protected string Tts3 => Root + "pd/Tacx/TrainerSoftware/TTS3/";
		protected string Player => Root + "pd/Tacx/TrainerSoftware/TacxVideoPlayer/";
		protected string VideoDst => Fortius + "catalyst/video/";
		protected readonly InstallerForm Form;
		protected readonly Queue<string> Answers = new Queue<string>();
		protected readonly List<string> Seen = new List<string>();
		protected string NextPath;
		/// <summary>Ticks a search dialog is left to end by itself before it gets Cancel.</summary>
		protected int SearchWaitTicks;
		readonly Dictionary<Form, int> waited = new Dictionary<Form, int>();
		readonly Timer timer = new Timer { Interval = 100 };

		protected InstallerFixture()
		{
			// Mono's file dialogs open on the desktop folder and complain in a box when it is missing.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\SyveTo", false);
			Directory.CreateDirectory(Root + "pf");
			Environment.SetEnvironmentVariable("ProgramFiles", Root + "pf");
			Environment.SetEnvironmentVariable("ProgramData", Root + "pd");
			Course("Alpe");
			Directory.CreateDirectory(Fortius + "catalyst/programs");
			Directory.CreateDirectory(VideoDst);
			Write(Tts2 + "installedvideos.xml", VideoList("<video id=\"Converted_Other\">D:\\Videos\\Other.avi</video>"));
			Write(Tts3 + "Settings/installedvideos.xml", VideoList(""));
			Write(Player + "Settings/installedvideos.xml", VideoList(""));
			foreach (string dir in new[] { Tts2 + "SYLEVO", Tts3 + "Trainings/SYLEVO", Player + "Trainings/SYLEVO" })
				Directory.CreateDirectory(dir);
			Form = new InstallerForm();
			Form.Show();
			timer.Tick += AnswerDialogs;
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
			Form.Dispose();
			Directory.Delete(Root, true);
		}

		/// <summary>A course: video, .pgmf, .sylevo, .tts and CmdList texts for EN, DE and ES.</summary>
		protected void Course(string name)
		{
			Write(Src + name + ".avi", "video " + name);
			Write(Src + name + ".pgmf", "pgmf " + name);
			Write(Src + name + ".tts", "tts " + name);
			File.WriteAllBytes(Src + name + ".sylevo", Sylevo(2000, 2010, @"C:\old\" + name + ".avi"));
			Write(Src + "CmdList.txt", "*C body {EN}\nTEXT(\"en\");HIDE(\"1\");\n");
			Write(Src + "DE/CmdList.txt", "*C body {DE}\n");
			Write(Src + name.Split('.')[0] + "/ES/CmdList.txt", "*C body {ES}\n");
		}

		/// <summary>A .sylevo with a video, a frame-distance, an info-box and a course block.</summary>
		protected static byte[] Sylevo(short fileFingerprint, short videoFingerprint, string video)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(fileFingerprint); w.Write((short)100); w.Write(4);
			w.Write(videoFingerprint); w.Write((short)100); w.Write(1); w.Write(534);
			w.Write(Chars(video, 522)); w.Write(25.0f); w.Write(75.0f); w.Write(0);
			w.Write((short)2020); w.Write((short)100); w.Write(2); w.Write(8);
			w.Write(0u); w.Write(0.5f); w.Write(100u); w.Write(0.6f);
			w.Write((short)2030); w.Write((short)100); w.Write(2); w.Write(8);
			w.Write(10); w.Write(1); w.Write(200); w.Write(2);
			w.Write((short)2040); w.Write((short)100); w.Write(1); w.Write(596);
			w.Write(0f); w.Write(1000f); w.Write(Chars("Climb", 66)); w.Write(Chars("", 522));
			return ms.ToArray();
		}

		static byte[] Chars(string s, int size)
		{
			byte[] b = new byte[size];
			Encoding.Unicode.GetBytes(s).CopyTo(b, 0);
			return b;
		}

		protected static string VideoList(string entries)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<installedvideos>\n" + entries + "\n</installedvideos>\n";
		}

		protected static void Write(string file, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, text);
		}

		/// <summary>The entries of an installedvideos.xml with that id.</summary>
		protected static string[] Entries(string file, string id)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc.SelectNodes("/installedvideos/video[@id='" + id + "']").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
		}

		/// <summary>Paths the form builds with backslashes, as this system writes them.</summary>
		protected static string N(string path)
		{
			return path.Replace('\\', '/').Replace("//", "/");
		}

		/// <summary>Folders remembered as the form writes them, ending in a backslash.</summary>
		protected static void Remember(params string[] nameAndPath)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\SyveTo");
			for (int i = 0; i < nameAndPath.Length; i += 2)
				key.SetValue(nameAndPath[i], nameAndPath[i + 1].TrimEnd('/') + "\\");
			key.Close();
		}

		protected static string Remembered(string name)
		{
			return (string)Registry.CurrentUser.OpenSubKey(@"Software\SyveTo").GetValue(name);
		}

		protected T Get<T>(string field)
		{
			return (T)typeof(InstallerForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		protected string Text(string textBox)
		{
			return Get<TextBox>(textBox).Text;
		}

		/// <summary>Clicks a button as a user does; a disabled button does nothing.</summary>
		protected void Click(string button)
		{
			Button b = Get<Button>(button);
			b.Focus();
			b.PerformClick();
			Application.DoEvents();
		}

		protected void Tick(string checkBox, bool on)
		{
			Assert.True(Get<CheckBox>(checkBox).Enabled, checkBox + " is disabled");
			Get<CheckBox>(checkBox).Checked = on;
		}

		protected void ChooseFile(string button, string file)
		{
			NextPath = file;
			Click(button);
		}

		protected void ChooseFolder(string button, string folder)
		{
			Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = folder;
			Click(button);
		}

		void AnswerDialogs(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (f == Form || !f.Visible)
					continue;
				List<Button> buttons = f.Controls.OfType<Button>().ToList();
				ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
				string press;
				if (f is SearchFileDlg)
				{
					waited.TryGetValue(f, out int ticks);
					if ((waited[f] = ticks + 1) <= SearchWaitTicks)
						continue;
					Seen.Add("search");
					press = "Cancel";
				}
				else if (name != null || f.Text == "Browse For Folder")
				{
					if (name != null)
						name.Text = NextPath;
					press = name != null ? "Open" : "OK";
				}
				else
				{
					// Mono's message box keeps its text in a private field
					FieldInfo text = f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(x => x.FieldType == typeof(string) && x.Name.Contains("text"));
					Seen.Add((string)text.GetValue(f));
					press = Answers.Count > 0 ? Answers.Dequeue() : "OK";
				}
				buttons.First(b => b.Text == press).PerformClick();
			}
		}
	}
}
