/*
 * Loads the user's preferences from the current user's registry key "Software\Sylevo-Workbench"
 * into the dialog's controls when the form is built, lets the user edit them, and writes every
 * control back to the same value names when OK is pressed. readRegistry runs once from the
 * constructor and writeRegistry only from the OK handler, so Cancel or Escape closes the form
 * without saving anything. Colors are read through SYLEVO_WB_Tools.readColor and written as ARGB
 * integers. Booleans are stored as "True"/"False" text, the avi-path choice as a numeric code, and
 * everything else as control text. The combo-box handlers check the text against fixed literal
 * lists and fall back to a default with a warning. These lists, the designer item lists and the
 * readRegistry fallbacks use the same strings and must be changed together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

namespace SYLEVO_Workbench
{
    public partial class Settings : Form
    {
        #region --- Constructor ---
        public Settings()
        {
            // Must run first, because readRegistry writes into the controls that
            // InitializeComponent creates. Values readRegistry finds replace the designer
            // defaults. Where a value is missing, the designer default stays.
            InitializeComponent();
            this.readRegistry();
            // Pressing Enter anywhere in the dialog runs OKSettingsButton_Click, so the frame-rate
            // check and writeRegistry also run on Enter.
            this.AcceptButton = OKSettingsButton;
            // Adds the GPX tab tooltips. The avi-path radio buttons already got theirs in the
            // designer, on the same ToolTip component.
            this.SetToolTipText();
        }
        #endregion

        #region --- Formular events ---
        // Tooltips for GPX settings
        private void SetToolTipText()
        {
            // Every tooltip hangs on the single SettingsToolTip, so its red-on-cyan colors from
            // the designer apply to all of them.
            this.SettingsToolTip.SetToolTip(this.GpxBackColorButton, "set back color from all graphs");
            this.SettingsToolTip.SetToolTip(this.GpxSpeedColorButton, "set line color from speed graph");
            this.SettingsToolTip.SetToolTip(this.GpxAltColorButton, "set line color from altitude graph");
            this.SettingsToolTip.SetToolTip(this.GpxSlopeColorButton, "set line color from slope graph");
            this.SettingsToolTip.SetToolTip(this.GpxFontComboBox, "set font size from all graphs");
            this.SettingsToolTip.SetToolTip(this.GpxDefaultChartComboBox, "set the default graph type");
            this.SettingsToolTip.SetToolTip(this.GpxChartAxisXComboBox, "set the axis X type (point or distance");
            this.SettingsToolTip.SetToolTip(this.GpxDistanceComboBox, "set distance type (km or m)");
            this.SettingsToolTip.SetToolTip(this.GpxSpeedComboBox, "set speed factor (km/h or m/s)");
            this.SettingsToolTip.SetToolTip(this.GpxFrameRateTextBox, "set default frame rate (fps)");
            this.SettingsToolTip.SetToolTip(this.SetExportGPXDataCheckBox, "acticate or deactivate export fo GPX-Data");
            this.SettingsToolTip.SetToolTip(this.GetDeleteCandidateMessageCheckBox, "acticate or deactivate \"Deleted Candidate\" messages");
            this.SettingsToolTip.SetToolTip(this.GetSynchMessagesCheckBox, "acticate or deactivate synchonize messages");
            this.SettingsToolTip.SetToolTip(this.CalculationPrimacyComboBox, "What primacy for calculation is used if the speed is changed in edit window");
        }


        /// <summary>
        /// Reads the settings in four sections: autosave, GPX, SYLEVO and PGMF. A bad value inside
        /// an inner try resets only that section to its defaults, and reading goes on with the next
        /// section. The color reads sit outside the inner try blocks, so an exception there reaches
        /// the outer catch and ends the read. If the key does not exist, rk is null and every
        /// control keeps its designer value.
        /// </summary>
        private void readRegistry()
        {
            try
            {
                // OpenSubKey without a writable flag opens the key read-only. The using disposes
                // it after all four sections.
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Sylevo-Workbench"))
                if (rk != null)
                {
                    // === read autoSafe-Settings ====
                    try
                    {
                        // bool.Parse accepts "True" or "False" in any letter case, as written by
                        // bool.ToString in writeRegistry. Any other text, such as "yes", throws
                        // and sends the whole autosave section to the catch below.
                        this.AutoSaveCheckBox.Checked = bool.Parse(rk.GetValue("AutoSave", "false").ToString());
                        // With the key present but this value absent, the interval becomes 30. The
                        // designer value of 15 is used only when the whole key is missing. The
                        // control's own range is 1 to 60.
                        this.AutoSaveNumericUpDown.Text = rk.GetValue("AutoSaveInterval", "30").ToString();
                        this.AutoSavePathTextBox.Text = rk.GetValue("AutoSavePath", "C:\\Temp").ToString();

                        // activate/deactivate autosave items
                        this.AutoSaveNumericUpDown.Enabled = this.AutoSaveCheckBox.Checked;
                        // These lines set the enabled state directly.
                        // AutoSaveCheckBox_CheckedChanged only fires when Checked actually
                        // changes, so a stored "False" against the designer's unchecked box would
                        // otherwise run no code.
                        this.AutoSavePathTextBox.Enabled = this.AutoSaveCheckBox.Checked;
                        this.AutoSavePathSearchButton.Enabled = this.AutoSaveCheckBox.Checked;
                        this.AutoSavePathLabel.Enabled = this.AutoSaveCheckBox.Checked;
                    }
                    catch
                    {
                        // Resets only the three autosave values. Reading then goes on with the GPX
                        // section.
                        MessageBox.Show("Read PRJ-Setting from registry corrupt!.\nSet values to default");
                        this.AutoSaveCheckBox.Checked = false;
                        this.AutoSaveNumericUpDown.Text = "30";
                        this.AutoSavePathTextBox.Text = "C:\\Temp";
                    }

                    // === read Gpx-Settings ===
                    this.GpxBackColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "GpxBackColor");
                    // Each color comes from readColor, given the open key and the value name.
                    // writeRegistry stores these same four names as Color.ToArgb integers.
                    this.GpxSpeedColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "GpxSpeedColor");
                    this.GpxSlopeColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "GpxSlopeColor");
                    this.GpxAltColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "GpxAltColor");
                    try
                    {
                        // Text is set to the stored string as is, so any value the validation
                        // handlers would reject can still appear here if it was put in the
                        // registry by other means.
                        this.GpxFontComboBox.Text = rk.GetValue("GpxFont", "8").ToString();
                        this.GpxChartAxisXComboBox.Text = rk.GetValue("GpxChartAxisX", "Distance").ToString();
                        this.GpxDefaultChartComboBox.Text = rk.GetValue("GpxDefaultChart", "Speed").ToString();
                        this.GpxDistanceComboBox.Text = rk.GetValue("GpxDistance", "m").ToString();
                        this.GpxSpeedComboBox.Text = rk.GetValue("GpxSpeed", "m/s").ToString();
                        this.GpxFrameRateTextBox.Text = rk.GetValue("GpxFrameRate", "25").ToString();
                        // As with AutoSave, only "True"/"False" parse. Any other text resets all
                        // ten GPX values below, including those already read successfully.
                        this.SetExportGPXDataCheckBox.Checked = bool.Parse(rk.GetValue("ExportGPXData", "true").ToString());
                        this.CalculationPrimacyComboBox.Text = rk.GetValue("Primacy", "Distance").ToString();
                        this.GetDeleteCandidateMessageCheckBox.Checked = bool.Parse(rk.GetValue("GetDCMessage", "true").ToString());
                        this.GetSynchMessagesCheckBox.Checked = bool.Parse(rk.GetValue("GetSynchMessages", "true").ToString());
                    }
                    catch
                    {
                        // The defaults here repeat the designer values for the GPX tab. Keep both
                        // in step when one changes.
                        MessageBox.Show("Read GPX-Setting from registry corrupt!.\nSet values to default");
                        this.GpxFontComboBox.Text = "8";
                        this.GpxChartAxisXComboBox.Text = "Distance";
                        this.GpxDefaultChartComboBox.Text = "Speed";
                        this.GpxDistanceComboBox.Text = "m";
                        this.GpxSpeedComboBox.Text = "m/s";
                        this.GpxFrameRateTextBox.Text = "25";
                        this.SetExportGPXDataCheckBox.Checked = true;
                        this.GetDeleteCandidateMessageCheckBox.Checked = true;
                        this.GetSynchMessagesCheckBox.Checked = true;
                        this.CalculationPrimacyComboBox.Text = "Distance";
                    }

                    // === read SYLEVO-Settings ===
                    this.SylevoBackColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "SylevoBackColor");
                    // An exception here is caught only by the outer catch, so the SYLEVO, video path
                    // and PGMF values that follow would not be read.
                    this.SylevoSpeedColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "SylevoSpeedColor");
                    try
                    {
                        // The SYLEVO distance, speed and axis combo boxes are disabled in the
                        // designer, but their values are still loaded and saved.
                        this.SylevoFontComboBox.Text = rk.GetValue("SylevoFont", "8").ToString();
                        // Only the chart type and font are editable by the user. The remaining
                        // three are read here so that writeRegistry writes the same values back
                        // unchanged.
                        this.SylevoChartTypeComboBox.Text = rk.GetValue("SylevoChartType", "Line").ToString();
                        this.SylevoChartAxisXComboBox.Text = rk.GetValue("SylevoChartAxisX", "Distance").ToString();
                        this.SylevoDistanceComboBox.Text = rk.GetValue("SylevoDistance", "m").ToString();
                        this.SylevoSpeedComboBox.Text = rk.GetValue("SylevoSpeed", "m/s").ToString();

                        // read AVI_path
                        short pathType = short.Parse(rk.GetValue("SylevoAviPath", (short)0).ToString());
                        // The manual path text is read before the switch, so it is filled whatever
                        // path mode is stored. The box is enabled only in manual mode, at the end
                        // of this section.
                        this.VideoFileNametTB.Text = rk.GetValue("SylevoAviPathManualy", "").ToString();

                        // The codes match writeRegistry: 0 absolute path, 1 relative path, 2 file
                        // name only, 3 manual. short.Parse works on the value's text, so for
                        // example "3" selects ManualRadioButton. A number outside 0 to 3, such as
                        // 7, falls to the absolute default. Non-numeric text throws into the catch
                        // below.
                        switch (pathType)
                        {
                            case 2:                         // only name
                                this.AviNameRadioButton.Checked = true;
                                break;
                            case 1:                         // relative path
                                // RelPathRadioButton is disabled in the designer, but setting
                                // Checked from code still works, so a stored code of 1 is shown
                                // and saved again.
                                this.RelPathRadioButton.Checked = true;
                                break;
                            case 3:                         // manualy
                                this.ManualRadioButton.Checked = true;
                                break;
                            default:                        // absolute path
                                this.AbsPath_RadioButton.Checked = true;
                                break;
                        }
                    }
                    catch
                    {
                        // Resets the SYLEVO combos and the path mode. VideoFileNametTB keeps
                        // whatever text was read before the failure.
                        MessageBox.Show("Read SYLEVO-Setting from registry corrupt!.\nSet values to default");
                        this.SylevoFontComboBox.Text = "8";
                        this.SylevoChartTypeComboBox.Text = "Line";
                        this.SylevoChartAxisXComboBox.Text = "Distance";
                        this.SylevoDistanceComboBox.Text = "m";
                        this.SylevoSpeedComboBox.Text = "m/s";
                        this.AbsPath_RadioButton.Checked = true;
                    }
                    // Sets the box's enabled state directly, because
                    // ManualRadioButton_CheckedChanged does not fire when the manual option stays
                    // unchecked. Without this line the box would stay editable in absolute or
                    // name-only mode.
                    this.VideoFileNametTB.Enabled = this.ManualRadioButton.Checked;
                    // === read PGMF-Settings ===
                    this.PgmfBackColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "PgmfBackColor");
                    // The PGMF controls are disabled in the designer. Their colors are still read
                    // here and written back in writeRegistry.
                    this.PgmfSlopeColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "PgmfSlopeColor");
                    this.PgmfAltColorButton.BackColor = SYLEVO_WB_Tools.readColor(rk, "PgmfAltColor");
                }
            }
            catch (Exception e)
            {
                // Reached by a failing color read or by an error opening the key. Controls not yet
                // read keep their designer values.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Writes every control, enabled or not, under the value names readRegistry reads. The
        /// writes are in section order, so an exception midway leaves the earlier values written
        /// and the later ones unchanged.
        /// </summary>
        private void writeRegistry()
        {
            try
            {
                // CreateSubKey opens the key if it exists or creates it, and returns it writable.
                // The second call creates "Sylevo-Workbench" beneath it, the same path that
                // readRegistry opens.
                using (RegistryKey sk1 = Registry.CurrentUser.CreateSubKey("Software"))
                if (sk1 != null)
                {
                    // The key is written in place. Value names that are no longer written stay in
                    // the registry untouched.
                    using (RegistryKey sk2 = sk1.CreateSubKey("Sylevo-Workbench"))
                    if (sk2 != null)
                    {
                        // === write autoSafe-Settings ===
                        sk2.SetValue("AutoSave", this.AutoSaveCheckBox.Checked.ToString());
                        // The NumericUpDown's text is stored, not its decimal Value. readRegistry
                        // assigns that text back in the same way.
                        sk2.SetValue("AutoSaveInterval", this.AutoSaveNumericUpDown.Text);
                        sk2.SetValue("AutoSavePath", this.AutoSavePathTextBox.Text);

                        // ==== write GPX-Settings ===
                        sk2.SetValue("GpxBackColor", this.GpxBackColorButton.BackColor.ToArgb());
                        // Int32 values are stored as DWORD numbers. For example, Color.Red gives
                        // ToArgb() = 0xFFFF0000, which is -65536 as a signed int.
                        sk2.SetValue("GpxSpeedColor", this.GpxSpeedColorButton.BackColor.ToArgb());
                        sk2.SetValue("GpxSlopeColor", this.GpxSlopeColorButton.BackColor.ToArgb());
                        sk2.SetValue("GpxAltColor", this.GpxAltColorButton.BackColor.ToArgb());
                        // Combo texts are stored exactly as shown, such as "8", "Distance" or
                        // "km/h". The validation handlers are what keep them within the designer
                        // lists.
                        sk2.SetValue("GpxFont", this.GpxFontComboBox.Text);
                        sk2.SetValue("GpxChartAxisX", this.GpxChartAxisXComboBox.Text);
                        sk2.SetValue("GpxDefaultChart", this.GpxDefaultChartComboBox.Text);
                        sk2.SetValue("GpxDistance", this.GpxDistanceComboBox.Text);
                        sk2.SetValue("GpxSpeed", this.GpxSpeedComboBox.Text);
                        sk2.SetValue("GpxFrameRate", this.GpxFrameRateTextBox.Text);
                        // bool.ToString gives "True" or "False", which bool.Parse in readRegistry
                        // accepts.
                        sk2.SetValue("ExportGPXData", this.SetExportGPXDataCheckBox.Checked.ToString());
                        sk2.SetValue("GetDCMessage", this.GetDeleteCandidateMessageCheckBox.Checked.ToString());
                        sk2.SetValue("GetSynchMessages", this.GetSynchMessagesCheckBox.Checked.ToString());
                        sk2.SetValue("Primacy", this.CalculationPrimacyComboBox.Text);

                        // ==== write SYLEVO-Settings ===
                        sk2.SetValue("SylevoBackColor", this.SylevoBackColorButton.BackColor.ToArgb());
                        sk2.SetValue("SylevoSpeedColor", this.SylevoSpeedColorButton.BackColor.ToArgb());
                        sk2.SetValue("SylevoFont", this.SylevoFontComboBox.Text);
                        sk2.SetValue("SylevoChartType", this.SylevoChartTypeComboBox.Text);
                        sk2.SetValue("SylevoChartAxisX", this.SylevoChartAxisXComboBox.Text);
                        sk2.SetValue("SylevoDistance", this.SylevoDistanceComboBox.Text);
                        sk2.SetValue("SylevoSpeed", this.SylevoSpeedComboBox.Text);

                        // The group box makes the four radio buttons exclusive. The chain maps
                        // absolute to 0, relative to 1, manual to 3, and everything else to 2,
                        // which covers "only video file name". For example, with
                        // AviNameRadioButton checked, 2 is stored, and readRegistry turns 2 back
                        // into AviNameRadioButton.
                        if (this.AbsPath_RadioButton.Checked)
                        {
                            sk2.SetValue("SylevoAviPath", (short)0);
                        }
                        else if (this.RelPathRadioButton.Checked)
                        {
                            sk2.SetValue("SylevoAviPath", (short)1);
                        }
                        else if (this.ManualRadioButton.Checked)
                        {
                            sk2.SetValue("SylevoAviPath", (short)3);
                        }
                        else
                        {
                            sk2.SetValue("SylevoAviPath", (short)2);
                        }
                        // The manual text is saved in every path mode, so switching back to manual
                        // later restores it.
                        if (String.IsNullOrEmpty(this.VideoFileNametTB.Text))
                        {
                            sk2.SetValue("SylevoAviPathManualy", "");
                        }
                        else
                        {
                            sk2.SetValue("SylevoAviPathManualy", this.VideoFileNametTB.Text);
                        }

                        // ==== write PGMF-Settings ===
                        sk2.SetValue("PgmfBackColor", this.PgmfBackColorButton.BackColor.ToArgb());
                        sk2.SetValue("PgmfSlopeColor", this.PgmfSlopeColorButton.BackColor.ToArgb());
                        sk2.SetValue("PgmfAltColor", this.PgmfAltColorButton.BackColor.ToArgb());
                    }
                }
            }
            catch (Exception e)
            {
                // Errors such as a denied registry write only show their message. The caller,
                // OKSettingsButton_Click, still closes the form afterwards.
                MessageBox.Show(e.Message);
            }
        }

        #endregion

        #region --- Settings control event handlers ---

        // OK button click
        private void OKSettingsButton_Click(object sender, EventArgs e)
        {
            // Checks the frame rate, saves all settings, and closes the dialog with
            // DialogResult.OK.
            try
            {
                // === SYLEVO-Settings ===
                bool bFlag = true;
                Double dFrameRate = 25;

                // bFlag starts true, so after this line it equals the TryParse result. TryParse
                // uses the current culture, so in a comma-decimal locale "25,5" parses but "25.5"
                // may not.
                bFlag &= double.TryParse(this.GpxFrameRateTextBox.Text, out dFrameRate);

                // The accepted range is above 0 and at most 200. For example, "30" passes, while
                // "0", "250" and "abc" all trigger the warning.
                if (!bFlag || dFrameRate <= 0 || dFrameRate > 200)
                {
                    MessageBox.Show("GPX chart: Frame rate corrupt!. Set to \"25 fps\"",
                                    "Gpx chart",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The box is reset before writeRegistry, so the rejected text is never stored.
                    this.GpxFrameRateTextBox.Text = "25";
                }

                // Saving comes before closing, so the caller sees DialogResult.OK only after the
                // values are in the registry.
                this.writeRegistry();
                Close();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // An exception before Close leaves the form open after the message.
                MessageBox.Show(ex.Message);
                // CancelSettingsButton_Click holds no statements. Cancel closes the form through
                // the button's DialogResult.Cancel, set in the designer, and it is also the form's
                // CancelButton, so Escape closes without writing.
                this.CancelSettingsButton_Click(sender, e);
            }
        }

        // Cancel button click
        private void CancelSettingsButton_Click(object sender, EventArgs e)
        {
        }

        // GPX backcolor settings
        private void GpxBackColorButton_Click(object sender, EventArgs e)
        {
            // All color buttons share one ColorDialog. It opens on the last color picked in any of
            // them (Yellow at first), not on this button's color. Cancelling the dialog leaves the
            // button's BackColor, which is the value saved, unchanged.
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                this.GpxBackColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        // GPX speed color settings
        private void GpxSpeedColorButton_Click(object sender, EventArgs e)
        {
            // The button's BackColor is the stored setting itself. writeRegistry reads it back
            // through ToArgb.
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                this.GpxSpeedColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        // GPX altitude color settings
        private void GpxAltColorButton_Click(object sender, EventArgs e)
        {
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                this.GpxAltColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        // GPX slope color settings
        private void GpxSlopeColorButton_Click(object sender, EventArgs e)
        {
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                this.GpxSlopeColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }


        // GPX default axis x Combobox line changed
        private void GpxChartAxisXComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive, so "distance" is rejected. Empty text
            // and any string other than "Distance" or "Data point" gets the warning and is reset
            // to "Distance".
            if ((String.IsNullOrEmpty(this.GpxChartAxisXComboBox.Text))
                 || ((this.GpxChartAxisXComboBox.Text != "Distance") && (this.GpxChartAxisXComboBox.Text != "Data point")))
            {
                MessageBox.Show("GPX chart: Axis X undefined!. Set to \"Distance\"",
                                "Gpx chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.GpxChartAxisXComboBox.Text = "Distance";
            }
        }

        // GPX default default Combobox line changed
        private void DefaultChartComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Accepts only "Speed", "Slope" or "Altitude", the three designer items. Anything else
            // becomes "Speed", which is also the readRegistry fallback.
            if ((String.IsNullOrEmpty(this.GpxDefaultChartComboBox.Text))
                        || ((this.GpxDefaultChartComboBox.Text != "Speed")
                        && (this.GpxDefaultChartComboBox.Text != "Slope") && (this.GpxDefaultChartComboBox.Text != "Altitude")))
            {
                MessageBox.Show("GPX chart: default value undefined!. Set to \"Speed\"",
                                "Gpx chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.GpxDefaultChartComboBox.Text = "Speed";
            }
        }

        // GPX default distance Combobox line changed
        private void DistanceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Exactly "km" or "m" passes. For example, "KM" is reset to "m".
            if ((String.IsNullOrEmpty(this.GpxDistanceComboBox.Text))
                        || ((this.GpxDistanceComboBox.Text != "km") && (this.GpxDistanceComboBox.Text != "m")))
            {
                MessageBox.Show("GPX chart: distance value undefined!. Set to \"m\"",
                                "Gpx chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.GpxDistanceComboBox.Text = "m";
            }
        }

        // GPX default speed Combobox line changed
        private void SpeedComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only "km/h" and "m/s" pass, matching the designer list and the readRegistry default
            // of "m/s".
            if ((String.IsNullOrEmpty(this.GpxSpeedComboBox.Text))
                        || ((this.GpxSpeedComboBox.Text != "km/h") && (this.GpxSpeedComboBox.Text != "m/s")))
            {
                MessageBox.Show("GPX chart: speed value undefined!. Set to \"m/s\"",
                                "Gpx chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.GpxSpeedComboBox.Text = "m/s";
            }
        }

        // GPX default font Combobox line changed
        private void GpxFontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Int32.Parse throws on non-numbers such as "8.5" or an empty box. The range check
                // throws its own exception so that both cases reach the same catch.
                int val = Int32.Parse(this.GpxFontComboBox.Text);
                // The range 6 to 14 matches the designer items. For example, "5" or "15" is reset
                // to "8".
                if ((val < 6) || (val > 14))
                {
                    throw new Exception();
                };
            }
            catch
            {
                MessageBox.Show("GPX chart: font value corrupt!. Set to \"8\"",
                                "Gpx chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.GpxFontComboBox.Text = "8";
            }
        }

        // Primacy default  Combobox line changed
        private void CalculationPrimacyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is saved under "Primacy", and the accepted strings are the two designer
            // items.
            if ((String.IsNullOrEmpty(this.CalculationPrimacyComboBox.Text)) ||
               ((this.CalculationPrimacyComboBox.Text != "Distance") && (this.CalculationPrimacyComboBox.Text != "Speed")))
            {
                MessageBox.Show("Calculation primacy: default value undefined!. Set to \"Distance\"",
                                "Primacy",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.CalculationPrimacyComboBox.Text = "Distance";
            }
        }

        // SYLEVO background setting
        private void SylevoBackColorButton_Click(object sender, EventArgs e)
        {
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                // Saved as "SylevoBackColor".
                this.SylevoBackColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        private void SylevoSpeedColorButton_Click(object sender, EventArgs e)
        {
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                // Saved as "SylevoSpeedColor".
                this.SylevoSpeedColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        // SYLEVO font size Combobox index changed
        private void SylevoFontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same 6 to 14 rule and "8" fallback as
                // GpxFontComboBox_SelectedIndexChanged.
                int val = Int32.Parse(this.SylevoFontComboBox.Text);
                if ((val < 6) || (val > 14))
                {
                    throw new Exception();
                };
            }
            catch
            {
                MessageBox.Show("SYLEVO chart: font value corrupt!. Set to \"8\"",
                                "SYLEVO chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.SylevoFontComboBox.Text = "8";
            }
        }

        // SYLEVO chart type changed
        private void SylevoChartTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Line", "Area" and "Point" must match the designer list and the "SylevoChartType"
            // fallback in readRegistry.
            if ((String.IsNullOrEmpty(this.SylevoChartTypeComboBox.Text))
                         || ((this.SylevoChartTypeComboBox.Text != "Line") && (this.SylevoChartTypeComboBox.Text != "Area") && (this.SylevoChartTypeComboBox.Text != "Point")))
            {
                // The warning resets the text to "Line", the designer default.
                MessageBox.Show("SYLEVO chart: type undefined!. Set to \"Line\"",
                                "SYLEVO chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.SylevoChartTypeComboBox.Text = "Line";
            }
        }

        // SYLEVO axis X changed
        private void SylevoChartAxisXComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same pair of values as the GPX axis check, with "Distance" as the fallback.
            if ((String.IsNullOrEmpty(this.SylevoChartAxisXComboBox.Text))
                 || ((this.SylevoChartAxisXComboBox.Text != "Distance") && (this.SylevoChartAxisXComboBox.Text != "Data point")))
            {
                MessageBox.Show("SYLEVO chart: Axis X undefined!. Set to \"Distance\"",
                                "SYLEVO chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.SylevoChartAxisXComboBox.Text = "Distance";
            }
        }

        // SYLEVO distance changed
        private void SylevoDistanceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((String.IsNullOrEmpty(this.SylevoDistanceComboBox.Text))
                            || ((this.SylevoDistanceComboBox.Text != "km") && (this.SylevoDistanceComboBox.Text != "m")))
            {
                // The rule is exact "km" or "m", as on the GPX tab.
                MessageBox.Show("SYLEVO chart: distance value undefined!. Set to \"m\"",
                                "SYLEVO chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.SylevoDistanceComboBox.Text = "m";
            }
        }

        // SYLEVO speed changed
        private void SylevoSpeedComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((String.IsNullOrEmpty(this.SylevoSpeedComboBox.Text))
                            || ((this.SylevoSpeedComboBox.Text != "km/h") && (this.SylevoSpeedComboBox.Text != "m/s")))
            {
                // The rule is exact "km/h" or "m/s", as on the GPX tab.
                MessageBox.Show("SYLEVO chart: speed value undefined!. Set to \"m/s\"",
                                "SYLEVO chart",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.SylevoSpeedComboBox.Text = "m/s";
            }
        }

        private void PgmfBackColorButton_Click(object sender, EventArgs e)
        {
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                // The PGMF buttons are disabled in the designer, so these three handlers run only
                // once a button is enabled.
                this.PgmfBackColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        private void PgmfAltColorButton_Click(object sender, EventArgs e)
        {
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                // Saved as "PgmfAltColor".
                this.PgmfAltColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        private void PgmfSlopeColorButton_Click(object sender, EventArgs e)
        {
            if (this.ColorSettingsDialog.ShowDialog() == DialogResult.OK)
            {
                // Saved as "PgmfSlopeColor".
                this.PgmfSlopeColorButton.BackColor = this.ColorSettingsDialog.Color;
            }
        }

        // Auto Save changed
        private void AutoSaveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The same four lines appear in readRegistry. Keep both lists in step when an autosave
            // control is added.
            this.AutoSaveNumericUpDown.Enabled = this.AutoSaveCheckBox.Checked;
            this.AutoSavePathTextBox.Enabled = this.AutoSaveCheckBox.Checked;
            this.AutoSavePathSearchButton.Enabled = this.AutoSaveCheckBox.Checked;
            this.AutoSavePathLabel.Enabled = this.AutoSaveCheckBox.Checked;
        }

        // AutoSave search button pressed
        private void AutoSavePathSearchButton_Click(object sender, EventArgs e)
        {
            // The chosen folder is copied into the text box only on OK. The box can also be typed
            // into directly, and neither path is checked to exist.
            if (this.SearchPathFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.AutoSavePathTextBox.Text = this.SearchPathFileDialog.SelectedPath;
            }
        }

        private void ManualRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when this option is chosen and when another radio button
            // in the group unchecks it. The path box is therefore editable only while "set path
            // manually" is selected.
            this.VideoFileNametTB.Enabled = this.ManualRadioButton.Checked;
        }



        #endregion
    }
}
