/*
 * Tests for the lower-level rules that Install relies on. They cover rewriting a .sylevo file,
 * rejecting one whose fingerprints are wrong, and updating an installedvideos.xml list. They also
 * cover the prompts a full install shows, the path taken when the video is not copied, and how the
 * video folder is named. The .sylevo tests call SYLEVO_Data directly, and the list tests call
 * writeVideoInfo4TTS. The Install tests click the form, and the inherited timer answers its
 * message boxes from Answers in queue order.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SyveTo.Tests
{
	/// <summary>The rules Install rests on: the .sylevo rewrite, the installedvideos.xml update and its prompts.</summary>
	public class InstallRuleTests : InstallerFixture
	{
		/// <summary>
		/// A rewrite with a new video path must leave every byte outside the video-name field
		/// unchanged, and the file length must stay the same.
		/// </summary>
		[Fact]
		public void SylevoRewrite_ChangesOnlyTheVideoName()
		{
			SYLEVO_Data data = new SYLEVO_Data(Src + "Alpe.sylevo");
			Assert.Equal(@"C:\old\Alpe.avi", data.VideoFileName);
			data.VideoFileName = @"D:\Videos\Alpe\Alpe.avi";
			Assert.True(data.saveData(Root + "new.sylevo"));
			// In the bytes built by Sylevo, the file header takes 8 bytes (short, short, int) and
			// the video block header takes 12 (short, short, int, int), so the 522-byte UTF-16
			// name field covers offsets 20 to 541.
			byte[] before = File.ReadAllBytes(Src + "Alpe.sylevo"), after = File.ReadAllBytes(Root + "new.sylevo");
			Assert.Equal(before.Length, after.Length);
			// The two sequences are equal only if every differing index lies inside the name
			// field, so a change anywhere else adds an index to the left sequence alone.
			Assert.Equal(Enumerable.Range(0, before.Length).Where(i => before[i] != after[i]), Enumerable.Range(0, before.Length).Where(i => i >= 20 && i < 20 + 522 && before[i] != after[i]));
			Assert.Equal(@"D:\Videos\Alpe\Alpe.avi", new SYLEVO_Data(Root + "new.sylevo").VideoFileName);
		}

		/// <summary>
		/// 40000 mappings is more than a short can count, so the count and the frame numbers must
		/// survive as full-width values through save and read.
		/// </summary>
		[Fact]
		public void SylevoRewrite_KeepsMoreThan32767Mappings()
		{
			SYLEVO_Data data = new SYLEVO_Data(Src + "Alpe.sylevo");
			data.myFDMapping = Enumerable.Range(0, 40000).Select(i => new Frame_Distance_Mapping { FrameNummber = (uint)i, DistancePerFrame = 0.5f }).ToArray();
			Assert.True(data.saveData(Root + "new.sylevo"));
			Frame_Distance_Mapping[] read = new SYLEVO_Data(Root + "new.sylevo").myFDMapping;
			Assert.Equal(40000, read.Length);
			Assert.Equal(39999u, read[39999].FrameNummber);
		}

		/// <summary>
		/// The file built by Course uses 2000 for the file fingerprint and 2010 for the video
		/// block, so each case spoils exactly one of them.
		/// </summary>
		[Theory]
		[InlineData(1999, 2010)]
		[InlineData(2000, 2099)]
		public void SylevoRead_StopsAtAWrongFingerprint(short fileFingerprint, short blockFingerprint)
		{
			File.WriteAllBytes(Root + "bad.sylevo", Sylevo(fileFingerprint, blockFingerprint, "x.avi"));
			SYLEVO_Data data = new SYLEVO_Data();
			// On a failed read the object is left without a video name, not with a partly parsed
			// one.
			Assert.False(data.readSYLEVOFile(Root + "bad.sylevo"));
			Assert.Null(data.VideoFileName);
		}

		[Fact]
		public void InstalledVideos_TheEntryIsReplacedOrAppended_KeepingOneBackup()
		{
			// first is the list as the fixture wrote it, holding only Converted_Other.
			string list = Tts2 + "installedvideos.xml", first = File.ReadAllText(list);
			Assert.True(Form.writeVideoInfo4TTS(list, "Alpe", @"E:\Alpe\Alpe.avi"));
			string second = File.ReadAllText(list);
			// Passing "Alpe.tts" must target the same Converted_Alpe entry as "Alpe", so this call
			// replaces that entry rather than adding a second one.
			Assert.True(Form.writeVideoInfo4TTS(list, "Alpe.tts", @"E:\new\Alpe.avi"));
			// The .bak holds the list as it was just before the latest write, not the original, so
			// only one earlier state is kept.
			Assert.Equal(second, File.ReadAllText(list + ".bak"));
			Assert.Equal(new[] { @"E:\new\Alpe.avi" }, Entries(list, "Converted_Alpe"));
			Assert.Equal(new[] { @"D:\Videos\Other.avi" }, Entries(list, "Converted_Other"));
			Assert.NotEqual(first, second);
		}

		/// <summary>
		/// Both entries differ from the plain id-plus-text form the fixture writes: one nests the
		/// path in a child element and the other has an extra attribute before id.
		/// </summary>
		[Theory]
		[InlineData("<video id=\"Converted_Alpe\"><path>D:\\Alpe.avi</path></video>")]
		[InlineData("<video kind=\"avi\" id=\"Converted_Alpe\">D:\\Alpe.avi</video>")]
		public void InstalledVideos_AnEntryOfAnotherShapeStopsTheUpdate(string entry)
		{
			string list = Tts2 + "installedvideos.xml";
			Write(list, VideoList(entry));
			Assert.ThrowsAny<Exception>(() => Form.writeVideoInfo4TTS(list, "Alpe", @"E:\Alpe.avi"));
			// The failed update must leave the list byte for byte as it was.
			Assert.Equal(VideoList(entry), File.ReadAllText(list));
		}

		/// <summary>
		/// Stores all four target folders in the registry and then picks the video, which fills the
		/// sibling files and ticks every target.
		/// </summary>
		void ChooseRememberedTargets(string video)
		{
			Remember("FortiusInstall", Fortius, "TTS2AllUser", Tts2, "TTS3AllUser", Tts3, "TacxVideoPlayerAllUser", Player);
			ChooseFile("SearchAVIButton", Src + video);
		}

		[Fact]
		public void Install_OverAnExistingInstall_AsksBeforeOverwriting()
		{
			// The first install answers Yes to creating the video folder, so that the second run
			// finds everything already in place.
			ChooseRememberedTargets("Alpe.avi");
			Answers.Enqueue("Yes");
			Click("InstallButton");
			Write(Src + "Alpe.avi", "video v2");
			Write(Src + "Alpe.pgmf", "pgmf v2");
			// Clears the prompts of the first run, so that only the overwrite questions of the
			// second run are compared.
			Seen.Clear();
			foreach (string answer in new[] { "Yes", "Yes", "Yes" })
				Answers.Enqueue(answer);
			Click("InstallButton");
			// No folder prompt appears now, and the three questions come in this order: .sylevo,
			// then .pgmf, then the list entry. Each "Yes" lets the new video and .pgmf replace the
			// old ones.
			Assert.Equal(new[] { VideoDst + "Alpe.sylevo exists! Overwrite?", Fortius + "catalyst/programs/Alpe.pgmf exists! Overwrite?",
				"Alpe.tts exists in installedvideos! Overwrite?" }, Seen.Select(N));
			Assert.Equal("video v2", File.ReadAllText(VideoDst + "Alpe/Alpe.avi"));
			Assert.Equal("pgmf v2", File.ReadAllText(Fortius + "catalyst/programs/Alpe.pgmf"));
			Assert.Equal(new[] { VideoDst + "Alpe/Alpe.avi" }, Entries(Tts3 + "Settings/installedvideos.xml", "Converted_Alpe").Select(N));
			Assert.True(File.Exists(Tts3 + "Settings/installedvideos.xml.bak"));
		}

		[Fact]
		public void Install_DecliningTheVideoFolder_StopsTheInstall()
		{
			ChooseRememberedTargets("Alpe.avi");
			// "No" to creating the video folder ends the install before any file or list entry is
			// written.
			Answers.Enqueue("No");
			Click("InstallButton");
			Assert.Single(Seen);
			Assert.False(Directory.Exists(VideoDst + "Alpe"));
			Assert.False(File.Exists(VideoDst + "Alpe.sylevo"));
			Assert.False(File.Exists(Tts2 + "SYLEVO/Alpe.tts"));
			Assert.Empty(Entries(Tts2 + "installedvideos.xml", "Converted_Alpe"));
		}

		[Fact]
		public void Install_WithoutTheVideo_CopiesTheSylevoAsItIsAndRegistersTheOriginalVideo()
		{
			ChooseRememberedTargets("Alpe.avi");
			// With the video destination unticked, no folder is created and no prompt is shown.
			Tick("NewDst4AviFileCheckBox", false);
			Click("InstallButton");
			Assert.Empty(Seen);
			Assert.False(Directory.Exists(VideoDst + "Alpe"));
			// The .sylevo is copied unchanged, still naming the old video path, while the list
			// registers the source video where it already is.
			Assert.Equal(File.ReadAllBytes(Src + "Alpe.sylevo"), File.ReadAllBytes(VideoDst + "Alpe.sylevo"));
			Assert.Equal(new[] { Src + "Alpe.avi" }, Entries(Player + "Settings/installedvideos.xml", "Converted_Alpe"));
		}

		[Fact]
		public void Install_NamesTheVideoFolderAfterTheFirstDotPartOfTheName()
		{
			// Course("Alpe.v2") puts the ES CmdList under src/Alpe/ES, because Course also splits
			// the name at its first dot.
			Course("Alpe.v2");
			ChooseRememberedTargets("Alpe.v2.avi");
			Answers.Enqueue("Yes");
			Click("InstallButton");
			// The folder takes only "Alpe", the part before the first dot, but the video keeps its
			// full name "Alpe.v2.avi".
			string video = VideoDst + "Alpe/Alpe.v2.avi";
			Assert.True(File.Exists(video));
			Assert.True(File.Exists(VideoDst + "Alpe/EN/CmdList.txt"));
			Assert.Equal(video, N(new SYLEVO_Data(VideoDst + "Alpe.v2.sylevo").VideoFileName));
			Assert.Equal(new[] { video }, Entries(Tts2 + "installedvideos.xml", "Converted_Alpe").Select(N));
		}
	}
}
