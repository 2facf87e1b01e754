namespace SYLEVO_Workbench
{
    partial class Settings
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.OKSettingsButton = new System.Windows.Forms.Button();
            this.CancelSettingsButton = new System.Windows.Forms.Button();
            this.ColorSettingsDialog = new System.Windows.Forms.ColorDialog();
            this.SylevoSpeedColorButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.GpxSlopeColorButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.GpxAltColorButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.GpxSpeedColorButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.GpxBackColorButton = new System.Windows.Forms.Button();
            this.GpxFontComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.SylevoFontComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.SylevoBackColorButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.PgmfSlopeColorButton = new System.Windows.Forms.Button();
            this.PgmfFontComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.PgmfBackColorButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.PgmfAltColorButton = new System.Windows.Forms.Button();
            this.SettingsTabControl = new System.Windows.Forms.TabControl();
            this.PrjTabPage = new System.Windows.Forms.TabPage();
            this.AutoSavePathLabel = new System.Windows.Forms.Label();
            this.AutoSaveNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AutoSavePathSearchButton = new System.Windows.Forms.Button();
            this.AutoSavePathTextBox = new System.Windows.Forms.TextBox();
            this.AutoSaveCheckBox = new System.Windows.Forms.CheckBox();
            this.GpxTabPage = new System.Windows.Forms.TabPage();
            this.GetSynchMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.GetDeleteCandidateMessageCheckBox = new System.Windows.Forms.CheckBox();
            this.CalculationLabel = new System.Windows.Forms.Label();
            this.CalculationPrimacyComboBox = new System.Windows.Forms.ComboBox();
            this.SetExportGPXDataCheckBox = new System.Windows.Forms.CheckBox();
            this.GpxFrameRateTextBox = new System.Windows.Forms.TextBox();
            this.FrameRateLabel = new System.Windows.Forms.Label();
            this.SpeedLabel = new System.Windows.Forms.Label();
            this.GpxSpeedComboBox = new System.Windows.Forms.ComboBox();
            this.DistanceLabel = new System.Windows.Forms.Label();
            this.GpxDistanceComboBox = new System.Windows.Forms.ComboBox();
            this.DefaultChartLabel = new System.Windows.Forms.Label();
            this.GpxDefaultChartComboBox = new System.Windows.Forms.ComboBox();
            this.GpxChartAxisXlabel = new System.Windows.Forms.Label();
            this.GpxChartAxisXComboBox = new System.Windows.Forms.ComboBox();
            this.SylevoTabPage = new System.Windows.Forms.TabPage();
            this.AVI_sylevoGroupBox = new System.Windows.Forms.GroupBox();
            this.VideoFileNametTB = new System.Windows.Forms.TextBox();
            this.ManualRadioButton = new System.Windows.Forms.RadioButton();
            this.AviNameRadioButton = new System.Windows.Forms.RadioButton();
            this.RelPathRadioButton = new System.Windows.Forms.RadioButton();
            this.AbsPath_RadioButton = new System.Windows.Forms.RadioButton();
            this.SylevoSpeedLabel = new System.Windows.Forms.Label();
            this.SylevoSpeedComboBox = new System.Windows.Forms.ComboBox();
            this.SylevoDistanceLabel = new System.Windows.Forms.Label();
            this.SylevoDistanceComboBox = new System.Windows.Forms.ComboBox();
            this.SylevoAxisXLabel1 = new System.Windows.Forms.Label();
            this.SylevoChartAxisXComboBox = new System.Windows.Forms.ComboBox();
            this.CahrtTypeLabel = new System.Windows.Forms.Label();
            this.SylevoChartTypeComboBox = new System.Windows.Forms.ComboBox();
            this.PgmfTabPage = new System.Windows.Forms.TabPage();
            this.SettingsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SearchPathFileDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SettingsTabControl.SuspendLayout();
            this.PrjTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoSaveNumericUpDown)).BeginInit();
            this.GpxTabPage.SuspendLayout();
            this.SylevoTabPage.SuspendLayout();
            this.AVI_sylevoGroupBox.SuspendLayout();
            this.PgmfTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKSettingsButton
            // 
            this.OKSettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKSettingsButton.Location = new System.Drawing.Point(240, 319);
            this.OKSettingsButton.Name = "OKSettingsButton";
            this.OKSettingsButton.Size = new System.Drawing.Size(75, 23);
            this.OKSettingsButton.TabIndex = 0;
            this.OKSettingsButton.Text = "&OK";
            this.OKSettingsButton.UseVisualStyleBackColor = true;
            this.OKSettingsButton.Click += new System.EventHandler(this.OKSettingsButton_Click);
            // 
            // CancelSettingsButton
            // 
            this.CancelSettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelSettingsButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelSettingsButton.Location = new System.Drawing.Point(159, 319);
            this.CancelSettingsButton.Name = "CancelSettingsButton";
            this.CancelSettingsButton.Size = new System.Drawing.Size(75, 23);
            this.CancelSettingsButton.TabIndex = 1;
            this.CancelSettingsButton.Text = "&Cancel";
            this.CancelSettingsButton.UseVisualStyleBackColor = true;
            this.CancelSettingsButton.Click += new System.EventHandler(this.CancelSettingsButton_Click);
            // 
            // ColorSettingsDialog
            // 
            this.ColorSettingsDialog.Color = System.Drawing.Color.Yellow;
            // 
            // SylevoSpeedColorButton
            // 
            this.SylevoSpeedColorButton.BackColor = System.Drawing.Color.Red;
            this.SylevoSpeedColorButton.Location = new System.Drawing.Point(87, 36);
            this.SylevoSpeedColorButton.Name = "SylevoSpeedColorButton";
            this.SylevoSpeedColorButton.Size = new System.Drawing.Size(39, 23);
            this.SylevoSpeedColorButton.TabIndex = 2;
            this.SylevoSpeedColorButton.UseVisualStyleBackColor = false;
            this.SylevoSpeedColorButton.Click += new System.EventHandler(this.SylevoSpeedColorButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Slope";
            // 
            // GpxSlopeColorButton
            // 
            this.GpxSlopeColorButton.BackColor = System.Drawing.Color.Blue;
            this.GpxSlopeColorButton.Location = new System.Drawing.Point(76, 93);
            this.GpxSlopeColorButton.Name = "GpxSlopeColorButton";
            this.GpxSlopeColorButton.Size = new System.Drawing.Size(48, 23);
            this.GpxSlopeColorButton.TabIndex = 4;
            this.GpxSlopeColorButton.UseVisualStyleBackColor = false;
            this.GpxSlopeColorButton.Click += new System.EventHandler(this.GpxSlopeColorButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Altitude";
            // 
            // GpxAltColorButton
            // 
            this.GpxAltColorButton.BackColor = System.Drawing.Color.Green;
            this.GpxAltColorButton.Location = new System.Drawing.Point(76, 64);
            this.GpxAltColorButton.Name = "GpxAltColorButton";
            this.GpxAltColorButton.Size = new System.Drawing.Size(48, 23);
            this.GpxAltColorButton.TabIndex = 3;
            this.GpxAltColorButton.UseVisualStyleBackColor = false;
            this.GpxAltColorButton.Click += new System.EventHandler(this.GpxAltColorButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Speed";
            // 
            // GpxSpeedColorButton
            // 
            this.GpxSpeedColorButton.BackColor = System.Drawing.Color.Red;
            this.GpxSpeedColorButton.Location = new System.Drawing.Point(76, 35);
            this.GpxSpeedColorButton.Name = "GpxSpeedColorButton";
            this.GpxSpeedColorButton.Size = new System.Drawing.Size(48, 23);
            this.GpxSpeedColorButton.TabIndex = 2;
            this.GpxSpeedColorButton.UseVisualStyleBackColor = false;
            this.GpxSpeedColorButton.Click += new System.EventHandler(this.GpxSpeedColorButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Backgroud";
            // 
            // GpxBackColorButton
            // 
            this.GpxBackColorButton.BackColor = System.Drawing.Color.Cyan;
            this.GpxBackColorButton.ForeColor = System.Drawing.Color.Black;
            this.GpxBackColorButton.Location = new System.Drawing.Point(76, 6);
            this.GpxBackColorButton.Name = "GpxBackColorButton";
            this.GpxBackColorButton.Size = new System.Drawing.Size(48, 23);
            this.GpxBackColorButton.TabIndex = 1;
            this.GpxBackColorButton.UseVisualStyleBackColor = false;
            this.GpxBackColorButton.Click += new System.EventHandler(this.GpxBackColorButton_Click);
            // 
            // GpxFontComboBox
            // 
            this.GpxFontComboBox.FormattingEnabled = true;
            this.GpxFontComboBox.Items.AddRange(new object[] {
            "14",
            "13",
            "12",
            "11",
            "10",
            "9",
            "8",
            "7",
            "6"});
            this.GpxFontComboBox.Location = new System.Drawing.Point(76, 122);
            this.GpxFontComboBox.Name = "GpxFontComboBox";
            this.GpxFontComboBox.Size = new System.Drawing.Size(48, 21);
            this.GpxFontComboBox.TabIndex = 17;
            this.GpxFontComboBox.Text = "8";
            this.GpxFontComboBox.SelectedIndexChanged += new System.EventHandler(this.GpxFontComboBox_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 125);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Font size";
            // 
            // SylevoFontComboBox
            // 
            this.SylevoFontComboBox.FormattingEnabled = true;
            this.SylevoFontComboBox.Items.AddRange(new object[] {
            "14",
            "13",
            "12",
            "11",
            "10",
            "9",
            "8",
            "7",
            "6"});
            this.SylevoFontComboBox.Location = new System.Drawing.Point(70, 65);
            this.SylevoFontComboBox.Name = "SylevoFontComboBox";
            this.SylevoFontComboBox.Size = new System.Drawing.Size(56, 21);
            this.SylevoFontComboBox.TabIndex = 17;
            this.SylevoFontComboBox.Text = "8";
            this.SylevoFontComboBox.SelectedIndexChanged += new System.EventHandler(this.SylevoFontComboBox_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 68);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(49, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Font size";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Backgroud";
            // 
            // SylevoBackColorButton
            // 
            this.SylevoBackColorButton.BackColor = System.Drawing.Color.Cyan;
            this.SylevoBackColorButton.Location = new System.Drawing.Point(87, 6);
            this.SylevoBackColorButton.Name = "SylevoBackColorButton";
            this.SylevoBackColorButton.Size = new System.Drawing.Size(39, 23);
            this.SylevoBackColorButton.TabIndex = 14;
            this.SylevoBackColorButton.UseVisualStyleBackColor = false;
            this.SylevoBackColorButton.Click += new System.EventHandler(this.SylevoBackColorButton_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 41);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "Speed";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(12, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Slope";
            // 
            // PgmfSlopeColorButton
            // 
            this.PgmfSlopeColorButton.Enabled = false;
            this.PgmfSlopeColorButton.Location = new System.Drawing.Point(77, 64);
            this.PgmfSlopeColorButton.Name = "PgmfSlopeColorButton";
            this.PgmfSlopeColorButton.Size = new System.Drawing.Size(48, 23);
            this.PgmfSlopeColorButton.TabIndex = 18;
            this.PgmfSlopeColorButton.UseVisualStyleBackColor = true;
            this.PgmfSlopeColorButton.Click += new System.EventHandler(this.PgmfSlopeColorButton_Click);
            // 
            // PgmfFontComboBox
            // 
            this.PgmfFontComboBox.Enabled = false;
            this.PgmfFontComboBox.FormattingEnabled = true;
            this.PgmfFontComboBox.Items.AddRange(new object[] {
            "14",
            "13",
            "12",
            "11",
            "10",
            "9",
            "8",
            "7",
            "6"});
            this.PgmfFontComboBox.Location = new System.Drawing.Point(77, 93);
            this.PgmfFontComboBox.Name = "PgmfFontComboBox";
            this.PgmfFontComboBox.Size = new System.Drawing.Size(48, 21);
            this.PgmfFontComboBox.TabIndex = 17;
            this.PgmfFontComboBox.Text = "8";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Font size";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(11, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Backgroud";
            // 
            // PgmfBackColorButton
            // 
            this.PgmfBackColorButton.Enabled = false;
            this.PgmfBackColorButton.Location = new System.Drawing.Point(77, 6);
            this.PgmfBackColorButton.Name = "PgmfBackColorButton";
            this.PgmfBackColorButton.Size = new System.Drawing.Size(48, 23);
            this.PgmfBackColorButton.TabIndex = 14;
            this.PgmfBackColorButton.UseVisualStyleBackColor = true;
            this.PgmfBackColorButton.Click += new System.EventHandler(this.PgmfBackColorButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(12, 40);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Altitude";
            // 
            // PgmfAltColorButton
            // 
            this.PgmfAltColorButton.Enabled = false;
            this.PgmfAltColorButton.Location = new System.Drawing.Point(77, 35);
            this.PgmfAltColorButton.Name = "PgmfAltColorButton";
            this.PgmfAltColorButton.Size = new System.Drawing.Size(48, 23);
            this.PgmfAltColorButton.TabIndex = 2;
            this.PgmfAltColorButton.UseVisualStyleBackColor = true;
            this.PgmfAltColorButton.Click += new System.EventHandler(this.PgmfAltColorButton_Click);
            // 
            // SettingsTabControl
            // 
            this.SettingsTabControl.Controls.Add(this.PrjTabPage);
            this.SettingsTabControl.Controls.Add(this.GpxTabPage);
            this.SettingsTabControl.Controls.Add(this.SylevoTabPage);
            this.SettingsTabControl.Controls.Add(this.PgmfTabPage);
            this.SettingsTabControl.Location = new System.Drawing.Point(12, 12);
            this.SettingsTabControl.Name = "SettingsTabControl";
            this.SettingsTabControl.SelectedIndex = 0;
            this.SettingsTabControl.Size = new System.Drawing.Size(303, 301);
            this.SettingsTabControl.TabIndex = 23;
            // 
            // PrjTabPage
            // 
            this.PrjTabPage.Controls.Add(this.AutoSavePathLabel);
            this.PrjTabPage.Controls.Add(this.AutoSaveNumericUpDown);
            this.PrjTabPage.Controls.Add(this.AutoSavePathSearchButton);
            this.PrjTabPage.Controls.Add(this.AutoSavePathTextBox);
            this.PrjTabPage.Controls.Add(this.AutoSaveCheckBox);
            this.PrjTabPage.Location = new System.Drawing.Point(4, 22);
            this.PrjTabPage.Name = "PrjTabPage";
            this.PrjTabPage.Size = new System.Drawing.Size(295, 275);
            this.PrjTabPage.TabIndex = 3;
            this.PrjTabPage.Text = "Prj";
            this.PrjTabPage.UseVisualStyleBackColor = true;
            // 
            // AutoSavePathLabel
            // 
            this.AutoSavePathLabel.AutoSize = true;
            this.AutoSavePathLabel.Location = new System.Drawing.Point(16, 49);
            this.AutoSavePathLabel.Name = "AutoSavePathLabel";
            this.AutoSavePathLabel.Size = new System.Drawing.Size(29, 13);
            this.AutoSavePathLabel.TabIndex = 4;
            this.AutoSavePathLabel.Text = "Path";
            // 
            // AutoSaveNumericUpDown
            // 
            this.AutoSaveNumericUpDown.Location = new System.Drawing.Point(131, 20);
            this.AutoSaveNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.AutoSaveNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AutoSaveNumericUpDown.Name = "AutoSaveNumericUpDown";
            this.AutoSaveNumericUpDown.Size = new System.Drawing.Size(75, 20);
            this.AutoSaveNumericUpDown.TabIndex = 3;
            this.AutoSaveNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AutoSaveNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // AutoSavePathSearchButton
            // 
            this.AutoSavePathSearchButton.Location = new System.Drawing.Point(216, 46);
            this.AutoSavePathSearchButton.Name = "AutoSavePathSearchButton";
            this.AutoSavePathSearchButton.Size = new System.Drawing.Size(75, 23);
            this.AutoSavePathSearchButton.TabIndex = 2;
            this.AutoSavePathSearchButton.Text = "Search";
            this.AutoSavePathSearchButton.UseVisualStyleBackColor = true;
            this.AutoSavePathSearchButton.Click += new System.EventHandler(this.AutoSavePathSearchButton_Click);
            // 
            // AutoSavePathTextBox
            // 
            this.AutoSavePathTextBox.Location = new System.Drawing.Point(62, 46);
            this.AutoSavePathTextBox.Name = "AutoSavePathTextBox";
            this.AutoSavePathTextBox.Size = new System.Drawing.Size(144, 20);
            this.AutoSavePathTextBox.TabIndex = 1;
            this.AutoSavePathTextBox.Text = "C:\\Temp";
            // 
            // AutoSaveCheckBox
            // 
            this.AutoSaveCheckBox.AutoSize = true;
            this.AutoSaveCheckBox.Location = new System.Drawing.Point(19, 22);
            this.AutoSaveCheckBox.Name = "AutoSaveCheckBox";
            this.AutoSaveCheckBox.Size = new System.Drawing.Size(74, 17);
            this.AutoSaveCheckBox.TabIndex = 0;
            this.AutoSaveCheckBox.Text = "Auto save";
            this.AutoSaveCheckBox.UseVisualStyleBackColor = true;
            this.AutoSaveCheckBox.CheckedChanged += new System.EventHandler(this.AutoSaveCheckBox_CheckedChanged);
            // 
            // GpxTabPage
            // 
            this.GpxTabPage.Controls.Add(this.GetSynchMessagesCheckBox);
            this.GpxTabPage.Controls.Add(this.GetDeleteCandidateMessageCheckBox);
            this.GpxTabPage.Controls.Add(this.CalculationLabel);
            this.GpxTabPage.Controls.Add(this.CalculationPrimacyComboBox);
            this.GpxTabPage.Controls.Add(this.SetExportGPXDataCheckBox);
            this.GpxTabPage.Controls.Add(this.GpxFrameRateTextBox);
            this.GpxTabPage.Controls.Add(this.FrameRateLabel);
            this.GpxTabPage.Controls.Add(this.SpeedLabel);
            this.GpxTabPage.Controls.Add(this.GpxSpeedComboBox);
            this.GpxTabPage.Controls.Add(this.DistanceLabel);
            this.GpxTabPage.Controls.Add(this.GpxDistanceComboBox);
            this.GpxTabPage.Controls.Add(this.DefaultChartLabel);
            this.GpxTabPage.Controls.Add(this.GpxDefaultChartComboBox);
            this.GpxTabPage.Controls.Add(this.GpxChartAxisXlabel);
            this.GpxTabPage.Controls.Add(this.GpxChartAxisXComboBox);
            this.GpxTabPage.Controls.Add(this.GpxFontComboBox);
            this.GpxTabPage.Controls.Add(this.label9);
            this.GpxTabPage.Controls.Add(this.label3);
            this.GpxTabPage.Controls.Add(this.label6);
            this.GpxTabPage.Controls.Add(this.GpxSlopeColorButton);
            this.GpxTabPage.Controls.Add(this.GpxBackColorButton);
            this.GpxTabPage.Controls.Add(this.label1);
            this.GpxTabPage.Controls.Add(this.GpxAltColorButton);
            this.GpxTabPage.Controls.Add(this.GpxSpeedColorButton);
            this.GpxTabPage.Controls.Add(this.label2);
            this.GpxTabPage.Location = new System.Drawing.Point(4, 22);
            this.GpxTabPage.Name = "GpxTabPage";
            this.GpxTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.GpxTabPage.Size = new System.Drawing.Size(295, 275);
            this.GpxTabPage.TabIndex = 0;
            this.GpxTabPage.Text = "Gpx";
            this.GpxTabPage.UseVisualStyleBackColor = true;
            // 
            // GetSynchMessagesCheckBox
            // 
            this.GetSynchMessagesCheckBox.AutoSize = true;
            this.GetSynchMessagesCheckBox.Checked = true;
            this.GetSynchMessagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GetSynchMessagesCheckBox.Location = new System.Drawing.Point(14, 197);
            this.GetSynchMessagesCheckBox.Name = "GetSynchMessagesCheckBox";
            this.GetSynchMessagesCheckBox.Size = new System.Drawing.Size(162, 17);
            this.GetSynchMessagesCheckBox.TabIndex = 32;
            this.GetSynchMessagesCheckBox.Text = "get \"Synchronize\" messages";
            this.GetSynchMessagesCheckBox.UseVisualStyleBackColor = true;
            // 
            // GetDeleteCandidateMessageCheckBox
            // 
            this.GetDeleteCandidateMessageCheckBox.AutoSize = true;
            this.GetDeleteCandidateMessageCheckBox.Checked = true;
            this.GetDeleteCandidateMessageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GetDeleteCandidateMessageCheckBox.Location = new System.Drawing.Point(14, 220);
            this.GetDeleteCandidateMessageCheckBox.Name = "GetDeleteCandidateMessageCheckBox";
            this.GetDeleteCandidateMessageCheckBox.Size = new System.Drawing.Size(184, 17);
            this.GetDeleteCandidateMessageCheckBox.TabIndex = 31;
            this.GetDeleteCandidateMessageCheckBox.Text = "get \"Delete Candidate\" message.";
            this.GetDeleteCandidateMessageCheckBox.UseVisualStyleBackColor = true;
            // 
            // CalculationLabel
            // 
            this.CalculationLabel.AutoSize = true;
            this.CalculationLabel.Location = new System.Drawing.Point(11, 151);
            this.CalculationLabel.Name = "CalculationLabel";
            this.CalculationLabel.Size = new System.Drawing.Size(98, 13);
            this.CalculationLabel.TabIndex = 30;
            this.CalculationLabel.Text = "Calculation primacy";
            // 
            // CalculationPrimacyComboBox
            // 
            this.CalculationPrimacyComboBox.FormattingEnabled = true;
            this.CalculationPrimacyComboBox.Items.AddRange(new object[] {
            "Distance",
            "Speed"});
            this.CalculationPrimacyComboBox.Location = new System.Drawing.Point(115, 148);
            this.CalculationPrimacyComboBox.Name = "CalculationPrimacyComboBox";
            this.CalculationPrimacyComboBox.Size = new System.Drawing.Size(174, 21);
            this.CalculationPrimacyComboBox.TabIndex = 29;
            this.CalculationPrimacyComboBox.Text = "Distance";
            this.CalculationPrimacyComboBox.SelectedIndexChanged += new System.EventHandler(this.CalculationPrimacyComboBox_SelectedIndexChanged);
            // 
            // SetExportGPXDataCheckBox
            // 
            this.SetExportGPXDataCheckBox.AutoSize = true;
            this.SetExportGPXDataCheckBox.Checked = true;
            this.SetExportGPXDataCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SetExportGPXDataCheckBox.Location = new System.Drawing.Point(14, 174);
            this.SetExportGPXDataCheckBox.Name = "SetExportGPXDataCheckBox";
            this.SetExportGPXDataCheckBox.Size = new System.Drawing.Size(107, 17);
            this.SetExportGPXDataCheckBox.TabIndex = 28;
            this.SetExportGPXDataCheckBox.Text = "Export GPX-Data";
            this.SetExportGPXDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // GpxFrameRateTextBox
            // 
            this.GpxFrameRateTextBox.Location = new System.Drawing.Point(200, 122);
            this.GpxFrameRateTextBox.Name = "GpxFrameRateTextBox";
            this.GpxFrameRateTextBox.Size = new System.Drawing.Size(90, 20);
            this.GpxFrameRateTextBox.TabIndex = 27;
            this.GpxFrameRateTextBox.Text = "25";
            // 
            // FrameRateLabel
            // 
            this.FrameRateLabel.AutoSize = true;
            this.FrameRateLabel.Location = new System.Drawing.Point(138, 125);
            this.FrameRateLabel.Name = "FrameRateLabel";
            this.FrameRateLabel.Size = new System.Drawing.Size(57, 13);
            this.FrameRateLabel.TabIndex = 26;
            this.FrameRateLabel.Text = "Frame rate";
            // 
            // SpeedLabel
            // 
            this.SpeedLabel.AutoSize = true;
            this.SpeedLabel.Location = new System.Drawing.Point(138, 98);
            this.SpeedLabel.Name = "SpeedLabel";
            this.SpeedLabel.Size = new System.Drawing.Size(38, 13);
            this.SpeedLabel.TabIndex = 25;
            this.SpeedLabel.Text = "Speed";
            // 
            // GpxSpeedComboBox
            // 
            this.GpxSpeedComboBox.FormattingEnabled = true;
            this.GpxSpeedComboBox.Items.AddRange(new object[] {
            "m/s",
            "km/h"});
            this.GpxSpeedComboBox.Location = new System.Drawing.Point(200, 95);
            this.GpxSpeedComboBox.Name = "GpxSpeedComboBox";
            this.GpxSpeedComboBox.Size = new System.Drawing.Size(90, 21);
            this.GpxSpeedComboBox.TabIndex = 24;
            this.GpxSpeedComboBox.Text = "m/s";
            this.GpxSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this.SpeedComboBox_SelectedIndexChanged);
            // 
            // DistanceLabel
            // 
            this.DistanceLabel.AutoSize = true;
            this.DistanceLabel.Location = new System.Drawing.Point(138, 69);
            this.DistanceLabel.Name = "DistanceLabel";
            this.DistanceLabel.Size = new System.Drawing.Size(49, 13);
            this.DistanceLabel.TabIndex = 23;
            this.DistanceLabel.Text = "Distance";
            // 
            // GpxDistanceComboBox
            // 
            this.GpxDistanceComboBox.FormattingEnabled = true;
            this.GpxDistanceComboBox.Items.AddRange(new object[] {
            "m",
            "km"});
            this.GpxDistanceComboBox.Location = new System.Drawing.Point(200, 66);
            this.GpxDistanceComboBox.Name = "GpxDistanceComboBox";
            this.GpxDistanceComboBox.Size = new System.Drawing.Size(90, 21);
            this.GpxDistanceComboBox.TabIndex = 22;
            this.GpxDistanceComboBox.Text = "m";
            this.GpxDistanceComboBox.SelectedIndexChanged += new System.EventHandler(this.DistanceComboBox_SelectedIndexChanged);
            // 
            // DefaultChartLabel
            // 
            this.DefaultChartLabel.AutoSize = true;
            this.DefaultChartLabel.Location = new System.Drawing.Point(138, 11);
            this.DefaultChartLabel.Name = "DefaultChartLabel";
            this.DefaultChartLabel.Size = new System.Drawing.Size(41, 13);
            this.DefaultChartLabel.TabIndex = 21;
            this.DefaultChartLabel.Text = "Default";
            // 
            // GpxDefaultChartComboBox
            // 
            this.GpxDefaultChartComboBox.FormattingEnabled = true;
            this.GpxDefaultChartComboBox.Items.AddRange(new object[] {
            "Speed",
            "Slope",
            "Altitude"});
            this.GpxDefaultChartComboBox.Location = new System.Drawing.Point(200, 11);
            this.GpxDefaultChartComboBox.Name = "GpxDefaultChartComboBox";
            this.GpxDefaultChartComboBox.Size = new System.Drawing.Size(90, 21);
            this.GpxDefaultChartComboBox.TabIndex = 20;
            this.GpxDefaultChartComboBox.Text = "Speed";
            this.GpxDefaultChartComboBox.SelectedIndexChanged += new System.EventHandler(this.DefaultChartComboBox_SelectedIndexChanged);
            // 
            // GpxChartAxisXlabel
            // 
            this.GpxChartAxisXlabel.AutoSize = true;
            this.GpxChartAxisXlabel.Location = new System.Drawing.Point(138, 40);
            this.GpxChartAxisXlabel.Name = "GpxChartAxisXlabel";
            this.GpxChartAxisXlabel.Size = new System.Drawing.Size(36, 13);
            this.GpxChartAxisXlabel.TabIndex = 19;
            this.GpxChartAxisXlabel.Text = "X Axis";
            // 
            // GpxChartAxisXComboBox
            // 
            this.GpxChartAxisXComboBox.FormattingEnabled = true;
            this.GpxChartAxisXComboBox.Items.AddRange(new object[] {
            "Distance",
            "Data point"});
            this.GpxChartAxisXComboBox.Location = new System.Drawing.Point(199, 37);
            this.GpxChartAxisXComboBox.Name = "GpxChartAxisXComboBox";
            this.GpxChartAxisXComboBox.Size = new System.Drawing.Size(90, 21);
            this.GpxChartAxisXComboBox.TabIndex = 6;
            this.GpxChartAxisXComboBox.Text = "Distance";
            this.GpxChartAxisXComboBox.SelectedIndexChanged += new System.EventHandler(this.GpxChartAxisXComboBox_SelectedIndexChanged);
            // 
            // SylevoTabPage
            // 
            this.SylevoTabPage.Controls.Add(this.AVI_sylevoGroupBox);
            this.SylevoTabPage.Controls.Add(this.SylevoSpeedLabel);
            this.SylevoTabPage.Controls.Add(this.SylevoSpeedComboBox);
            this.SylevoTabPage.Controls.Add(this.SylevoDistanceLabel);
            this.SylevoTabPage.Controls.Add(this.SylevoDistanceComboBox);
            this.SylevoTabPage.Controls.Add(this.SylevoAxisXLabel1);
            this.SylevoTabPage.Controls.Add(this.SylevoChartAxisXComboBox);
            this.SylevoTabPage.Controls.Add(this.CahrtTypeLabel);
            this.SylevoTabPage.Controls.Add(this.SylevoChartTypeComboBox);
            this.SylevoTabPage.Controls.Add(this.SylevoFontComboBox);
            this.SylevoTabPage.Controls.Add(this.label10);
            this.SylevoTabPage.Controls.Add(this.label12);
            this.SylevoTabPage.Controls.Add(this.label11);
            this.SylevoTabPage.Controls.Add(this.SylevoSpeedColorButton);
            this.SylevoTabPage.Controls.Add(this.SylevoBackColorButton);
            this.SylevoTabPage.Location = new System.Drawing.Point(4, 22);
            this.SylevoTabPage.Name = "SylevoTabPage";
            this.SylevoTabPage.Size = new System.Drawing.Size(295, 275);
            this.SylevoTabPage.TabIndex = 2;
            this.SylevoTabPage.Text = "SYLEVO";
            this.SylevoTabPage.UseVisualStyleBackColor = true;
            // 
            // AVI_sylevoGroupBox
            // 
            this.AVI_sylevoGroupBox.Controls.Add(this.VideoFileNametTB);
            this.AVI_sylevoGroupBox.Controls.Add(this.ManualRadioButton);
            this.AVI_sylevoGroupBox.Controls.Add(this.AviNameRadioButton);
            this.AVI_sylevoGroupBox.Controls.Add(this.RelPathRadioButton);
            this.AVI_sylevoGroupBox.Controls.Add(this.AbsPath_RadioButton);
            this.AVI_sylevoGroupBox.Location = new System.Drawing.Point(3, 129);
            this.AVI_sylevoGroupBox.Name = "AVI_sylevoGroupBox";
            this.AVI_sylevoGroupBox.Size = new System.Drawing.Size(287, 143);
            this.AVI_sylevoGroupBox.TabIndex = 32;
            this.AVI_sylevoGroupBox.TabStop = false;
            this.AVI_sylevoGroupBox.Text = "avi path";
            // 
            // VideoFileNametTB
            // 
            this.VideoFileNametTB.Location = new System.Drawing.Point(23, 111);
            this.VideoFileNametTB.Name = "VideoFileNametTB";
            this.VideoFileNametTB.Size = new System.Drawing.Size(258, 20);
            this.VideoFileNametTB.TabIndex = 4;
            // 
            // ManualRadioButton
            // 
            this.ManualRadioButton.AutoSize = true;
            this.ManualRadioButton.Location = new System.Drawing.Point(6, 88);
            this.ManualRadioButton.Name = "ManualRadioButton";
            this.ManualRadioButton.Size = new System.Drawing.Size(107, 17);
            this.ManualRadioButton.TabIndex = 3;
            this.ManualRadioButton.Text = "set path manually";
            this.SettingsToolTip.SetToolTip(this.ManualRadioButton, "eg. \"C:\\Program Files\\TacxFortius\\catalyst\\video\\\"");
            this.ManualRadioButton.UseVisualStyleBackColor = true;
            this.ManualRadioButton.CheckedChanged += new System.EventHandler(this.ManualRadioButton_CheckedChanged);
            // 
            // AviNameRadioButton
            // 
            this.AviNameRadioButton.AutoSize = true;
            this.AviNameRadioButton.Location = new System.Drawing.Point(6, 65);
            this.AviNameRadioButton.Name = "AviNameRadioButton";
            this.AviNameRadioButton.Size = new System.Drawing.Size(121, 17);
            this.AviNameRadioButton.TabIndex = 2;
            this.AviNameRadioButton.Text = "only video file name ";
            this.SettingsToolTip.SetToolTip(this.AviNameRadioButton, "eg. \"Video.avi\"");
            this.AviNameRadioButton.UseVisualStyleBackColor = true;
            // 
            // RelPathRadioButton
            // 
            this.RelPathRadioButton.AutoSize = true;
            this.RelPathRadioButton.Enabled = false;
            this.RelPathRadioButton.Location = new System.Drawing.Point(6, 42);
            this.RelPathRadioButton.Name = "RelPathRadioButton";
            this.RelPathRadioButton.Size = new System.Drawing.Size(86, 17);
            this.RelPathRadioButton.TabIndex = 1;
            this.RelPathRadioButton.Text = "relative path ";
            this.SettingsToolTip.SetToolTip(this.RelPathRadioButton, "eg. \"..\\..\\Video.avi\"");
            this.RelPathRadioButton.UseVisualStyleBackColor = true;
            // 
            // AbsPath_RadioButton
            // 
            this.AbsPath_RadioButton.AutoSize = true;
            this.AbsPath_RadioButton.Checked = true;
            this.AbsPath_RadioButton.Location = new System.Drawing.Point(6, 19);
            this.AbsPath_RadioButton.Name = "AbsPath_RadioButton";
            this.AbsPath_RadioButton.Size = new System.Drawing.Size(89, 17);
            this.AbsPath_RadioButton.TabIndex = 0;
            this.AbsPath_RadioButton.TabStop = true;
            this.AbsPath_RadioButton.Text = "absolute path";
            this.SettingsToolTip.SetToolTip(this.AbsPath_RadioButton, "eg. \"D:\\SYLEVO-Training\\MySylevo\\Video.avi\"");
            this.AbsPath_RadioButton.UseVisualStyleBackColor = true;
            // 
            // SylevoSpeedLabel
            // 
            this.SylevoSpeedLabel.AutoSize = true;
            this.SylevoSpeedLabel.Enabled = false;
            this.SylevoSpeedLabel.Location = new System.Drawing.Point(140, 67);
            this.SylevoSpeedLabel.Name = "SylevoSpeedLabel";
            this.SylevoSpeedLabel.Size = new System.Drawing.Size(38, 13);
            this.SylevoSpeedLabel.TabIndex = 31;
            this.SylevoSpeedLabel.Text = "Speed";
            // 
            // SylevoSpeedComboBox
            // 
            this.SylevoSpeedComboBox.Enabled = false;
            this.SylevoSpeedComboBox.FormattingEnabled = true;
            this.SylevoSpeedComboBox.Items.AddRange(new object[] {
            "m/s",
            "km/h"});
            this.SylevoSpeedComboBox.Location = new System.Drawing.Point(202, 64);
            this.SylevoSpeedComboBox.Name = "SylevoSpeedComboBox";
            this.SylevoSpeedComboBox.Size = new System.Drawing.Size(90, 21);
            this.SylevoSpeedComboBox.TabIndex = 30;
            this.SylevoSpeedComboBox.Text = "m/s";
            this.SylevoSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this.SylevoSpeedComboBox_SelectedIndexChanged);
            // 
            // SylevoDistanceLabel
            // 
            this.SylevoDistanceLabel.AutoSize = true;
            this.SylevoDistanceLabel.Enabled = false;
            this.SylevoDistanceLabel.Location = new System.Drawing.Point(140, 38);
            this.SylevoDistanceLabel.Name = "SylevoDistanceLabel";
            this.SylevoDistanceLabel.Size = new System.Drawing.Size(49, 13);
            this.SylevoDistanceLabel.TabIndex = 29;
            this.SylevoDistanceLabel.Text = "Distance";
            // 
            // SylevoDistanceComboBox
            // 
            this.SylevoDistanceComboBox.Enabled = false;
            this.SylevoDistanceComboBox.FormattingEnabled = true;
            this.SylevoDistanceComboBox.Items.AddRange(new object[] {
            "m",
            "km"});
            this.SylevoDistanceComboBox.Location = new System.Drawing.Point(202, 35);
            this.SylevoDistanceComboBox.Name = "SylevoDistanceComboBox";
            this.SylevoDistanceComboBox.Size = new System.Drawing.Size(90, 21);
            this.SylevoDistanceComboBox.TabIndex = 28;
            this.SylevoDistanceComboBox.Text = "m";
            this.SylevoDistanceComboBox.SelectedIndexChanged += new System.EventHandler(this.SylevoDistanceComboBox_SelectedIndexChanged);
            // 
            // SylevoAxisXLabel1
            // 
            this.SylevoAxisXLabel1.AutoSize = true;
            this.SylevoAxisXLabel1.Enabled = false;
            this.SylevoAxisXLabel1.Location = new System.Drawing.Point(140, 9);
            this.SylevoAxisXLabel1.Name = "SylevoAxisXLabel1";
            this.SylevoAxisXLabel1.Size = new System.Drawing.Size(36, 13);
            this.SylevoAxisXLabel1.TabIndex = 27;
            this.SylevoAxisXLabel1.Text = "X Axis";
            // 
            // SylevoChartAxisXComboBox
            // 
            this.SylevoChartAxisXComboBox.Enabled = false;
            this.SylevoChartAxisXComboBox.FormattingEnabled = true;
            this.SylevoChartAxisXComboBox.Items.AddRange(new object[] {
            "Distance",
            "Data point"});
            this.SylevoChartAxisXComboBox.Location = new System.Drawing.Point(201, 6);
            this.SylevoChartAxisXComboBox.Name = "SylevoChartAxisXComboBox";
            this.SylevoChartAxisXComboBox.Size = new System.Drawing.Size(90, 21);
            this.SylevoChartAxisXComboBox.TabIndex = 26;
            this.SylevoChartAxisXComboBox.Text = "Distance";
            this.SylevoChartAxisXComboBox.SelectedIndexChanged += new System.EventHandler(this.SylevoChartAxisXComboBox_SelectedIndexChanged);
            // 
            // CahrtTypeLabel
            // 
            this.CahrtTypeLabel.AutoSize = true;
            this.CahrtTypeLabel.Location = new System.Drawing.Point(11, 95);
            this.CahrtTypeLabel.Name = "CahrtTypeLabel";
            this.CahrtTypeLabel.Size = new System.Drawing.Size(55, 13);
            this.CahrtTypeLabel.TabIndex = 19;
            this.CahrtTypeLabel.Text = "Chart type";
            // 
            // SylevoChartTypeComboBox
            // 
            this.SylevoChartTypeComboBox.FormattingEnabled = true;
            this.SylevoChartTypeComboBox.Items.AddRange(new object[] {
            "Line",
            "Area",
            "Point"});
            this.SylevoChartTypeComboBox.Location = new System.Drawing.Point(70, 92);
            this.SylevoChartTypeComboBox.Name = "SylevoChartTypeComboBox";
            this.SylevoChartTypeComboBox.Size = new System.Drawing.Size(56, 21);
            this.SylevoChartTypeComboBox.TabIndex = 18;
            this.SylevoChartTypeComboBox.Text = "Line";
            this.SylevoChartTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.SylevoChartTypeComboBox_SelectedIndexChanged);
            // 
            // PgmfTabPage
            // 
            this.PgmfTabPage.Controls.Add(this.label8);
            this.PgmfTabPage.Controls.Add(this.PgmfSlopeColorButton);
            this.PgmfTabPage.Controls.Add(this.PgmfFontComboBox);
            this.PgmfTabPage.Controls.Add(this.PgmfAltColorButton);
            this.PgmfTabPage.Controls.Add(this.label4);
            this.PgmfTabPage.Controls.Add(this.label7);
            this.PgmfTabPage.Controls.Add(this.label5);
            this.PgmfTabPage.Controls.Add(this.PgmfBackColorButton);
            this.PgmfTabPage.Location = new System.Drawing.Point(4, 22);
            this.PgmfTabPage.Name = "PgmfTabPage";
            this.PgmfTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PgmfTabPage.Size = new System.Drawing.Size(295, 275);
            this.PgmfTabPage.TabIndex = 1;
            this.PgmfTabPage.Text = "PGMF";
            this.PgmfTabPage.UseVisualStyleBackColor = true;
            // 
            // SettingsToolTip
            // 
            this.SettingsToolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.SettingsToolTip.ForeColor = System.Drawing.Color.Red;
            // 
            // Settings
            // 
            this.AcceptButton = this.OKSettingsButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelSettingsButton;
            this.ClientSize = new System.Drawing.Size(319, 346);
            this.ControlBox = false;
            this.Controls.Add(this.SettingsTabControl);
            this.Controls.Add(this.CancelSettingsButton);
            this.Controls.Add(this.OKSettingsButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.SettingsTabControl.ResumeLayout(false);
            this.PrjTabPage.ResumeLayout(false);
            this.PrjTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoSaveNumericUpDown)).EndInit();
            this.GpxTabPage.ResumeLayout(false);
            this.GpxTabPage.PerformLayout();
            this.SylevoTabPage.ResumeLayout(false);
            this.SylevoTabPage.PerformLayout();
            this.AVI_sylevoGroupBox.ResumeLayout(false);
            this.AVI_sylevoGroupBox.PerformLayout();
            this.PgmfTabPage.ResumeLayout(false);
            this.PgmfTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button OKSettingsButton;
        private System.Windows.Forms.Button CancelSettingsButton;
        private System.Windows.Forms.ColorDialog ColorSettingsDialog;
        private System.Windows.Forms.Button SylevoSpeedColorButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button GpxSlopeColorButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button GpxAltColorButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button GpxSpeedColorButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button GpxBackColorButton;
        private System.Windows.Forms.ComboBox GpxFontComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox SylevoFontComboBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button SylevoBackColorButton;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button PgmfSlopeColorButton;
        private System.Windows.Forms.ComboBox PgmfFontComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button PgmfBackColorButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button PgmfAltColorButton;
        private System.Windows.Forms.TabControl SettingsTabControl;
        private System.Windows.Forms.TabPage GpxTabPage;
        private System.Windows.Forms.TabPage PgmfTabPage;
        private System.Windows.Forms.TabPage SylevoTabPage;
        private System.Windows.Forms.Label GpxChartAxisXlabel;
        private System.Windows.Forms.ComboBox GpxChartAxisXComboBox;
        private System.Windows.Forms.Label SpeedLabel;
        private System.Windows.Forms.ComboBox GpxSpeedComboBox;
        private System.Windows.Forms.Label DistanceLabel;
        private System.Windows.Forms.ComboBox GpxDistanceComboBox;
        private System.Windows.Forms.Label DefaultChartLabel;
        private System.Windows.Forms.ComboBox GpxDefaultChartComboBox;
        private System.Windows.Forms.TextBox GpxFrameRateTextBox;
        private System.Windows.Forms.Label FrameRateLabel;
        private System.Windows.Forms.Label CahrtTypeLabel;
        private System.Windows.Forms.ComboBox SylevoChartTypeComboBox;
        private System.Windows.Forms.Label SylevoSpeedLabel;
        private System.Windows.Forms.ComboBox SylevoSpeedComboBox;
        private System.Windows.Forms.Label SylevoDistanceLabel;
        private System.Windows.Forms.ComboBox SylevoDistanceComboBox;
        private System.Windows.Forms.Label SylevoAxisXLabel1;
        private System.Windows.Forms.ComboBox SylevoChartAxisXComboBox;
        private System.Windows.Forms.ToolTip SettingsToolTip;
        private System.Windows.Forms.CheckBox SetExportGPXDataCheckBox;
        private System.Windows.Forms.Label CalculationLabel;
        private System.Windows.Forms.ComboBox CalculationPrimacyComboBox;
        private System.Windows.Forms.TabPage PrjTabPage;
        private System.Windows.Forms.Label AutoSavePathLabel;
        private System.Windows.Forms.NumericUpDown AutoSaveNumericUpDown;
        private System.Windows.Forms.Button AutoSavePathSearchButton;
        private System.Windows.Forms.TextBox AutoSavePathTextBox;
        private System.Windows.Forms.CheckBox AutoSaveCheckBox;
        private System.Windows.Forms.FolderBrowserDialog SearchPathFileDialog;
        private System.Windows.Forms.CheckBox GetDeleteCandidateMessageCheckBox;
        private System.Windows.Forms.CheckBox GetSynchMessagesCheckBox;
        private System.Windows.Forms.GroupBox AVI_sylevoGroupBox;
        private System.Windows.Forms.RadioButton AviNameRadioButton;
        private System.Windows.Forms.RadioButton RelPathRadioButton;
        private System.Windows.Forms.RadioButton AbsPath_RadioButton;
        private System.Windows.Forms.RadioButton ManualRadioButton;
        private System.Windows.Forms.TextBox VideoFileNametTB;
    }
}
