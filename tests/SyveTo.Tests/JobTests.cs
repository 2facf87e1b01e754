/*
 * One test for each job of the installer form. Most tests first store folders in the registry with
 * Remember, then pick a file through ChooseFile. The inherited timer types NextPath into the open
 * dialog. Each test then reads back text boxes, check boxes, registry values or copied files.
 * Paths the form builds with backslashes pass through N before they are compared with the
 * fixture's forward-slash paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using InstallerForm = global::SyveTo.SyveTo;

namespace SyveTo.Tests
{
	/// <summary>One test a job of the installer form (Manual and the web link open outside programs).</summary>
	public class JobTests : InstallerFixture
	{
		/// <summary>
		/// Stores the Fortius folder and all three all-user trainer folders, so choosing a file can
		/// fill every target without a search.
		/// </summary>
		void RememberAllTargets()
		{
			Remember("FortiusInstall", Fortius, "TTS2AllUser", Tts2, "TTS3AllUser", Tts3, "TacxVideoPlayerAllUser", Player);
		}

		[Fact]
		public void ChoosingTheVideo_FillsTheSiblingsAndTheRememberedTargets()
		{
			// Choosing the .avi fills the .pgmf, .sylevo and .tts that share its folder and name.
			// It also fills the video destination as catalyst/video under the remembered Fortius
			// folder, ticks all five targets and enables Install.
			RememberAllTargets();
			ChooseFile("SearchAVIButton", Src + "Alpe.avi");
			Assert.Equal(new[] { Src + "Alpe.pgmf", Src + "Alpe.sylevo", Src + "Alpe.tts" },
				new[] { "PGMFFileNameTextBox", "SYLEVOFileNameTextBox", "TTSFileNameTextBox" }.Select(t => N(Text(t))));
			Assert.Equal(VideoDst, N(Text("NewDst4AviFileTextBox")));
			Assert.Equal(new[] { Fortius, Tts2, Tts3, Player },
				new[] { "FortiusPathTextBox", "TTS2PathTextBox", "TTS3PathTextBox", "TacxVideoPlayerPathTextBox" }.Select(t => N(Text(t))));
			Assert.All(new[] { "NewDst4AviFileCheckBox", "FortiusCheckBox", "TTS2CheckBox", "TTS3CheckBox", "TacxVideoPlayerCheckBox" },
				c => Assert.True(Get<CheckBox>(c).Checked, c));
			Assert.True(Get<Button>("InstallButton").Enabled);
		}

		[Fact]
		public void WithAnEmptyRegistry_TheSearchesFindTheTrainerProgramsAndEndByThemselves()
		{
			// At the 100 ms timer interval, 30 ticks give each search dialog about three seconds
			// to close by itself before the timer presses Cancel.
			SearchWaitTicks = 30;
			// none installed: each search ends by itself, no box, the trainer targets stay empty
			ChooseFile("SearchAVIButton", Src + "Alpe.avi");
			Assert.Empty(Seen);
			Assert.All(new[] { "TTS2PathTextBox", "TTS3PathTextBox", "TacxVideoPlayerPathTextBox" }, t => Assert.Equal("", Text(t)));
			// Clear resets the form, so that the second choice of the video runs the searches
			// again, now against the program files created here.
			Click("ClearButton");
			foreach (string exe in new[] { "Fortius/Fortius.exe", "TTS2/Tacx Trainer software.exe", "TTS3/TrainerSoftware.exe", "Player/TacxVideoPlayer.exe" })
				Write(Root + "pf/Tacx/" + exe, "exe");
			// ProgramFiles points to Root/pf, so each search now finds its program's executable
			// under pf/Tacx. No "search" entry means no dialog had to be cancelled.
			ChooseFile("SearchAVIButton", Src + "Alpe.avi");
			Assert.DoesNotContain("search", Seen);
			// For Fortius the target is the folder of the executable, while the trainer targets
			// are the all-user folders under ProgramData, not the program folders.
			Assert.Equal(new[] { Root + "pf/Tacx/Fortius/", Tts2, Tts3, Player },
				new[] { "FortiusPathTextBox", "TTS2PathTextBox", "TTS3PathTextBox", "TacxVideoPlayerPathTextBox" }.Select(t => N(Text(t))));
		}

		[Fact]
		public void ChoosingThePgmf_FillsTheSiblings_AndALookupFindingNothingLeavesFortiusToTheUser()
		{
			// The registry is empty here, so the Fortius lookup finds nothing.
			ChooseFile("SearchPGMFButton", Src + "Alpe.pgmf");
			Assert.Equal(Src + "Alpe.sylevo", N(Text("SYLEVOFileNameTextBox")));
			Assert.Equal(Src + "Alpe.tts", N(Text("TTSFileNameTextBox")));
			Assert.Equal("", Text("FortiusPathTextBox"));
			// With nothing found, the Fortius folder button stays enabled for the user to fill the
			// path by hand.
			Assert.True(Get<Button>("SearchPath4FortiusButton").Enabled);
			// The lookup leaves no dialog or box open behind the form.
			Assert.Equal(new[] { Form }, Application.OpenForms.Cast<Form>().Where(f => f.Visible));
		}

		[Fact]
		public void ChoosingTheSylevo_FillsTheSiblingsAndTheRememberedFortiusFolder()
		{
			// Only the Fortius folder is remembered, and that is enough for choosing the .sylevo
			// to fill and tick the Fortius target.
			Remember("FortiusInstall", Fortius);
			ChooseFile("SearchSYLEVOButton", Src + "Alpe.sylevo");
			Assert.Equal(Src + "Alpe.pgmf", N(Text("PGMFFileNameTextBox")));
			Assert.Equal(Src + "Alpe.tts", N(Text("TTSFileNameTextBox")));
			Assert.Equal(Fortius, N(Text("FortiusPathTextBox")));
			Assert.True(Get<CheckBox>("FortiusCheckBox").Checked);
			// Choosing the .sylevo does not fill the video destination, unlike choosing the .avi.
			Assert.Equal("", Text("NewDst4AviFileTextBox"));
		}

		[Fact]
		public void ChoosingTheTts_FindsTheAllUserFoldersOfTheRememberedPrograms()
		{
			// Only the install folders are remembered, each pointing at Root/pf. The form must
			// derive the all-user folders under ProgramData from them and store the result.
			Remember("FortiusInstall", Fortius, "TTS2Install", Root + "pf/", "TTS3Install", Root + "pf/", "TacxVideoPlayerInstall", Root + "pf/");
			ChooseFile("SearchTTSButton", Src + "Alpe.tts");
			Assert.Equal(Src + "Alpe.pgmf", N(Text("PGMFFileNameTextBox")));
			Assert.Equal(new[] { Tts2, Tts3, Player },
				new[] { "TTS2PathTextBox", "TTS3PathTextBox", "TacxVideoPlayerPathTextBox" }.Select(t => N(Text(t))));
			Assert.All(new[] { "TTS2CheckBox", "TTS3CheckBox", "TacxVideoPlayerCheckBox" }, c => Assert.True(Get<CheckBox>(c).Checked, c));
			// The derived TTS2 all-user folder is written back to the registry under TTS2AllUser.
			Assert.Equal(N(Tts2), N(Remembered("TTS2AllUser")));
		}

		[Fact]
		public void TheVideoDestinationIsChosenAndRemembered()
		{
			Remember("TTS2AllUser", Tts2, "TTS3AllUser", Tts3, "TacxVideoPlayerAllUser", Player);
			// All three all-user folders are remembered, but Fortius is not, so the video
			// destination starts empty and the folder button must set it.
			ChooseFile("SearchAVIButton", Src + "Alpe.avi");
			Tick("NewDst4AviFileCheckBox", true);
			// ChooseFolder sets SelectedPath on the form's FolderBrowserDialog, and the timer
			// presses OK on "Browse For Folder".
			ChooseFolder("SearchPath4AviButton", Root + "videos");
			// The chosen folder comes back with a trailing backslash, both in the text box and in
			// the AviDst registry value.
			Assert.Equal(Root + "videos\\", Text("NewDst4AviFileTextBox"));
			Assert.Equal(Root + "videos\\", Remembered("AviDst"));
		}

		[Fact]
		public void TheFortiusFolderIsChosenAndRemembered()
		{
			// Choosing the .sylevo with no remembered Fortius folder leaves that target empty, so
			// the folder button must supply it before Install is enabled.
			ChooseFile("SearchSYLEVOButton", Src + "Alpe.sylevo");
			Tick("FortiusCheckBox", true);
			ChooseFolder("SearchPath4FortiusButton", Root + "fortius");
			Assert.Equal(Root + "fortius\\", Text("FortiusPathTextBox"));
			Assert.Equal(Root + "fortius\\", Remembered("FortiusInstall"));
			Assert.True(Get<Button>("InstallButton").Enabled);
		}

		/// <summary>
		/// Each case chooses one trainer folder that already holds its installedvideos.xml and
		/// expects it, with a trailing backslash, in the text box and under the matching AllUser
		/// registry value.
		/// </summary>
		[Theory]
		[InlineData("TTS2CheckBox", "SearchPath4TTS2xButton", "TTS2PathTextBox", "pd/Tacx/TTS2", "TTS2AllUser")]
		[InlineData("TTS3CheckBox", "SearchPath4TTS3xButton", "TTS3PathTextBox", "pd/Tacx/TrainerSoftware/TTS3", "TTS3AllUser")]
		[InlineData("TacxVideoPlayerCheckBox", "SearchPath4TacxVideoPlayerButton", "TacxVideoPlayerPathTextBox", "pd/Tacx/TrainerSoftware/TacxVideoPlayer", "TacxVideoPlayerAllUser")]
		public void ATrainerFolderHoldingTheVideoListIsChosenAndRemembered(string checkBox, string button, string textBox, string folder, string value)
		{
			// the targets become selectable once the .tts is known (here as a sibling)
			ChooseFile("SearchPGMFButton", Src + "Alpe.pgmf");
			// Tick asserts first that the check box is enabled, which requires the .tts found as a
			// sibling of the .pgmf.
			Tick(checkBox, true);
			// Choosing the folder must keep the target ticked.
			ChooseFolder(button, Root + folder);
			Assert.Equal(Root + folder + "\\", Text(textBox));
			Assert.True(Get<CheckBox>(checkBox).Checked);
			Assert.Equal(Root + folder + "\\", Remembered(value));
		}

		[Fact]
		public void Install_CopiesTheCourseAndRegistersTheVideo()
		{
			RememberAllTargets();
			ChooseFile("SearchAVIButton", Src + "Alpe.avi");
			Answers.Enqueue("Yes");
			// The only prompt asks to create catalyst/video/Alpe, and the queued "Yes" lets the
			// install go on.
			Click("InstallButton");
			Assert.Equal(new[] { "Directory " + VideoDst + "Alpe not found! Create now?" }, Seen.Select(N));
			string video = VideoDst + "Alpe/Alpe.avi";
			Assert.Equal("video Alpe", File.ReadAllText(video));
			// The three CmdList files come from three source places: the EN file beside the video,
			// the DE file in a DE subfolder, and the ES file in Alpe/ES. Each ends up in its
			// language folder under the video folder.
			Assert.Equal(new[] { "*C body {EN}", "*C body {DE}", "*C body {ES}" },
				new[] { "EN", "DE", "ES" }.Select(l => File.ReadAllLines(VideoDst + "Alpe/" + l + "/CmdList.txt")[0]));
			// The copied .sylevo names the copied video, not the old C:\old path it held before.
			Assert.Equal(video, N(new SYLEVO_Data(VideoDst + "Alpe.sylevo").VideoFileName));
			Assert.Equal("pgmf Alpe", File.ReadAllText(Fortius + "catalyst/programs/Alpe.pgmf"));
			foreach (string tts in new[] { Tts2 + "SYLEVO/", Tts3 + "Trainings/SYLEVO/", Player + "Trainings/SYLEVO/" })
				Assert.Equal("tts Alpe", File.ReadAllText(tts + "Alpe.tts"));
			foreach (string list in new[] { Tts2 + "installedvideos.xml", Tts3 + "Settings/installedvideos.xml", Player + "Settings/installedvideos.xml" })
				Assert.Equal(new[] { video }, Entries(list, "Converted_Alpe").Select(N));
			// Adding Alpe to the TTS2 list keeps the existing Converted_Other entry unchanged.
			Assert.Equal(new[] { @"D:\Videos\Other.avi" }, Entries(Tts2 + "installedvideos.xml", "Converted_Other"));
		}

		[Fact]
		public void Clear_EmptiesTheFormAndUnchecksTheTargets()
		{
			// With every target filled and ticked, Clear is checked against a fully filled form.
			RememberAllTargets();
			ChooseFile("SearchAVIButton", Src + "Alpe.avi");
			Click("ClearButton");
			Assert.All(new[] { "AVIFileNameTextBox", "PGMFFileNameTextBox", "SYLEVOFileNameTextBox", "TTSFileNameTextBox", "NewDst4AviFileTextBox",
				"FortiusPathTextBox", "TTS2PathTextBox", "TTS3PathTextBox", "TacxVideoPlayerPathTextBox" }, t => Assert.Equal("", Text(t)));
			Assert.All(new[] { "NewDst4AviFileCheckBox", "FortiusCheckBox", "TTS2CheckBox", "TTS3CheckBox", "TacxVideoPlayerCheckBox" },
				c => Assert.False(Get<CheckBox>(c).Checked, c));
		}

		[Fact]
		public void Exit_EndsTheProgram()
		{
			// This test runs its own form in a separate message loop. Application.Run returns only
			// after the Exit click has closed the form, and the form is then disposed.
			InstallerForm main = new InstallerForm();
			main.Shown += (s, e) => ((Button)typeof(InstallerForm).GetField("ExitButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main)).PerformClick();
			Application.Run(main);
			Assert.True(main.IsDisposed);
		}

		[Fact]
		public void CancelEndsASearchThatCannotFinish()
		{
			// with no program files folder the search never ends by itself
			Environment.SetEnvironmentVariable("ProgramFiles", null);
			ChooseFile("SearchTTSButton", Src + "Alpe.tts");
			// Choosing the .tts starts four searches, and each of them is cancelled.
			Assert.Equal(4, Seen.Count(s => s == "search"));
			// Cancelled searches leave every target path empty and the trainer check boxes
			// unticked.
			Assert.All(new[] { "FortiusPathTextBox", "TTS2PathTextBox", "TTS3PathTextBox", "TacxVideoPlayerPathTextBox" }, t => Assert.Equal("", Text(t)));
			Assert.All(new[] { "TTS2CheckBox", "TTS3CheckBox", "TacxVideoPlayerCheckBox" }, c => Assert.False(Get<CheckBox>(c).Checked, c));
		}
	}
}
