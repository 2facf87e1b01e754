/*
 * Collects up to four source files (a video, a PGMF file, a SYLEVO file and a TTS file) and
 * installs them into the destination folders of several trainer programs. Picking one source file
 * derives a project name from it and fills empty sibling boxes from the same folder. Text-changed
 * handlers then look for each destination folder, first in the current box, then in values under
 * HKCU\Software\SyveTo, then in fixed subfolders or through a file search dialog. Checkboxes
 * enable their path boxes, and checkInstallButton enables Install as soon as any target is
 * checked. InstallButton_Click runs the targets in a fixed order; NewAviFileNameFull and
 * overwriteVidePath4TTS carry state between those steps.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SyveTo
{
	/// <summary>
	/// The form class holds the whole program: the designer layout, the registry memory of chosen
	/// folders, and the install steps. Most work happens in event handlers, and setting a control's
	/// Text or Checked from code fires its handler at once, so one assignment can trigger a chain
	/// of searches and enable changes.
	/// </summary>
	public class SyveTo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label AVIFileLabel;
		private System.Windows.Forms.TextBox AVIFileNameTextBox;
		private System.Windows.Forms.Button SearchAVIButton;
		private System.Windows.Forms.Button SearchPGMFButton;
		private System.Windows.Forms.TextBox PGMFFileNameTextBox;
		private System.Windows.Forms.Label PGMFFileLabel;
		private System.Windows.Forms.Button SearchSYLEVOButton;
		private System.Windows.Forms.TextBox SYLEVOFileNameTextBox;
		private System.Windows.Forms.Label SYLEVOFileLabel;
		private System.Windows.Forms.CheckBox TTS2CheckBox;
		private System.Windows.Forms.CheckBox TTS3CheckBox;
		private System.Windows.Forms.Button SearchTTSButton;
		private System.Windows.Forms.TextBox TTSFileNameTextBox;
		private System.Windows.Forms.Label TTSFileLabel;
		private System.Windows.Forms.Button InstallButton;
		private System.Windows.Forms.OpenFileDialog openSYLEVOFileDialog;
		private System.Windows.Forms.OpenFileDialog openPGMFFileDialog;
		private System.Windows.Forms.OpenFileDialog openTTSFileDialog;
		private System.Windows.Forms.OpenFileDialog openAVIFileDialog;
		private System.Windows.Forms.GroupBox SourceGroupBox;
		private System.Windows.Forms.GroupBox DestinationGroupBox;
		private System.Windows.Forms.Button ExitButton;
		private System.Windows.Forms.Button ClearButton;
		private System.Windows.Forms.TextBox FortiusPathTextBox;
		private System.Windows.Forms.TextBox TTS2PathTextBox;
		private System.Windows.Forms.TextBox TTS3PathTextBox;
		private System.Windows.Forms.TextBox NewDst4AviFileTextBox;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Button SearchPath4AviButton;
		private System.Windows.Forms.Button SearchPath4FortiusButton;
		private System.Windows.Forms.Button SearchPath4TTS2xButton;
		private System.Windows.Forms.Button SearchPath4TTS3xButton;
		private System.Windows.Forms.Button SearchPath4TacxVideoPlayerButton;
		private System.Windows.Forms.TextBox TacxVideoPlayerPathTextBox;
		private System.Windows.Forms.CheckBox TacxVideoPlayerCheckBox;
		private System.Windows.Forms.CheckBox NewDst4AviFileCheckBox;
		private System.Windows.Forms.CheckBox FortiusCheckBox;
		private System.Windows.Forms.LinkLabel SYLEVO_Talverex_Link;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Full target path of the copied video, set by copyAviFile and read by installFortiusFiles
		/// during the same Install click; it stays null until a video copy has been attempted.
		/// </summary>
		private string NewAviFileNameFull;
		/// <summary>
		/// Remembers a Yes answer to the installedvideos overwrite question, so the later TTS
		/// targets in this session skip that question; a No answer sets it back to false.
		/// </summary>
		private bool overwriteVidePath4TTS;
		private System.Windows.Forms.Button ManualButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;

		public SyveTo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyveTo));
			this.AVIFileLabel = new System.Windows.Forms.Label();
			this.AVIFileNameTextBox = new System.Windows.Forms.TextBox();
			this.SearchAVIButton = new System.Windows.Forms.Button();
			this.SearchPGMFButton = new System.Windows.Forms.Button();
			this.PGMFFileNameTextBox = new System.Windows.Forms.TextBox();
			this.PGMFFileLabel = new System.Windows.Forms.Label();
			this.SearchSYLEVOButton = new System.Windows.Forms.Button();
			this.SYLEVOFileNameTextBox = new System.Windows.Forms.TextBox();
			this.SYLEVOFileLabel = new System.Windows.Forms.Label();
			this.TTS2CheckBox = new System.Windows.Forms.CheckBox();
			this.TTS3CheckBox = new System.Windows.Forms.CheckBox();
			this.SearchTTSButton = new System.Windows.Forms.Button();
			this.TTSFileNameTextBox = new System.Windows.Forms.TextBox();
			this.TTSFileLabel = new System.Windows.Forms.Label();
			this.InstallButton = new System.Windows.Forms.Button();
			this.openSYLEVOFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openAVIFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openPGMFFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.openTTSFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SourceGroupBox = new System.Windows.Forms.GroupBox();
			this.DestinationGroupBox = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.NewDst4AviFileCheckBox = new System.Windows.Forms.CheckBox();
			this.SearchPath4TacxVideoPlayerButton = new System.Windows.Forms.Button();
			this.TacxVideoPlayerPathTextBox = new System.Windows.Forms.TextBox();
			this.TacxVideoPlayerCheckBox = new System.Windows.Forms.CheckBox();
			this.SearchPath4TTS3xButton = new System.Windows.Forms.Button();
			this.SearchPath4TTS2xButton = new System.Windows.Forms.Button();
			this.SearchPath4FortiusButton = new System.Windows.Forms.Button();
			this.SearchPath4AviButton = new System.Windows.Forms.Button();
			this.NewDst4AviFileTextBox = new System.Windows.Forms.TextBox();
			this.TTS3PathTextBox = new System.Windows.Forms.TextBox();
			this.TTS2PathTextBox = new System.Windows.Forms.TextBox();
			this.FortiusPathTextBox = new System.Windows.Forms.TextBox();
			this.FortiusCheckBox = new System.Windows.Forms.CheckBox();
			this.ExitButton = new System.Windows.Forms.Button();
			this.ClearButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.SYLEVO_Talverex_Link = new System.Windows.Forms.LinkLabel();
			this.ManualButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SourceGroupBox.SuspendLayout();
			this.DestinationGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// AVIFileLabel
			// 
			this.AVIFileLabel.Location = new System.Drawing.Point(8, 16);
			this.AVIFileLabel.Name = "AVIFileLabel";
			this.AVIFileLabel.Size = new System.Drawing.Size(56, 16);
			this.AVIFileLabel.TabIndex = 1;
			this.AVIFileLabel.Text = "Video-file:";
			// 
			// AVIFileNameTextBox
			// 
			this.AVIFileNameTextBox.Location = new System.Drawing.Point(96, 16);
			this.AVIFileNameTextBox.Name = "AVIFileNameTextBox";
			this.AVIFileNameTextBox.Size = new System.Drawing.Size(440, 20);
			this.AVIFileNameTextBox.TabIndex = 0;
			this.AVIFileNameTextBox.TextChanged += new System.EventHandler(this.AVIFileNameTextBox_TextChanged);
			// 
			// SearchAVIButton
			// 
			this.SearchAVIButton.Location = new System.Drawing.Point(544, 16);
			this.SearchAVIButton.Name = "SearchAVIButton";
			this.SearchAVIButton.Size = new System.Drawing.Size(75, 23);
			this.SearchAVIButton.TabIndex = 1;
			this.SearchAVIButton.Text = "Search";
			this.SearchAVIButton.Click += new System.EventHandler(this.SearchAVIButton_Click);
			// 
			// SearchPGMFButton
			// 
			this.SearchPGMFButton.Location = new System.Drawing.Point(544, 40);
			this.SearchPGMFButton.Name = "SearchPGMFButton";
			this.SearchPGMFButton.Size = new System.Drawing.Size(75, 23);
			this.SearchPGMFButton.TabIndex = 3;
			this.SearchPGMFButton.Text = "Search";
			this.SearchPGMFButton.Click += new System.EventHandler(this.SearchPGMFButton_Click);
			// 
			// PGMFFileNameTextBox
			// 
			this.PGMFFileNameTextBox.Location = new System.Drawing.Point(96, 40);
			this.PGMFFileNameTextBox.Name = "PGMFFileNameTextBox";
			this.PGMFFileNameTextBox.Size = new System.Drawing.Size(440, 20);
			this.PGMFFileNameTextBox.TabIndex = 2;
			this.PGMFFileNameTextBox.TextChanged += new System.EventHandler(this.PGMFFileNameTextBox_TextChanged);
			// 
			// PGMFFileLabel
			// 
			this.PGMFFileLabel.Location = new System.Drawing.Point(8, 40);
			this.PGMFFileLabel.Name = "PGMFFileLabel";
			this.PGMFFileLabel.Size = new System.Drawing.Size(64, 16);
			this.PGMFFileLabel.TabIndex = 4;
			this.PGMFFileLabel.Text = "PGMF-file:";
			// 
			// SearchSYLEVOButton
			// 
			this.SearchSYLEVOButton.Location = new System.Drawing.Point(544, 64);
			this.SearchSYLEVOButton.Name = "SearchSYLEVOButton";
			this.SearchSYLEVOButton.Size = new System.Drawing.Size(75, 23);
			this.SearchSYLEVOButton.TabIndex = 5;
			this.SearchSYLEVOButton.Text = "Search";
			this.SearchSYLEVOButton.Click += new System.EventHandler(this.SearchSYLEVOButton_Click);
			// 
			// SYLEVOFileNameTextBox
			// 
			this.SYLEVOFileNameTextBox.Location = new System.Drawing.Point(96, 64);
			this.SYLEVOFileNameTextBox.Name = "SYLEVOFileNameTextBox";
			this.SYLEVOFileNameTextBox.Size = new System.Drawing.Size(440, 20);
			this.SYLEVOFileNameTextBox.TabIndex = 4;
			this.SYLEVOFileNameTextBox.TextChanged += new System.EventHandler(this.SYLEVOFileNameTextBox_TextChanged);
			// 
			// SYLEVOFileLabel
			// 
			this.SYLEVOFileLabel.Location = new System.Drawing.Point(8, 64);
			this.SYLEVOFileLabel.Name = "SYLEVOFileLabel";
			this.SYLEVOFileLabel.Size = new System.Drawing.Size(64, 16);
			this.SYLEVOFileLabel.TabIndex = 7;
			this.SYLEVOFileLabel.Text = "SYLEVO-file:";
			// 
			// TTS2CheckBox
			// 
			this.TTS2CheckBox.Location = new System.Drawing.Point(6, 134);
			this.TTS2CheckBox.Name = "TTS2CheckBox";
			this.TTS2CheckBox.Size = new System.Drawing.Size(64, 24);
			this.TTS2CheckBox.TabIndex = 5;
			this.TTS2CheckBox.Text = "TTS 2.x";
			this.TTS2CheckBox.CheckedChanged += new System.EventHandler(this.TTS2CheckBox_CheckedChanged);
			// 
			// TTS3CheckBox
			// 
			this.TTS3CheckBox.Location = new System.Drawing.Point(6, 158);
			this.TTS3CheckBox.Name = "TTS3CheckBox";
			this.TTS3CheckBox.Size = new System.Drawing.Size(64, 24);
			this.TTS3CheckBox.TabIndex = 8;
			this.TTS3CheckBox.Text = "TTS 3.x";
			this.TTS3CheckBox.CheckedChanged += new System.EventHandler(this.TTS3CheckBox_CheckedChanged);
			// 
			// SearchTTSButton
			// 
			this.SearchTTSButton.Location = new System.Drawing.Point(544, 88);
			this.SearchTTSButton.Name = "SearchTTSButton";
			this.SearchTTSButton.Size = new System.Drawing.Size(75, 23);
			this.SearchTTSButton.TabIndex = 7;
			this.SearchTTSButton.Text = "Search";
			this.SearchTTSButton.Click += new System.EventHandler(this.SearchTTSButton_Click);
			// 
			// TTSFileNameTextBox
			// 
			this.TTSFileNameTextBox.Location = new System.Drawing.Point(96, 88);
			this.TTSFileNameTextBox.Name = "TTSFileNameTextBox";
			this.TTSFileNameTextBox.Size = new System.Drawing.Size(440, 20);
			this.TTSFileNameTextBox.TabIndex = 6;
			this.TTSFileNameTextBox.TextChanged += new System.EventHandler(this.TTSFileNameTextBox_TextChanged);
			// 
			// TTSFileLabel
			// 
			this.TTSFileLabel.Location = new System.Drawing.Point(8, 88);
			this.TTSFileLabel.Name = "TTSFileLabel";
			this.TTSFileLabel.Size = new System.Drawing.Size(64, 16);
			this.TTSFileLabel.TabIndex = 12;
			this.TTSFileLabel.Text = "TTS-file:";
			// 
			// InstallButton
			// 
			this.InstallButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.InstallButton.Location = new System.Drawing.Point(472, 341);
			this.InstallButton.Name = "InstallButton";
			this.InstallButton.Size = new System.Drawing.Size(75, 24);
			this.InstallButton.TabIndex = 0;
			this.InstallButton.Text = "Install";
			this.InstallButton.UseVisualStyleBackColor = false;
			this.InstallButton.Click += new System.EventHandler(this.InstallButton_Click);
			// 
			// openSYLEVOFileDialog
			// 
			this.openSYLEVOFileDialog.Filter = "\"SYLEVO-Files (*.sylevo)|*.sylevo|All files (*.*)|*.*\";";
			// 
			// openAVIFileDialog
			// 
			this.openAVIFileDialog.Filter = "\"AVI-Files (*.avi)|*.avi|All files (*.*)|*.*\";";
			// 
			// openPGMFFileDialog
			// 
			this.openPGMFFileDialog.Filter = "\"PGMF-Files (*.pgmf)|*.pgmf|All files (*.*)|*.*\";";
			// 
			// openTTSFileDialog
			// 
			this.openTTSFileDialog.Filter = "\"TTS-Files (*.tts)|*.tts|All files (*.*)|*.*\";";
			// 
			// SourceGroupBox
			// 
			this.SourceGroupBox.Controls.Add(this.AVIFileNameTextBox);
			this.SourceGroupBox.Controls.Add(this.PGMFFileNameTextBox);
			this.SourceGroupBox.Controls.Add(this.TTSFileLabel);
			this.SourceGroupBox.Controls.Add(this.TTSFileNameTextBox);
			this.SourceGroupBox.Controls.Add(this.SearchTTSButton);
			this.SourceGroupBox.Controls.Add(this.SYLEVOFileLabel);
			this.SourceGroupBox.Controls.Add(this.SYLEVOFileNameTextBox);
			this.SourceGroupBox.Controls.Add(this.SearchSYLEVOButton);
			this.SourceGroupBox.Controls.Add(this.PGMFFileLabel);
			this.SourceGroupBox.Controls.Add(this.SearchPGMFButton);
			this.SourceGroupBox.Controls.Add(this.SearchAVIButton);
			this.SourceGroupBox.Controls.Add(this.AVIFileLabel);
			this.SourceGroupBox.Location = new System.Drawing.Point(0, 0);
			this.SourceGroupBox.Name = "SourceGroupBox";
			this.SourceGroupBox.Size = new System.Drawing.Size(632, 120);
			this.SourceGroupBox.TabIndex = 16;
			this.SourceGroupBox.TabStop = false;
			this.SourceGroupBox.Text = "Source";
			// 
			// DestinationGroupBox
			// 
			this.DestinationGroupBox.Controls.Add(this.label3);
			this.DestinationGroupBox.Controls.Add(this.label2);
			this.DestinationGroupBox.Controls.Add(this.label1);
			this.DestinationGroupBox.Controls.Add(this.NewDst4AviFileCheckBox);
			this.DestinationGroupBox.Controls.Add(this.SearchPath4TacxVideoPlayerButton);
			this.DestinationGroupBox.Controls.Add(this.TacxVideoPlayerPathTextBox);
			this.DestinationGroupBox.Controls.Add(this.TacxVideoPlayerCheckBox);
			this.DestinationGroupBox.Controls.Add(this.SearchPath4TTS3xButton);
			this.DestinationGroupBox.Controls.Add(this.SearchPath4TTS2xButton);
			this.DestinationGroupBox.Controls.Add(this.SearchPath4FortiusButton);
			this.DestinationGroupBox.Controls.Add(this.SearchPath4AviButton);
			this.DestinationGroupBox.Controls.Add(this.NewDst4AviFileTextBox);
			this.DestinationGroupBox.Controls.Add(this.TTS3PathTextBox);
			this.DestinationGroupBox.Controls.Add(this.TTS2PathTextBox);
			this.DestinationGroupBox.Controls.Add(this.FortiusPathTextBox);
			this.DestinationGroupBox.Controls.Add(this.FortiusCheckBox);
			this.DestinationGroupBox.Controls.Add(this.TTS2CheckBox);
			this.DestinationGroupBox.Controls.Add(this.TTS3CheckBox);
			this.DestinationGroupBox.Location = new System.Drawing.Point(0, 117);
			this.DestinationGroupBox.Name = "DestinationGroupBox";
			this.DestinationGroupBox.Size = new System.Drawing.Size(632, 218);
			this.DestinationGroupBox.TabIndex = 17;
			this.DestinationGroupBox.TabStop = false;
			this.DestinationGroupBox.Text = "Destination";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 117);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "ProgramData (All user) for TTS programs:";
			// 
			// NewDst4AviFileCheckBox
			// 
			this.NewDst4AviFileCheckBox.Location = new System.Drawing.Point(8, 39);
			this.NewDst4AviFileCheckBox.Name = "NewDst4AviFileCheckBox";
			this.NewDst4AviFileCheckBox.Size = new System.Drawing.Size(80, 24);
			this.NewDst4AviFileCheckBox.TabIndex = 14;
			this.NewDst4AviFileCheckBox.Text = "Video";
			this.NewDst4AviFileCheckBox.CheckedChanged += new System.EventHandler(this.NewDst4AviFileCheckBox_CheckedChanged);
			// 
			// SearchPath4TacxVideoPlayerButton
			// 
			this.SearchPath4TacxVideoPlayerButton.Location = new System.Drawing.Point(544, 183);
			this.SearchPath4TacxVideoPlayerButton.Name = "SearchPath4TacxVideoPlayerButton";
			this.SearchPath4TacxVideoPlayerButton.Size = new System.Drawing.Size(75, 23);
			this.SearchPath4TacxVideoPlayerButton.TabIndex = 13;
			this.SearchPath4TacxVideoPlayerButton.Text = "Search";
			this.SearchPath4TacxVideoPlayerButton.Click += new System.EventHandler(this.SearchPath4TTSVideoPlayerButton_Click);
			// 
			// TacxVideoPlayerPathTextBox
			// 
			this.TacxVideoPlayerPathTextBox.Enabled = false;
			this.TacxVideoPlayerPathTextBox.Location = new System.Drawing.Point(96, 184);
			this.TacxVideoPlayerPathTextBox.Name = "TacxVideoPlayerPathTextBox";
			this.TacxVideoPlayerPathTextBox.Size = new System.Drawing.Size(440, 20);
			this.TacxVideoPlayerPathTextBox.TabIndex = 12;
			this.TacxVideoPlayerPathTextBox.TextChanged += new System.EventHandler(this.TacxVideoPlayerPathTextBox_TextChanged);
			this.TacxVideoPlayerPathTextBox.LostFocus += new System.EventHandler(this.TacxVideoPlayerPathTextBox_LostFocus);
			// 
			// TacxVideoPlayerCheckBox
			// 
			this.TacxVideoPlayerCheckBox.Location = new System.Drawing.Point(6, 182);
			this.TacxVideoPlayerCheckBox.Name = "TacxVideoPlayerCheckBox";
			this.TacxVideoPlayerCheckBox.Size = new System.Drawing.Size(88, 24);
			this.TacxVideoPlayerCheckBox.TabIndex = 11;
			this.TacxVideoPlayerCheckBox.Text = "Video player";
			this.TacxVideoPlayerCheckBox.CheckedChanged += new System.EventHandler(this.TacxVideoPlayerCheckBox_CheckedChanged);
			// 
			// SearchPath4TTS3xButton
			// 
			this.SearchPath4TTS3xButton.Location = new System.Drawing.Point(544, 159);
			this.SearchPath4TTS3xButton.Name = "SearchPath4TTS3xButton";
			this.SearchPath4TTS3xButton.Size = new System.Drawing.Size(75, 23);
			this.SearchPath4TTS3xButton.TabIndex = 10;
			this.SearchPath4TTS3xButton.Text = "Search";
			this.SearchPath4TTS3xButton.Click += new System.EventHandler(this.SearchPath4TTS3xButton_Click);
			// 
			// SearchPath4TTS2xButton
			// 
			this.SearchPath4TTS2xButton.Location = new System.Drawing.Point(544, 135);
			this.SearchPath4TTS2xButton.Name = "SearchPath4TTS2xButton";
			this.SearchPath4TTS2xButton.Size = new System.Drawing.Size(75, 23);
			this.SearchPath4TTS2xButton.TabIndex = 7;
			this.SearchPath4TTS2xButton.Text = "Search";
			this.SearchPath4TTS2xButton.Click += new System.EventHandler(this.SearchPath4TTS2xButton_Click);
			// 
			// SearchPath4FortiusButton
			// 
			this.SearchPath4FortiusButton.Location = new System.Drawing.Point(544, 83);
			this.SearchPath4FortiusButton.Name = "SearchPath4FortiusButton";
			this.SearchPath4FortiusButton.Size = new System.Drawing.Size(75, 23);
			this.SearchPath4FortiusButton.TabIndex = 4;
			this.SearchPath4FortiusButton.Text = "Search";
			this.SearchPath4FortiusButton.Click += new System.EventHandler(this.SearchPath4FortiusButton_Click);
			// 
			// SearchPath4AviButton
			// 
			this.SearchPath4AviButton.Enabled = false;
			this.SearchPath4AviButton.Location = new System.Drawing.Point(544, 41);
			this.SearchPath4AviButton.Name = "SearchPath4AviButton";
			this.SearchPath4AviButton.Size = new System.Drawing.Size(75, 23);
			this.SearchPath4AviButton.TabIndex = 1;
			this.SearchPath4AviButton.Text = "Search";
			this.SearchPath4AviButton.Click += new System.EventHandler(this.SearchPath4AviButton_Click);
			// 
			// NewDst4AviFileTextBox
			// 
			this.NewDst4AviFileTextBox.Enabled = false;
			this.NewDst4AviFileTextBox.Location = new System.Drawing.Point(96, 41);
			this.NewDst4AviFileTextBox.Name = "NewDst4AviFileTextBox";
			this.NewDst4AviFileTextBox.Size = new System.Drawing.Size(440, 20);
			this.NewDst4AviFileTextBox.TabIndex = 0;
			this.NewDst4AviFileTextBox.TextChanged += new System.EventHandler(this.NewDst4AviFileTextBox_TextChanged);
			this.NewDst4AviFileTextBox.LostFocus += new System.EventHandler(this.NewDst4AviFileTextBox_LostFocus);
			// 
			// TTS3PathTextBox
			// 
			this.TTS3PathTextBox.Enabled = false;
			this.TTS3PathTextBox.Location = new System.Drawing.Point(96, 160);
			this.TTS3PathTextBox.Name = "TTS3PathTextBox";
			this.TTS3PathTextBox.Size = new System.Drawing.Size(440, 20);
			this.TTS3PathTextBox.TabIndex = 9;
			this.TTS3PathTextBox.TextChanged += new System.EventHandler(this.TTS3PathTextBox_TextChanged);
			this.TTS3PathTextBox.LostFocus += new System.EventHandler(this.TTS3PathTextBox_LostFocus);
			// 
			// TTS2PathTextBox
			// 
			this.TTS2PathTextBox.Enabled = false;
			this.TTS2PathTextBox.Location = new System.Drawing.Point(96, 136);
			this.TTS2PathTextBox.Name = "TTS2PathTextBox";
			this.TTS2PathTextBox.Size = new System.Drawing.Size(440, 20);
			this.TTS2PathTextBox.TabIndex = 6;
			this.TTS2PathTextBox.TextChanged += new System.EventHandler(this.TTS2PathTextBox_TextChanged);
			this.TTS2PathTextBox.LostFocus += new System.EventHandler(this.TTS2PathTextBox_LostFocus);
			// 
			// FortiusPathTextBox
			// 
			this.FortiusPathTextBox.Enabled = false;
			this.FortiusPathTextBox.Location = new System.Drawing.Point(96, 84);
			this.FortiusPathTextBox.Name = "FortiusPathTextBox";
			this.FortiusPathTextBox.Size = new System.Drawing.Size(440, 20);
			this.FortiusPathTextBox.TabIndex = 3;
			this.FortiusPathTextBox.TextChanged += new System.EventHandler(this.FortiusPathTextBox_TextChanged);
			this.FortiusPathTextBox.LostFocus += new System.EventHandler(this.FortiusPathTextBox_LostFocus);
			// 
			// FortiusCheckBox
			// 
			this.FortiusCheckBox.Location = new System.Drawing.Point(8, 82);
			this.FortiusCheckBox.Name = "FortiusCheckBox";
			this.FortiusCheckBox.Size = new System.Drawing.Size(64, 24);
			this.FortiusCheckBox.TabIndex = 2;
			this.FortiusCheckBox.Text = "Fortius";
			this.FortiusCheckBox.CheckedChanged += new System.EventHandler(this.FortiusCheckBox_CheckedChanged);
			// 
			// ExitButton
			// 
			this.ExitButton.Location = new System.Drawing.Point(552, 341);
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Size = new System.Drawing.Size(75, 24);
			this.ExitButton.TabIndex = 2;
			this.ExitButton.Text = "Exit";
			this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
			// 
			// ClearButton
			// 
			this.ClearButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.ClearButton.Location = new System.Drawing.Point(393, 341);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Size = new System.Drawing.Size(75, 24);
			this.ClearButton.TabIndex = 1;
			this.ClearButton.Text = "Clear";
			this.ClearButton.UseVisualStyleBackColor = false;
			this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// SYLEVO_Talverex_Link
			// 
			this.SYLEVO_Talverex_Link.AutoSize = true;
			this.SYLEVO_Talverex_Link.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SYLEVO_Talverex_Link.Location = new System.Drawing.Point(5, 345);
			this.SYLEVO_Talverex_Link.Name = "SYLEVO_Talverex_Link";
			this.SYLEVO_Talverex_Link.Size = new System.Drawing.Size(129, 16);
			this.SYLEVO_Talverex_Link.TabIndex = 18;
			this.SYLEVO_Talverex_Link.TabStop = true;
			this.SYLEVO_Talverex_Link.Text = "http://sylevo-videos.example";
			this.SYLEVO_Talverex_Link.VisitedLinkColor = System.Drawing.Color.Coral;
			this.SYLEVO_Talverex_Link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SYLEVO_Talverex_Link_LinkClicked);
			// 
			// ManualButton
			// 
			this.ManualButton.Location = new System.Drawing.Point(289, 341);
			this.ManualButton.Name = "ManualButton";
			this.ManualButton.Size = new System.Drawing.Size(75, 24);
			this.ManualButton.TabIndex = 19;
			this.ManualButton.Text = "Manual";
			this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 66);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(138, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Fortius installation path:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(223, 16);
			this.label3.TabIndex = 16;
			this.label3.Text = "User path or path for Fortius/catalyst/video:";
			// 
			// SyveTo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(632, 372);
			this.Controls.Add(this.ManualButton);
			this.Controls.Add(this.SYLEVO_Talverex_Link);
			this.Controls.Add(this.ExitButton);
			this.Controls.Add(this.DestinationGroupBox);
			this.Controls.Add(this.SourceGroupBox);
			this.Controls.Add(this.InstallButton);
			this.Controls.Add(this.ClearButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SyveTo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SYLEVO-Installer (Ver. 0.02 alpha)";
			this.Load += new System.EventHandler(this.SyveTo_Load);
			this.SourceGroupBox.ResumeLayout(false);
			this.SourceGroupBox.PerformLayout();
			this.DestinationGroupBox.ResumeLayout(false);
			this.DestinationGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// An exception that leaves an event handler is shown like the one below, and the form goes on.
			Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message,"Error!",MessageBoxButtons.OK,MessageBoxIcon.Hand);
			// Errors raised while the form is being built, before the message loop starts, land in
			// this catch; after the box is closed, Main returns and the program ends.
			try {
				Application.Run(new SyveTo());
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"Error!",MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Each enable helper called with false disables its path box and search button, and sets
		/// its checkbox enabled only when the matching source box has text, which is empty at load.
		/// Each helper also recomputes Install, which is then forced off here as well.
		/// </summary>
		private void SyveTo_Load(object sender, System.EventArgs e)
		{
			NewDest4AviEnable(false);
			FortiusEnable(false);
			TTS2Enable(false);
			TTS3Enable(false);
			TacxVideoPlayerEnable(false);
			InstallButton.Enabled=false;
		}

		private void ExitButton_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// The dialog starts on the current file, or with no name when the box is empty. After OK,
		/// the new Text first fires TTSFileNameTextBox_TextChanged, which searches the
		/// destinations. Only then are the sibling PGMF and SYLEVO files looked up in the same
		/// folder under the same project name.
		/// </summary>
		private void SearchTTSButton_Click(object sender, System.EventArgs e)
		{
			if(TTSFileNameTextBox.Text.Length!=0)
				openTTSFileDialog.FileName=TTSFileNameTextBox.Text;
			else
				openTTSFileDialog.FileName=null;
			if(openTTSFileDialog.ShowDialog() == DialogResult.OK){
				TTSFileNameTextBox.Text=openTTSFileDialog.FileName;
				String Path=getPathFromFilename(TTSFileNameTextBox.Text);
				String SYLEVOProject=getSYLEVOProjectFromFilename(TTSFileNameTextBox.Text);
				// Both values are null-checked because a file name with no dot or more than one
				// dot gives no project, and then no sibling search runs.
				if(Path!=null && SYLEVOProject!=null){
					searchPGMFFile(Path,SYLEVOProject);
					searchSYLEVOFile(Path,SYLEVOProject);
				}	
			}
		}

		/// <summary>
		/// Runs on every change, keystroke by keystroke. Only a name of an existing file starts the
		/// three destination searches, and these may open search dialogs. A checkbox is enabled
		/// only when its search left a path in the box; otherwise all three targets are disabled.
		/// </summary>
		private void TTSFileNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			String s=TTSFileNameTextBox.Text;
			if(s.Length!=0){
				FileInfo fileInfo=new FileInfo(s);
				if(fileInfo.Exists){
					searchTTS2InstalltationPath();
					if(TTS2PathTextBox.Text!=null && TTS2PathTextBox.Text.Length!=0)
						TTS2CheckBox.Enabled=true;
					searchTTS3InstalltationPath();
					if(TTS3PathTextBox.Text!=null && TTS3PathTextBox.Text.Length!=0)
						TTS3CheckBox.Enabled=true;
					searchTacxVideoPlayerInstalltationPath();
					if(TacxVideoPlayerPathTextBox.Text!=null && TacxVideoPlayerPathTextBox.Text.Length!=0)
						TacxVideoPlayerCheckBox.Enabled=true;
				}
				else{
					TTS2Enable(false);
					TTS3Enable(false);
					TacxVideoPlayerEnable(false);
				}
			}
			else{
				TTS2Enable(false);
				TTS3Enable(false);
				TacxVideoPlayerEnable(false);
			}
		}

		/*
		 * Read Values from Registry
		 */
		private String readPathFromRegistry(String TacxProgramm)
		{
			// Opens HKCU\Software\SyveTo read-only and returns the named value only when a
			// directory with that path exists. A missing key returns null at once. A missing value
			// makes GetValue return null, so ToString throws and the catch turns that into null.
			// For a path that no longer exists, DeleteValue is called. Every failure ends in null.
			try{
				using RegistryKey baseKey = Registry.CurrentUser.OpenSubKey("Software\\SyveTo");
				if(baseKey!=null){
					String tmp=baseKey.GetValue(TacxProgramm).ToString();
					DirectoryInfo directionInfo=new DirectoryInfo(tmp);
					if(directionInfo.Exists)
						return tmp;
					else
						baseKey.DeleteValue(TacxProgramm);
				}
			}
			catch{}
			return null;
		}
		/// <summary>
		/// Each read wrapper maps one target to a fixed registry value name. The matching save
		/// wrapper must use the same name, or a saved folder is never found again.
		/// </summary>
		private String readTTS2InstallationPath()
		{
			return readPathFromRegistry("TTS2Install");
		}
		private String readTTS2AllUserPath()
		{
			return readPathFromRegistry("TTS2AllUser");
		}
		private String readTTS3InstallationPath()
		{
			return readPathFromRegistry("TTS3Install");
		}
		private String readTTS3AlluserPath()
		{
			return readPathFromRegistry("TTS3AllUser");
		}
		private String readTacxVideoPlayerInstallationPath()
		{
			return readPathFromRegistry("TacxVideoPlayerInstall");
		}
		private String readTacxVideoPlayerAllUserPath()
		{
			return readPathFromRegistry("TacxVideoPlayerAllUser");
		}
		private String readFortiusInstallationPath()
		{
			return readPathFromRegistry("FortiusInstall");
		}

		/*
		 * Write Values to Registry
		 */
		private void savePathToRegistry(String newDstPath,String TacxProgram)
		{
			// CreateSubKey opens the key, or creates it, for writing. The value is stored as a
			// string under the given name. Any exception is swallowed, so a failed save is not
			// reported and the next read simply returns null.
			try{
				using RegistryKey baseKey = Registry.CurrentUser.CreateSubKey("Software");
				if(baseKey!=null){
					using RegistryKey subKey=baseKey.CreateSubKey("SyveTo");
					if(subKey!=null){
						subKey.SetValue(TacxProgram,newDstPath);
					}
				}
			}
			catch{}
		}
		/// <summary>
		/// The save wrappers use the value names of the read wrappers above; AviDst holds the video
		/// destination folder.
		/// </summary>
		private void saveTTS2InstallationPath(String newDstPath)
		{
			savePathToRegistry(newDstPath,"TTS2Install");
		}
		private void saveTTS2AllUserPath(String newDstPath)
		{
			savePathToRegistry(newDstPath,"TTS2AllUser");
		}
		private void saveTTS3InstallationPath(String newDstPath)
		{
			savePathToRegistry(newDstPath,"TTS3Install");
		}
		private void saveTTS3AllUserPath(String newDstPath)
		{
			savePathToRegistry(newDstPath,"TTS3AllUser");
		}
		private void saveTacxVideoPlayerInstallationPath(String newDstPath)
		{
			savePathToRegistry(newDstPath,"TacxVideoPlayerInstall");
		}
		private void saveTacxVideoPlayerAllUserPath(String newDstPath)
		{
			savePathToRegistry(newDstPath,"TacxVideoPlayerAllUser");
		}
		private void saveFortiusInstallationPath(String newDstPath)
		{
			savePathToRegistry(newDstPath,"FortiusInstall");
		}
		private void saveDst4AviFile(String newDstPath)
		{
			savePathToRegistry(newDstPath,"AviDst");
		}
		private String readDst4AviFile()
		{
			return readPathFromRegistry("AviDst");
		}

		/// <summary>
		/// The checkbox follows whether a video is chosen, not the enable argument; only the path
		/// box and its search button follow enable. Install is recomputed last so it matches the
		/// new state.
		/// </summary>
		private void NewDest4AviEnable(bool enable)
		{
			NewDst4AviFileCheckBox.Enabled=(AVIFileNameTextBox.Text.Length!=0);
			NewDst4AviFileTextBox.Enabled=enable;
			SearchPath4AviButton.Enabled=enable;
			checkInstallButton();
		}

		/// <summary>
		/// A filled PGMF box is never replaced. Path must be non-empty, because its last character
		/// is read. Example: Path "C:\v" and project "Alpe" give "C:\v\Alpe.pgmf". Setting the box
		/// fires checkFortiusSourceFiles. Afterwards the Fortius target is checked only when both
		/// the PGMF and the SYLEVO box have text.
		/// </summary>
		private void searchPGMFFile(String Path,String SYLEVOProject)
		{
			if(PGMFFileNameTextBox.Text.Length!=0)
				return;
			if(Path[Path.Length-1]!='\\') Path+='\\';
			String PgmfFileName=Path+SYLEVOProject+".pgmf";
			FileInfo fileInfo=new FileInfo(PgmfFileName);
			if(fileInfo.Exists){
				if(PGMFFileNameTextBox.Text.Length!=0){
					if(DialogResult.No==MessageBox.Show(PgmfFileName+" exist. Insert into PGMF Filename TextBox?","File exist",MessageBoxButtons.YesNo))
						return;
				}
				PGMFFileNameTextBox.Text=PgmfFileName;
				FortiusCheckBox.Checked=(PGMFFileNameTextBox.Text.Length!=0 && SYLEVOFileNameTextBox.Text.Length!=0);
			}
		}

		/// <summary>
		/// Same lookup as searchPGMFFile, for the ".sylevo" sibling; filling this box also fires
		/// checkFortiusSourceFiles.
		/// </summary>
		private void searchSYLEVOFile(String Path,String SYLEVOProject)
		{
			if(SYLEVOFileNameTextBox.Text.Length!=0)
				return;
			if(Path[Path.Length-1]!='\\') Path+='\\';
			String SylevoFileName=Path+SYLEVOProject+".sylevo";
			FileInfo fileInfo=new FileInfo(SylevoFileName);
			if(fileInfo.Exists){
				if(SYLEVOFileNameTextBox.Text.Length!=0){
					if(DialogResult.No==MessageBox.Show(SylevoFileName+" exist. Insert into SYLEVO Filename TextBox?","File exist",MessageBoxButtons.YesNo))
						return;
				}
				SYLEVOFileNameTextBox.Text=SylevoFileName;
				FortiusCheckBox.Checked=(PGMFFileNameTextBox.Text.Length!=0 && SYLEVOFileNameTextBox.Text.Length!=0);
			}
		}

		/// <summary>
		/// Same lookup for the ".tts" sibling. Filling the box fires
		/// TTSFileNameTextBox_TextChanged, so the destination searches run before the three TTS
		/// checkboxes are enabled here.
		/// </summary>
		private void searchTTSFile(String Path,String SYLEVOProject)
		{
			if(TTSFileNameTextBox.Text.Length!=0)
				return;
			if(Path[Path.Length-1]!='\\') Path+='\\';
			String TTSFileName=Path+SYLEVOProject+".tts";
			FileInfo fileInfo=new FileInfo(TTSFileName);
			if(fileInfo.Exists){
				if(TTSFileNameTextBox.Text.Length!=0){
					if(DialogResult.No==MessageBox.Show(TTSFileName+" exist. Insert into TTS Filename TextBox?","File exist",MessageBoxButtons.YesNo))
						return;
				}
				TTSFileNameTextBox.Text=TTSFileName;
				TTS2CheckBox.Enabled=TTS3CheckBox.Enabled=TacxVideoPlayerCheckBox.Enabled=(TTSFileNameTextBox.Text.Length!=0);
			}
		}

		/// <summary>
		/// Does nothing while the box has focus, so typed text is ignored. Text set by the dialog
		/// or by Clear is handled, since another control has focus then. The video destination is
		/// reset first. For an existing file, the stored AviDst folder is restored, and the Video
		/// box gets checked when that folder is known.
		/// </summary>
		private void AVIFileNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(!AVIFileNameTextBox.Focused){
				NewDest4AviEnable(false);
				if(AVIFileNameTextBox.Text.Length==0)
					return;
				FileInfo fileInfo=new FileInfo(AVIFileNameTextBox.Text);
				if(fileInfo.Exists){
					NewDst4AviFileCheckBox.Enabled=true;
					if(readDst4AviFile()!=null) NewDst4AviFileTextBox.Text=readDst4AviFile();
					NewDst4AviFileCheckBox.Checked=(NewDst4AviFileTextBox.Text.Length!=0);
					// The project name joins every dot-separated part except the last. Example:
					// "Alpe.v2.avi" splits into Alpe, v2, avi and gives "Alpe.v2". A name without
					// a dot leaves it null.
					string[] splitStr=fileInfo.Name.Split('.');
					string SYLEVOProject=null;
					for(int i=0;i<splitStr.Length-1;i++){
						if(i>0)
							SYLEVOProject+='.'+splitStr[i];
						else
							SYLEVOProject+=splitStr[i];
					}			
					searchPGMFFile(fileInfo.DirectoryName,SYLEVOProject);
					searchSYLEVOFile(fileInfo.DirectoryName,SYLEVOProject);
					searchTTSFile(fileInfo.DirectoryName,SYLEVOProject);
				}
			}
		}

		/// <summary>
		/// After OK the box text changes while the button, not the box, has focus, so
		/// AVIFileNameTextBox_TextChanged does its full work.
		/// </summary>
		private void SearchAVIButton_Click(object sender, System.EventArgs e)
		{
			if(AVIFileNameTextBox.Text.Length!=0)
				openAVIFileDialog.FileName=AVIFileNameTextBox.Text;
			if(openAVIFileDialog.ShowDialog() == DialogResult.OK){
				AVIFileNameTextBox.Text=openAVIFileDialog.FileName;
			}
		}

		/// <summary>
		/// Each assignment to Text fires NewDst4AviFileTextBox_TextChanged, which saves too. The
		/// explicit save keeps the final value with its trailing backslash. Example: "E:\vid" is
		/// stored as "E:\vid\".
		/// </summary>
		private void SearchPath4AviButton_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog.ShowDialog()==DialogResult.OK ){
				NewDst4AviFileTextBox.Text=folderBrowserDialog.SelectedPath;
				if(NewDst4AviFileTextBox.Text[NewDst4AviFileTextBox.Text.Length-1]!='\\') NewDst4AviFileTextBox.Text+='\\';
				saveDst4AviFile(NewDst4AviFileTextBox.Text);
			}
		}

		/// <summary>
		/// Saves every non-empty edit straight away; emptying the box saves nothing, so the stored
		/// AviDst value stays as it was.
		/// </summary>
		private void NewDst4AviFileTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(NewDst4AviFileTextBox.Text.Length!=0)
				saveDst4AviFile(NewDst4AviFileTextBox.Text);
		}

		/// <summary>
		/// Adds the trailing backslash that copyAviFile relies on when it appends the project
		/// folder, then saves even an empty value.
		/// </summary>
		private void NewDst4AviFileTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if(NewDst4AviFileTextBox.Text.Length!=0 && NewDst4AviFileTextBox.Text[NewDst4AviFileTextBox.Text.Length-1]!='\\')
				NewDst4AviFileTextBox.Text+='\\';
			saveDst4AviFile(NewDst4AviFileTextBox.Text);
		}

		/// <summary>
		/// NewDest4AviEnable may disable the checkbox when no video is chosen, so it is turned back
		/// on here to let a checked box still be unchecked.
		/// </summary>
		private void NewDst4AviFileCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			NewDest4AviEnable(NewDst4AviFileCheckBox.Checked);
			NewDst4AviFileCheckBox.Enabled=true;
		}

		/// <summary>
		/// Splits on backslash and on the platform separator, then rejoins all parts but the last
		/// with the separator. Example: "C:\v\Alpe.tts" gives "C:\v\". A name with no separator
		/// gives null.
		/// </summary>
		private string getPathFromFilename(String FileName)
		{
			string[] splitStr=FileName.Split('\\',Path.DirectorySeparatorChar);
			if(splitStr.Length<=1)
				return null;
			String RetStr=null;
			for(int i=0;i<splitStr.Length-1;i++)
				RetStr+=splitStr[i]+Path.DirectorySeparatorChar;
			return RetStr;
		}

		/// <summary>
		/// Returns the file name without extension only when the name has exactly one dot. Example:
		/// "C:\a\Alpe.sylevo" gives "Alpe", but "Alpe.v2.sylevo" or a name without a dot gives null, so
		/// no sibling files are searched.
		/// </summary>
		private string getSYLEVOProjectFromFilename(String FileName)
		{
			string[] splitStr=FileName.Split('\\',Path.DirectorySeparatorChar);
			// A name ending in a separator has an empty last part, so there is no file name to
			// take a project from.
			if(splitStr[splitStr.Length-1].Length==0) return null;
			string tmp=splitStr[splitStr.Length-1];
			splitStr=tmp.Split('.');
			if(splitStr.Length!=2) return null;
			return splitStr[0];
		}

		/// <summary>
		/// The checkbox is enabled by the SYLEVO box alone; the path box and its search button
		/// follow the argument, and Install is recomputed.
		/// </summary>
		private void FortiusEnable(bool enable)
		{
			FortiusCheckBox.Enabled=(SYLEVOFileNameTextBox.Text.Length!=0);
			FortiusPathTextBox.Enabled=enable;
			SearchPath4FortiusButton.Enabled=enable;
			checkInstallButton();
		}

		/// <summary>
		/// Seeds the dialog the same way as SearchTTSButton_Click. After OK, the other two siblings
		/// (SYLEVO and TTS) are searched under the derived project name.
		/// </summary>
		private void SearchPGMFButton_Click(object sender, System.EventArgs e)
		{
			if(PGMFFileNameTextBox.Text.Length!=0)
				openPGMFFileDialog.FileName=PGMFFileNameTextBox.Text;
			else
				openPGMFFileDialog.FileName=null;
			if(openPGMFFileDialog.ShowDialog() == DialogResult.OK){
				PGMFFileNameTextBox.Text=openPGMFFileDialog.FileName;
				String Path=getPathFromFilename(PGMFFileNameTextBox.Text);
				String SYLEVOProject=getSYLEVOProjectFromFilename(PGMFFileNameTextBox.Text);
				if(Path!=null && SYLEVOProject!=null){
					searchSYLEVOFile(Path,SYLEVOProject);
					searchTTSFile(Path,SYLEVOProject);
				}
			}			
		}

		/// <summary>
		/// Mirror of the PGMF search, filling the PGMF and TTS siblings.
		/// </summary>
		private void SearchSYLEVOButton_Click(object sender, System.EventArgs e)
		{
			if(SYLEVOFileNameTextBox.Text.Length!=0)
				openSYLEVOFileDialog.FileName=SYLEVOFileNameTextBox.Text;
			else
				openSYLEVOFileDialog.FileName=null;
			if(openSYLEVOFileDialog.ShowDialog() == DialogResult.OK){
				SYLEVOFileNameTextBox.Text=openSYLEVOFileDialog.FileName;
				String Path=getPathFromFilename(SYLEVOFileNameTextBox.Text);
				String SYLEVOProject=getSYLEVOProjectFromFilename(SYLEVOFileNameTextBox.Text);
				if(Path!=null && SYLEVOProject!=null){
					searchPGMFFile(Path,SYLEVOProject);
					searchTTSFile(Path,SYLEVOProject);
				}
			}
		}

		/// <summary>
		/// As with the video checkbox, enabled is forced back on so the user can uncheck again.
		/// </summary>
		private void FortiusCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			FortiusEnable(FortiusCheckBox.Checked);
			FortiusCheckBox.Enabled=true;
		}

		private void PGMFFileNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			checkFortiusSourceFiles();
		}

		private void SYLEVOFileNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			checkFortiusSourceFiles();
		}

		/// <summary>
		/// With no Fortius folder yet, the target is enabled only when both the PGMF and SYLEVO
		/// files exist. The folder search then runs and may open a dialog. With a folder already
		/// set, the outcome depends on Tools.checktPath for that text. Every other case disables
		/// the target.
		/// </summary>
		private void checkFortiusSourceFiles()
		{
			if(FortiusPathTextBox.Text.Length==0){
				String pgmfFileName=PGMFFileNameTextBox.Text;
				if(pgmfFileName.Length!=0){
					FileInfo pgmfFileInfo=new FileInfo(pgmfFileName);
					String sylevoFileName=SYLEVOFileNameTextBox.Text;
					if(sylevoFileName.Length!=0){
						FileInfo sylevoFileInfo=new FileInfo(sylevoFileName);
						if(pgmfFileInfo.Exists && sylevoFileInfo.Exists){
							FortiusEnable(true);
							searchFortiusInstalltationPath();
						}
						else
							FortiusEnable(false);
					}
					else
						FortiusEnable(false);
				}
				else
					FortiusEnable(false);
			}
			else if(Tools.checktPath(FortiusPathTextBox.Text)){
				FortiusEnable(true);
			}
			else
				FortiusEnable(false);
		}

		/// <summary>
		/// Stores the chosen folder with a trailing backslash. The assignments also fire
		/// FortiusPathTextBox_TextChanged, which saves on each change.
		/// </summary>
		private void SearchPath4FortiusButton_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog.ShowDialog()==DialogResult.OK ){
				FortiusPathTextBox.Text=folderBrowserDialog.SelectedPath;
				if(FortiusPathTextBox.Text[FortiusPathTextBox.Text.Length-1]!='\\') FortiusPathTextBox.Text+='\\';
				saveFortiusInstallationPath(FortiusPathTextBox.Text);
			}			
		}

		/// <summary>
		/// Tries three sources in order: the current box if Fortius.exe is in it, the stored
		/// FortiusInstall folder, and a search for "Fortius.exe" under Tools.ProgramFilesFolder.
		/// Each success checks the target and may propose a video destination. Cancelling, an empty
		/// result or an exception falls through to the last line, which unchecks the target.
		/// </summary>
		private void searchFortiusInstalltationPath()
		{
			try{
				if(FortiusPathTextBox.Text.Length!=0){
					if(checkFortiusInstalltationPath()){
						FortiusEnable(true);
						FortiusCheckBox.Checked=true;
						_changeNewPath4AviFile();
						return;
					}
				}
				if(readFortiusInstallationPath()!=null){
					FortiusPathTextBox.Text=readFortiusInstallationPath();
					FortiusEnable(true);
					FortiusCheckBox.Checked=true;
					_changeNewPath4AviFile();
					return;
				}
				SearchFileDlg sfd1=new SearchFileDlg(Tools.ProgramFilesFolder,"Fortius.exe",true);
				if(DialogResult.Cancel!=sfd1.ShowDialog()){
					if(sfd1.retValue!=null){
						String tmp=sfd1.retValue;
						if(tmp[tmp.Length-1]!='\\') tmp+='\\';
						FortiusPathTextBox.Text=tmp;
						saveFortiusInstallationPath(tmp);
						// This is an assignment, not a comparison. The checkbox becomes checked
						// only when both source boxes have text, and the branch runs on that same
						// value. The return that follows skips the final uncheck either way.
						if(FortiusCheckBox.Checked=(PGMFFileNameTextBox.Text.Length!=0 && SYLEVOFileNameTextBox.Text.Length!=0)){
							FortiusEnable(true);
							FortiusCheckBox.Checked=true;
							_changeNewPath4AviFile();
						}
						return;
					}
				}
			}
			catch(Exception err){
				MessageBox.Show(err.Message,"Error!");
			}
			FortiusCheckBox.Checked=false;
		}

		/// <summary>
		/// The executable name is appended directly, so the path must end with a backslash.
		/// Example: "C:\F\" gives "C:\F\Fortius.exe", while "C:\F" gives "C:\FFortius.exe", which
		/// fails.
		/// </summary>
		private bool checkFortiusInstalltationPath(String Path)
		{
			if(Path!=null && Path.Length!=0){
				FileInfo fileInfo=new FileInfo(Path+"Fortius.exe");
				return fileInfo.Exists;
			}
			return false;
		}

		private bool checkFortiusInstalltationPath()
		{
			return checkFortiusInstalltationPath(FortiusPathTextBox.Text);
		}

		/// <summary>
		/// Every non-empty edit is saved as FortiusInstall at once, before any check that
		/// Fortius.exe is there.
		/// </summary>
		private void FortiusPathTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(FortiusPathTextBox.Text.Length!=0){
				saveFortiusInstallationPath(FortiusPathTextBox.Text);
				checkInstallButton();
			}
		}

		/// <summary>
		/// Appending the backslash fires TextChanged again, so the stored value ends with it.
		/// </summary>
		private void FortiusPathTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if(FortiusPathTextBox.Text.Length!=0 && FortiusPathTextBox.Text[FortiusPathTextBox.Text.Length-1]!='\\')
				FortiusPathTextBox.Text+='\\';
		}

		/// <summary>
		/// Acts only when a video is chosen and no destination is set, so a destination the user
		/// chose is kept. Example: Fortius folder "C:\F" becomes "C:\F\", and the destination
		/// becomes "C:\F\catalyst\video\". Checking the box then enables the destination controls.
		/// </summary>
		private void _changeNewPath4AviFile()
		{
			if(AVIFileNameTextBox.Text==null || AVIFileNameTextBox.Text.Length==0)
				return;
			if(NewDst4AviFileTextBox.Text==null || NewDst4AviFileTextBox.Text.Length==0){
				if(FortiusPathTextBox.Text.Length!=0 && FortiusPathTextBox.Text[FortiusPathTextBox.Text.Length-1]!='\\')
					FortiusPathTextBox.Text+='\\';
				NewDst4AviFileTextBox.Text=FortiusPathTextBox.Text+"catalyst\\video\\";
				NewDst4AviFileCheckBox.Checked=true;
			}
		}

		/*
		 * TTS2-Enddevice handlers
		 */
		private void TTS2Enable(bool enable)
		{
			TTS2CheckBox.Enabled=(TTSFileNameTextBox.Text.Length!=0);
			TTS2PathTextBox.Enabled=enable;
			SearchPath4TTS2xButton.Enabled=enable;
			checkInstallButton();
		}

		private void TTS2CheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			TTS2Enable(TTS2CheckBox.Checked);
			TTS2CheckBox.Enabled=true;
		}

		/// <summary>
		/// Tries the current box if installedvideos.xml is in it, then the stored TTS2AllUser
		/// folder. When only TTS2Install is stored, the fixed folder under Tools.AnyUserFolder is
		/// used if it holds installedvideos.xml. Otherwise the function returns without unchecking.
		/// The last resort searches for the executable and saves both folders. Setting the box
		/// fires TTS2PathTextBox_TextChanged, which checks the target.
		/// </summary>
		private void searchTTS2InstalltationPath()
		{
			try{
				if(TTS2PathTextBox.Text.Length!=0){
					if(checkTTS2AllUserPath())
						return;
				}
				if(readTTS2AllUserPath()!=null){
					TTS2PathTextBox.Text=readTTS2AllUserPath();
					return;
				}
				if(readTTS2InstallationPath()!=null){
					if(getTTS2AllUserPath().Length!=0){
						String allUserPath=getTTS2AllUserPath();
						if(allUserPath!=null){
							TTS2PathTextBox.Text=allUserPath;
							saveTTS2AllUserPath(allUserPath);
							return;
						}
					}
					return;
				}
				SearchFileDlg sfd2=new SearchFileDlg(Tools.ProgramFilesFolder,"Tacx Trainer software.exe",true);
				if(DialogResult.Cancel!=sfd2.ShowDialog()){
					String allUserPath=getTTS2AllUserPath();
					if(sfd2.retValue!=null && allUserPath!=null && allUserPath.Length!=0){
						TTS2PathTextBox.Text=allUserPath;
						saveTTS2AllUserPath(allUserPath);
						String installPath=sfd2.retValue;
						if(installPath[installPath.Length-1]!='\\') installPath+='\\';
						saveTTS2InstallationPath(installPath);
						return;
					}
				}
			}
			catch(Exception err){
				MessageBox.Show(err.Message,"Error!");
			}
			TTS2CheckBox.Checked=false;
		}

		/// <summary>
		/// Returns the fixed folder under Tools.AnyUserFolder when it holds installedvideos.xml,
		/// and an empty string otherwise, so callers test the Length.
		/// </summary>
		private String getTTS2AllUserPath()
		{
			String Path=Tools.AnyUserFolder+@"Tacx\TTS2\";
			if(checkTTS2AllUserPath(Path))
				return Path;
			return "";
		}

		/// <summary>
		/// The file name is appended directly, so the box must end with a backslash for the check
		/// to succeed.
		/// </summary>
		private bool checkTTS2AllUserPath()
		{
			FileInfo fileInfo=new FileInfo(TTS2PathTextBox.Text+"installedvideos.xml");
			return fileInfo.Exists;
		}

		private bool checkTTS2AllUserPath(String Path)
		{
			FileInfo fileInfo=new FileInfo(Path+"installedvideos.xml");
			return fileInfo.Exists;
		}
		
		/// <summary>
		/// Acts only when the folder holds installedvideos.xml: it saves the folder, enables the
		/// controls and checks the target. Invalid text leaves every state as it was.
		/// </summary>
		private void TTS2PathTextBox_TextChanged(object sender, System.EventArgs e)
		{
			bool ret=checkTTS2AllUserPath();
			if(ret){
				saveTTS2AllUserPath(TTS2PathTextBox.Text);
				TTS2Enable(ret);
				TTS2CheckBox.Checked=ret;
				checkInstallButton();
			}
		}

		/// <summary>
		/// Appending the backslash fires TextChanged again, so a folder typed without one becomes
		/// valid once the box loses focus.
		/// </summary>
		private void TTS2PathTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if(TTS2PathTextBox.Text.Length!=0 && TTS2PathTextBox.Text[TTS2PathTextBox.Text.Length-1]!='\\')
				TTS2PathTextBox.Text+='\\';
		}

		/// <summary>
		/// Stores the chosen folder with a trailing backslash as TTS2AllUser; the TextChanged
		/// handler then checks the target if installedvideos.xml is there.
		/// </summary>
		private void SearchPath4TTS2xButton_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog.ShowDialog()==DialogResult.OK ){
				TTS2PathTextBox.Text=folderBrowserDialog.SelectedPath;
				if(TTS2PathTextBox.Text[TTS2PathTextBox.Text.Length-1]!='\\') TTS2PathTextBox.Text+='\\';
				saveTTS2AllUserPath(TTS2PathTextBox.Text);
			}			
		}

		/*
		 * TTS3-Enddevice handlers
		 */
		private void TTS3Enable(bool enable)
		{
			TTS3CheckBox.Enabled=(TTSFileNameTextBox.Text.Length!=0);
			TTS3PathTextBox.Enabled=enable;
			SearchPath4TTS3xButton.Enabled=enable;
			checkInstallButton();
		}

		private void TTS3CheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			TTS3Enable(TTS3CheckBox.Checked);
			TTS3CheckBox.Enabled=true;
		}

		private void SearchPath4TTS3xButton_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog.ShowDialog()==DialogResult.OK ){
				TTS3PathTextBox.Text=folderBrowserDialog.SelectedPath;
				if(TTS3PathTextBox.Text[TTS3PathTextBox.Text.Length-1]!='\\') TTS3PathTextBox.Text+='\\';
				saveTTS3AllUserPath(TTS3PathTextBox.Text);
			}			
		}

		/// <summary>
		/// Same search order as for TTS2, with two differences. The marker file is
		/// Settings\installedvideos.xml, and a folder read from the registry is saved again. In the
		/// TTS3Install branch the fixed folder is shown but not saved here, though its TextChanged
		/// handler saves it when it is valid.
		/// </summary>
		private void searchTTS3InstalltationPath()
		{
			try{
				if(TTS3PathTextBox.Text.Length!=0){
					if(checkTT3AllUserPath())
						return;
				}
				if(readTTS3AlluserPath()!=null){
					TTS3PathTextBox.Text=readTTS3AlluserPath();
					saveTTS3AllUserPath(TTS3PathTextBox.Text);
					return;
				}
				if(readTTS3InstallationPath()!=null){
					if(getTTS3AllUserPath().Length!=0){
						TTS3PathTextBox.Text=getTTS3AllUserPath();
					}
					return;
				}
				SearchFileDlg sfd3=new SearchFileDlg(Tools.ProgramFilesFolder,"TrainerSoftware.exe",true);
				if(DialogResult.Cancel!=sfd3.ShowDialog()){
					String allUserPath=getTTS3AllUserPath();
					if(sfd3.retValue!=null && allUserPath!=null && allUserPath.Length!=0){
						TTS3PathTextBox.Text=allUserPath;
						saveTTS3AllUserPath(allUserPath);
						String installPath=sfd3.retValue;
						if(installPath[installPath.Length-1]!='\\') installPath+='\\';
						saveTTS3InstallationPath(installPath);
						return;
					}
				}
			}
			catch(Exception err){
				MessageBox.Show(err.Message,"Error!");
			}
			TTS3CheckBox.Checked=false;
		}

		/// <summary>
		/// Returns the fixed TTS3 folder under Tools.AnyUserFolder, or an empty string when its
		/// Settings\installedvideos.xml is missing.
		/// </summary>
		private String getTTS3AllUserPath()
		{
			String Path=Tools.AnyUserFolder+@"Tacx\TrainerSoftware\TTS3\";
			if(checkTT3AllUserPath(Path))
				return Path;
			return "";
		}
		
		/// <summary>
		/// The box text must end with a backslash, because "Settings\installedvideos.xml" is
		/// appended directly.
		/// </summary>
		private bool checkTT3AllUserPath()
		{
			FileInfo fileInfo=new FileInfo(TTS3PathTextBox.Text+@"Settings\installedvideos.xml");
			return fileInfo.Exists;
		}

		private bool checkTT3AllUserPath(String Path)
		{
			FileInfo fileInfo=new FileInfo(Path+@"Settings\installedvideos.xml");
			return fileInfo.Exists;
		}

		/// <summary>
		/// Same role as TTS2PathTextBox_TextChanged, validated with the Settings subfolder.
		/// </summary>
		private void TTS3PathTextBox_TextChanged(object sender, System.EventArgs e)
		{
			bool ret=checkTT3AllUserPath();
			if(ret){
				saveTTS3AllUserPath(TTS3PathTextBox.Text);
				TTS3Enable(ret);
				TTS3CheckBox.Checked=ret;
				checkInstallButton();
			}
		}

		private void TTS3PathTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if(TTS3PathTextBox.Text.Length!=0 && TTS3PathTextBox.Text[TTS3PathTextBox.Text.Length-1]!='\\')
				TTS3PathTextBox.Text+='\\';
		}

		/*
		 * TTSVideoPlayer-Enddevice handlers
		 */
		private void TacxVideoPlayerEnable(bool enable)
		{
			TacxVideoPlayerCheckBox.Enabled=(TTSFileNameTextBox.Text.Length!=0);
			TacxVideoPlayerPathTextBox.Enabled=enable;
			SearchPath4TacxVideoPlayerButton.Enabled=enable;
			checkInstallButton();
		}

		private void TacxVideoPlayerCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			TacxVideoPlayerEnable(TacxVideoPlayerCheckBox.Checked);
			TacxVideoPlayerCheckBox.Enabled=true;
		}

		private void SearchPath4TTSVideoPlayerButton_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog.ShowDialog()==DialogResult.OK ){
				TacxVideoPlayerPathTextBox.Text=folderBrowserDialog.SelectedPath;
				if(TacxVideoPlayerPathTextBox.Text[TacxVideoPlayerPathTextBox.Text.Length-1]!='\\') TacxVideoPlayerPathTextBox.Text+='\\';
				saveTacxVideoPlayerAllUserPath(TacxVideoPlayerPathTextBox.Text);
			}			
		}

		/// <summary>
		/// Same four-step search as searchTTS3InstalltationPath, looking for "TacxVideoPlayer.exe".
		/// </summary>
		private void searchTacxVideoPlayerInstalltationPath()
		{
			try{
				if(TacxVideoPlayerPathTextBox.Text.Length!=0){
					if(checkTacxVideoPlayerAllUserPath())
						return;
				}
				if(readTacxVideoPlayerAllUserPath()!=null){
					TacxVideoPlayerPathTextBox.Text=readTacxVideoPlayerAllUserPath();
					saveTacxVideoPlayerAllUserPath(TacxVideoPlayerPathTextBox.Text);
					return;
				}
				if(readTacxVideoPlayerInstallationPath()!=null){
					if(getTacxVideoPlayerAllUserPath().Length!=0){
						TacxVideoPlayerPathTextBox.Text=getTacxVideoPlayerAllUserPath();
					}
					return;
				}
				SearchFileDlg sfd3=new SearchFileDlg(Tools.ProgramFilesFolder,"TacxVideoPlayer.exe",true);
				if(DialogResult.Cancel!=sfd3.ShowDialog()){
					String allUserPath=getTacxVideoPlayerAllUserPath();
					if(sfd3.retValue!=null && allUserPath!=null && allUserPath.Length!=0){
						TacxVideoPlayerPathTextBox.Text=allUserPath;
						saveTacxVideoPlayerAllUserPath(allUserPath);
						String installPath=sfd3.retValue;
						if(installPath[installPath.Length-1]!='\\') installPath+='\\';
						saveTacxVideoPlayerInstallationPath(installPath);
						return;
					}
				}
			}
			catch(Exception err){
				MessageBox.Show(err.Message,"Error!");
			}
			TacxVideoPlayerCheckBox.Checked=false;
		}

		private String getTacxVideoPlayerAllUserPath()
		{
			String Path=Tools.AnyUserFolder+@"Tacx\TrainerSoftware\TacxVideoPlayer\";
			if(checkTacxVideoPlayerAllUserPath(Path))
				return Path;
			return "";
		}
		
		private bool checkTacxVideoPlayerAllUserPath()
		{
			FileInfo fileInfo=new FileInfo(TacxVideoPlayerPathTextBox.Text+@"Settings\installedvideos.xml");
			return fileInfo.Exists;
		}

		private bool checkTacxVideoPlayerAllUserPath(String Path)
		{
			FileInfo fileInfo=new FileInfo(Path+@"Settings\installedvideos.xml");
			return fileInfo.Exists;
		}

		private void TacxVideoPlayerPathTextBox_TextChanged(object sender, System.EventArgs e)
		{
			bool ret=checkTacxVideoPlayerAllUserPath();
			if(ret){
				saveTacxVideoPlayerAllUserPath(TacxVideoPlayerPathTextBox.Text);
				TacxVideoPlayerEnable(ret);
				TacxVideoPlayerCheckBox.Checked=ret;
				checkInstallButton();
			}
		}

		private void TacxVideoPlayerPathTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if(TacxVideoPlayerPathTextBox.Text.Length!=0 && TacxVideoPlayerPathTextBox.Text[TacxVideoPlayerPathTextBox.Text.Length-1]!='\\')
				TacxVideoPlayerPathTextBox.Text+='\\';
		}

		/*
		 * Install handlers
		 */
		private void checkInstallButton()
		{
			// Enabled when any of the five targets is checked; paths are not validated here,
			// because InstallButton_Click tests each path box again.
			InstallButton.Enabled=(NewDst4AviFileCheckBox.Checked || FortiusCheckBox.Checked || TTS2CheckBox.Checked || TTS3CheckBox.Checked || TacxVideoPlayerCheckBox.Checked);
		}
		
		/// <summary>
		/// copyAviFile must run before installFortiusFiles, since it sets NewAviFileNameFull, which
		/// is written into the SYLEVO file. Declining to create the video folder stops the whole
		/// install. The results of the later install steps are not checked.
		/// </summary>
		private void InstallButton_Click(object sender, System.EventArgs e)
		{
			// The CmdList files are copied only after the video copy succeeded, since they go into
			// the same project folder.
			if(NewDst4AviFileTextBox.Text.Length!=0 && NewDst4AviFileCheckBox.Checked){
				if(!copyAviFile())
					return;
				copyCmdFile();
			}
			if(FortiusPathTextBox.Text.Length!=0 && FortiusCheckBox.Checked){
				installFortiusFiles();
			}
			// All three TTS-style targets need the TTS source. They share overwriteVidePath4TTS,
			// so a Yes for TTS2 also covers TTS3 and the video player.
			if(TTSFileNameTextBox.Text!=null && TTSFileNameTextBox.Text.Length!=0){
				if(TTS2PathTextBox.Text.Length!=0 && TTS2CheckBox.Checked){
					installTTS2Files();
				}
				if(TTS3PathTextBox.Text.Length!=0 && TTS3CheckBox.Checked){
					installTTS3Files();
				}
				if(TacxVideoPlayerPathTextBox.Text.Length!=0 && TacxVideoPlayerCheckBox.Checked){
					installTacxVideoPlayerFiles();
				}
			}
		}

		/// <summary>
		/// Here the project name is the text before the first dot, not all parts but the last as in
		/// AVIFileNameTextBox_TextChanged. Example: "D:\src\Alpe.v2.avi" with destination "E:\vid\"
		/// gives the folder "E:\vid\Alpe" and the file "E:\vid\Alpe\Alpe.v2.avi".
		/// NewAviFileNameFull is set before the copy, whatever its outcome. A No to the create
		/// question returns false.
		/// </summary>
		private bool copyAviFile()
		{
			string[] splitStr=AVIFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
			string AVIFilename=splitStr[splitStr.Length-1];
			splitStr=AVIFilename.Split('.');
			string fileProbject=splitStr[0];
			string AviFileDstDir=NewDst4AviFileTextBox.Text+fileProbject;
			if(!Directory.Exists(AviFileDstDir)){
				if(DialogResult.Yes==MessageBox.Show("Directory "+AviFileDstDir+" not found! Create now?","Question",MessageBoxButtons.YesNo,MessageBoxIcon.Question))
					Directory.CreateDirectory(AviFileDstDir);
				else
					return false;
			}
			NewAviFileNameFull=AviFileDstDir+'\\'+AVIFilename;
			// The copy goes through ShellLib.ShellFileOperation.copyFile with this form's window
			// handle. Only a true result re-saves the destination folder.
			bool ret=ShellLib.ShellFileOperation.copyFile(AVIFileNameTextBox.Text,NewAviFileNameFull,this.Handle);
			if(ret)
				saveDst4AviFile(NewDst4AviFileTextBox.Text);
			return ret;
		}

		/// <summary>
		/// Search order for one language: for EN only, the source folder and then source\project;
		/// then source\Lang and then source\project\Lang. Example: "D:\src\Alpe.avi" with "DE"
		/// tries "D:\src\DE", then "D:\src\Alpe\DE". copyCmdFile treats the result as the folder
		/// holding CmdList.txt.
		/// </summary>
		private string getSrcCmdFilePath(String Lang)
		{
			string[] splitStr=AVIFileNameTextBox.Text.Split('\\',System.IO.Path.DirectorySeparatorChar);
			string AVIFileName=splitStr[splitStr.Length-1];
			string Path=null;
			for(int i=0;i<splitStr.Length-1;i++)
				Path+=splitStr[i]+System.IO.Path.DirectorySeparatorChar;
			splitStr=AVIFileName.Split('.');
			string ProjectName=splitStr[0];
			string RetDir=null;
			if(Lang=="EN"){
				RetDir=Tools.searchInDirectory(Path,"CmdList.txt",false);
				if(RetDir==null)
					RetDir=Tools.searchInDirectory(Path+ProjectName,"CmdList.txt",false);
			}
			if(RetDir==null)
				RetDir=Tools.searchInDirectory(Path+Lang,"CmdList.txt",false);
			if(RetDir==null)
				RetDir=Tools.searchInDirectory(Path+ProjectName+'\\'+Lang,"CmdList.txt",false);
			return RetDir;
		}

		/// <summary>
		/// The four languages run independently; an error in one is shown, and the others still
		/// run.
		/// </summary>
		private void copyCmdFile()
		{
			copyCmdFile("EN");
			copyCmdFile("ES");
			copyCmdFile("DE");
			copyCmdFile("PL");
		}

		/// <summary>
		/// Copies into destination\project\Lang, creating folders as needed and overwriting. When
		/// the Fortius target is on, it also copies into the Fortius folder's
		/// catalyst\video\project\Lang. Example: with the destination proposed by
		/// _changeNewPath4AviFile ("C:\F\catalyst\video\"), both targets are
		/// "C:\F\catalyst\video\Alpe\DE", so the second copy is skipped.
		/// </summary>
		private void copyCmdFile(String Lang)
		{
			try{
				string SrcCmdListSrcPath=getSrcCmdFilePath(Lang);
				if(SrcCmdListSrcPath==null)
					return;
				string[] splitStr=AVIFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
				string AVIFileName=splitStr[splitStr.Length-1];
				splitStr=AVIFileName.Split('.');
				string ProjectName=splitStr[0];
				//Dest copy
				string DstCmdListPath=NewDst4AviFileTextBox.Text+ProjectName+'\\'+Lang;
				if(!(Directory.Exists(DstCmdListPath)))
					Directory.CreateDirectory(DstCmdListPath);
				File.Copy(SrcCmdListSrcPath+"\\CmdList.txt",DstCmdListPath+@"\CmdList.txt",true);
				//Fortius copy
				if(FortiusPathTextBox.Text.Length!=0 && FortiusCheckBox.Checked){
					String FortiusVideoPath=FortiusPathTextBox.Text;
					if(FortiusVideoPath[FortiusVideoPath.Length-1]!='\\') FortiusVideoPath+='\\';
					String FortiusCmdListDstPath=FortiusVideoPath+@"catalyst\video\"+ProjectName+'\\'+Lang;
					if(!(Directory.Exists(FortiusCmdListDstPath)))
						Directory.CreateDirectory(FortiusCmdListDstPath);
					if(FortiusCmdListDstPath!=DstCmdListPath)
						File.Copy(SrcCmdListSrcPath+"\\CmdList.txt",FortiusCmdListDstPath+@"\CmdList.txt",true);
				}
			}
			catch(Exception err){
				MessageBox.Show(err.Message,"Error");
			}
		}

		/// <summary>
		/// Either No answer returns before anything is copied, so the SYLEVO and PGMF files are
		/// installed together or not at all.
		/// </summary>
		private bool installFortiusFiles()
		{
			string[] splitStr=PGMFFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
			string srcPGMFFileName=splitStr[splitStr.Length-1];
			splitStr=SYLEVOFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
			string srcSYLEVOFileName=splitStr[splitStr.Length-1];
			// Both target folders hang off the Fortius folder, which must end with a backslash, as
			// the search and focus handlers ensure.
			string dstPGMFFileDir=FortiusPathTextBox.Text+"catalyst\\programs\\";
			string dstSYLEVOFileDir=FortiusPathTextBox.Text+"catalyst\\video\\";
			FileInfo fileInfo;
			//check dest files
			fileInfo=new FileInfo(dstSYLEVOFileDir+'\\'+srcSYLEVOFileName);
			if(fileInfo.Exists){
				if(DialogResult.No==MessageBox.Show(fileInfo.FullName+" exists! Overwrite?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					return false;
			}
			fileInfo=new FileInfo(dstPGMFFileDir+'\\'+srcPGMFFileName);
			if(fileInfo.Exists){
				if(DialogResult.No==MessageBox.Show(fileInfo.FullName+" exists! Overwrite?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					return false;
			}
			// copy files
			if(NewDst4AviFileCheckBox.Checked){
				SYLEVO_Data sylevoData=new SYLEVO_Data(SYLEVOFileNameTextBox.Text);
				if(sylevoData==null)
					return false;
				sylevoData.VideoFileName=NewAviFileNameFull;
				sylevoData.saveData(dstSYLEVOFileDir+'\\'+srcSYLEVOFileName);
			}
			else{
				File.Copy(SYLEVOFileNameTextBox.Text,dstSYLEVOFileDir+'\\'+srcSYLEVOFileName,true);
			}
			File.Copy(PGMFFileNameTextBox.Text,dstPGMFFileDir+'\\'+srcPGMFFileName,true);
			return true;
		}

		/*
		 * installedvideos.xml reading routine
		 */
		private String getVideoInfo4TTS(String xmlFileName, string VideoName)
		{
			if(xmlFileName==null || VideoName==null)
				return null;
			string[] splitstr=VideoName.Split('.');
			XmlTextReader XmlVideoInfo=new XmlTextReader(xmlFileName);
			XmlVideoInfo.XmlResolver=null;
			CultureInfo ci=new CultureInfo("en-GB",false); 
			while(XmlVideoInfo.Read()){
				if(!XmlVideoInfo.IsEmptyElement){
					switch(XmlVideoInfo.Name){
						case "video":
							if(XmlVideoInfo.NodeType != XmlNodeType.EndElement){
								while(XmlVideoInfo.MoveToNextAttribute()){
									if(XmlVideoInfo.Value=="Converted_"+splitstr[0]){
										if(XmlVideoInfo.Read()){
											if(!XmlVideoInfo.IsEmptyElement && XmlVideoInfo.NodeType==XmlNodeType.Text){
												String retval=XmlVideoInfo.Value;
												XmlVideoInfo.Close();	
												return retval;
											}
										}
										XmlVideoInfo.Close();	
										throw new Exception("installedvideos.xml corrupt!");	
									}	
								}
							}
							break;
						default:
							break;
					}
				}
			}
			XmlVideoInfo.Close();
			return null;
			
		}

		/*
		 * installedvideos.xml write routine
		 */
		public bool writeVideoInfo4TTS(String xmlFileName, String WorkautName, String newPath)
		{
			if(xmlFileName==null || WorkautName==null || newPath==null || xmlFileName.Length==0 || WorkautName.Length==0 || newPath.Length==0)
				return false;
			bool found=false;
			String tmpxmlFileName=xmlFileName+".new";
			string[] splitStr=WorkautName.Split('.');
			XmlTextReader XmlVideoInfo=new XmlTextReader(xmlFileName);
			XmlVideoInfo.XmlResolver=null;
			XmlTextWriter XmlVideoInfoW=new XmlTextWriter(tmpxmlFileName,Encoding.UTF8);
			XmlVideoInfoW.Formatting=Formatting.Indented;
			try{
				XmlVideoInfoW.WriteStartDocument();
				CultureInfo ci=new CultureInfo("en-GB",false); 
				while(XmlVideoInfo.Read()){
					
					if(!XmlVideoInfo.IsEmptyElement){
						switch(XmlVideoInfo.Name){
							case "video":
								if(XmlVideoInfo.NodeType != XmlNodeType.EndElement)
									XmlVideoInfoW.WriteStartElement(XmlVideoInfo.Name);
							    else{
							    	XmlVideoInfoW.WriteEndElement();
									break;
							    }
								while(XmlVideoInfo.MoveToNextAttribute()){
									if(XmlVideoInfo.Name=="id"){
										XmlVideoInfoW.WriteAttributeString(XmlVideoInfo.Name,XmlVideoInfo.Value);
										if(XmlVideoInfo.Value=="Converted_"+splitStr[0]){	// id-Wert stimmt überein
											if(XmlVideoInfo.Read()){
												if(!XmlVideoInfo.IsEmptyElement && XmlVideoInfo.NodeType==XmlNodeType.Text){	//folgwendes Element = Text
													XmlVideoInfoW.WriteString(newPath);		
													found=true;		
												}
												else
													throw new Exception("installedvideos.xml corrupt!");	
											}
											else
												throw new Exception("installedvideos.xml corrupt!");	
										}
										else{
											if(XmlVideoInfo.Read()){
												if(!XmlVideoInfo.IsEmptyElement && XmlVideoInfo.NodeType==XmlNodeType.Text){	//folgwendes Element = Text
													XmlVideoInfoW.WriteString(XmlVideoInfo.Value);		
												}
												else
													throw new Exception("installedvideos.xml corrupt!");	
											}
											else
												throw new Exception("installedvideos.xml corrupt!");	
										}
									}
									else
										XmlVideoInfoW.WriteString(XmlVideoInfo.Value);
								}	
							break;	
							
							
							case "installedvideos":
								if(XmlVideoInfo.NodeType != XmlNodeType.EndElement)
									XmlVideoInfoW.WriteStartElement(XmlVideoInfo.Name);
							    else{
							    	// A new entry is appended only when no existing id matched, so
							    	// each name appears at most once.
							    	if(!found){
										XmlVideoInfoW.WriteStartElement("video");
										XmlVideoInfoW.WriteAttributeString("id","Converted_"+splitStr[0]);
										XmlVideoInfoW.WriteString(newPath);		
										XmlVideoInfoW.WriteEndElement();
										found=true;
									}
									XmlVideoInfoW.WriteEndElement();
							    }
								break;
							default:
								break;
						}
					}
				}
			}
			catch(Exception err){
				throw err;
			}
			finally{
				XmlVideoInfo.Close();
				XmlVideoInfoW.Close();
			}
			// On success the old file replaces any earlier .bak, and the .new file takes its name.
			// If the root end was never reached, the original stays in place and false is
			// returned.
			if(found){
				File.Delete(xmlFileName+".bak");
				File.Move(xmlFileName,xmlFileName+".bak");
				File.Move(tmpxmlFileName,xmlFileName);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Copies the TTS file, with overwrite, into the SYLEVO subfolder of the TTS2 folder, then
		/// asks before replacing an existing registration. When a video destination is used, the
		/// video is looked up there and then in its TTSName subfolder. Example: "Alpe.tts",
		/// "Alpe.avi", "E:\vid\": if the search returns "E:\vid\Alpe", the entry is
		/// "E:\vid\Alpe\Alpe.avi". Without a destination, the source video path is registered. With
		/// no video, it returns true unchanged.
		/// </summary>
		private bool installTTS2Files()
		{
			if(TTSFileNameTextBox.Text==null || TTSFileNameTextBox.Text.Length==0)
				return false;
			string[] splitStr=TTSFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
			string TTSFileName=splitStr[splitStr.Length-1];
			File.Copy(TTSFileNameTextBox.Text,TTS2PathTextBox.Text+@"\SYLEVO\"+TTSFileName, true);
			if(getVideoInfo4TTS(TTS2PathTextBox.Text+@"installedvideos.xml", TTSFileName)!=null && !overwriteVidePath4TTS){
				if(DialogResult.No==MessageBox.Show(TTSFileName+" exists in installedvideos! Overwrite?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question)){
					overwriteVidePath4TTS=false;
					return false;
				}
				else{
					overwriteVidePath4TTS=true;
				}
			}
			splitStr=TTSFileName.Split('.');	// new Trainname
			string TTSName=splitStr[0];
			if(NewDst4AviFileTextBox.Text.Length!=0 && NewDst4AviFileCheckBox.Checked){
				string OriginalFileName=null;
				if(AVIFileNameTextBox.Text.Length!=0){					
					splitStr=AVIFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
					OriginalFileName=splitStr[splitStr.Length-1];
				}
				string NewPath=Tools.searchInDirectory(NewDst4AviFileTextBox.Text,OriginalFileName,false);
				if(NewPath==null || NewPath.Length==0){
					NewPath=Tools.searchInDirectory(NewDst4AviFileTextBox.Text+TTSName+'\\',OriginalFileName,false);
					if(NewPath==null || NewPath.Length==0)
						return false;
					else{
						if(NewPath[NewPath.Length-1]!='\\') NewPath+='\\';
					}
				}
				else{
					if(NewPath[NewPath.Length-1]!='\\') NewPath+='\\';
				}
				return writeVideoInfo4TTS(TTS2PathTextBox.Text+@"installedvideos.xml", TTSName, NewPath+OriginalFileName);
			}
			else{
				if(AVIFileNameTextBox.Text.Length!=0){
					return writeVideoInfo4TTS(TTS2PathTextBox.Text+@"installedvideos.xml", TTSName ,AVIFileNameTextBox.Text);
				}
			}
			return true;
		}

		/// <summary>
		/// Same steps as installTTS2Files, using the Trainings\SYLEVO and Settings subfolders of
		/// the TTS3 folder.
		/// </summary>
		private bool installTTS3Files()
		{
			if(TTSFileNameTextBox.Text==null || TTSFileNameTextBox.Text.Length==0)
				return false;
			string[] splitStr=TTSFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
			string TTSFileName=splitStr[splitStr.Length-1];
			File.Copy(TTSFileNameTextBox.Text, TTS3PathTextBox.Text+@"Trainings\SYLEVO\" + TTSFileName, true);
			if(getVideoInfo4TTS(TTS3PathTextBox.Text+@"Settings\installedvideos.xml", TTSFileName)!=null &&  !overwriteVidePath4TTS){
				if(DialogResult.No==MessageBox.Show(TTSFileName+" exists in installedvideos! Overwrite?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question)){
					overwriteVidePath4TTS=false;
					return false;
				}
				else{
					overwriteVidePath4TTS=true;
				}
			}
			splitStr=TTSFileName.Split('.');	// new Trainname
			string TTSName=splitStr[0];
			if(NewDst4AviFileTextBox.Text.Length!=0 && NewDst4AviFileCheckBox.Checked){
				string OriginalFileName=null;
				if(AVIFileNameTextBox.Text.Length!=0){
					splitStr=AVIFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
					OriginalFileName=splitStr[splitStr.Length-1];
				}
				string NewPath=Tools.searchInDirectory(NewDst4AviFileTextBox.Text,OriginalFileName,false);
				if(NewPath==null || NewPath.Length==0){
					NewPath=Tools.searchInDirectory(NewDst4AviFileTextBox.Text+TTSName+'\\',OriginalFileName,false);
					if(NewPath==null || NewPath.Length==0)
						return false;
					else{
						if(NewPath[NewPath.Length-1]!='\\') NewPath+='\\';
					}
				}
				else{
					if(NewPath[NewPath.Length-1]!='\\') NewPath+='\\';
				}
				return writeVideoInfo4TTS(TTS3PathTextBox.Text+@"Settings\installedvideos.xml", TTSName, NewPath+OriginalFileName);
			}
			else{
				if(AVIFileNameTextBox.Text.Length!=0){
					return writeVideoInfo4TTS(TTS3PathTextBox.Text+@"Settings\installedvideos.xml", TTSName, AVIFileNameTextBox.Text);
				}
			}
			return true;
		}

		/// <summary>
		/// Same steps again for the video player folder, with the same Trainings and Settings
		/// layout as TTS3.
		/// </summary>
		private bool installTacxVideoPlayerFiles()
		{
			if(TTSFileNameTextBox.Text==null || TTSFileNameTextBox.Text.Length==0)
				return false;
			string[] splitStr=TTSFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
			string TTSFileName=splitStr[splitStr.Length-1];
			File.Copy(TTSFileNameTextBox.Text, TacxVideoPlayerPathTextBox.Text+@"Trainings\SYLEVO\" + TTSFileName, true);
			if(getVideoInfo4TTS(TacxVideoPlayerPathTextBox.Text+@"Settings\installedvideos.xml", TTSFileName)!=null &&  !overwriteVidePath4TTS){
				if(DialogResult.No==MessageBox.Show(TTSFileName+" exists in installedvideos! Overwrite?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question)){
					overwriteVidePath4TTS=false;
					return false;
				}
				else{
					overwriteVidePath4TTS=true;
				}
			}
			splitStr=TTSFileName.Split('.');	// new Trainname
			string TTSName=splitStr[0];
			if(NewDst4AviFileTextBox.Text.Length!=0 && NewDst4AviFileCheckBox.Checked){
				string OriginalFileName=null;
				if(AVIFileNameTextBox.Text.Length!=0){
					splitStr=AVIFileNameTextBox.Text.Split('\\',Path.DirectorySeparatorChar);
					OriginalFileName=splitStr[splitStr.Length-1];
				}
				string NewPath=Tools.searchInDirectory(NewDst4AviFileTextBox.Text,OriginalFileName,false);
				if(NewPath==null || NewPath.Length==0){
					NewPath=Tools.searchInDirectory(NewDst4AviFileTextBox.Text+TTSName+'\\',OriginalFileName,false);
					if(NewPath==null || NewPath.Length==0)
						return false;
					else{
						if(NewPath[NewPath.Length-1]!='\\') NewPath+='\\';
					}
				}
				else{
					if(NewPath[NewPath.Length-1]!='\\') NewPath+='\\';
				}
				return writeVideoInfo4TTS(TacxVideoPlayerPathTextBox.Text+@"Settings\installedvideos.xml", TTSName, NewPath+OriginalFileName);
			}
			else{
				if(AVIFileNameTextBox.Text.Length!=0){
					return writeVideoInfo4TTS(TacxVideoPlayerPathTextBox.Text+@"Settings\installedvideos.xml", TTSName ,AVIFileNameTextBox.Text);
				}
			}
			return true;
		}

		/// <summary>
		/// Each assignment fires its handler. The Clear button has focus, so the video handler also
		/// resets the destination controls. Stored registry folders are not removed, so the next
		/// file choice restores them.
		/// </summary>
		private void ClearButton_Click(object sender, System.EventArgs e)
		{
			AVIFileNameTextBox.Text="";
			PGMFFileNameTextBox.Text="";
			SYLEVOFileNameTextBox.Text="";
			TTSFileNameTextBox.Text="";
			NewDst4AviFileTextBox.Text="";
			NewDst4AviFileCheckBox.Checked=false;
			FortiusPathTextBox.Text="";
			FortiusCheckBox.Checked=false;
			TTS2PathTextBox.Text="";
			TTS2CheckBox.Checked=false;
			TTS3PathTextBox.Text="";
			TTS3CheckBox.Checked=false;
			TacxVideoPlayerPathTextBox.Text="";
			TacxVideoPlayerCheckBox.Checked=false;
		}

		/// <summary>
		/// The label's own text is passed to Process.Start; a failure is shown in a message box
		/// instead of being thrown.
		/// </summary>
		private void SYLEVO_Talverex_Link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try{
				System.Diagnostics.Process.Start(SYLEVO_Talverex_Link.Text);
			}
			catch(Exception err){
				MessageBox.Show(err.Message);
			}
		}

		/// <summary>
		/// The relative name is resolved against the current working directory, so the manual opens
		/// only when the program starts from the folder that holds it.
		/// </summary>
		private void ManualButton_Click(object sender, System.EventArgs e)
		{
			try{
				System.Diagnostics.Process.Start("SyveTo.pdf");
			}
			catch(Exception err){
				MessageBox.Show(err.Message);
			}
		}
	}
}
