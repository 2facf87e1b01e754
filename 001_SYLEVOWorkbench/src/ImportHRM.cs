/*
 * Lets the user choose which HRM columns are taken over into the GPX data, working on the HRMData
 * object passed in. The constructor enables a box only when the data reports that column and ticks
 * it from the matching Import flag. Pressing OK copies every box back into those flags and closes
 * with an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
	/// <summary>
	/// Dialog for choosing which data of an HRM file are taken over into the GPX data.
	/// </summary>
	public class ImportHRM : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set once in the constructor; read there to fill the boxes and written by
		/// OKButtonIH_Click.
		/// </summary>
		private HRMData myHRMData;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button CancelButtonIH;
		private System.Windows.Forms.Button OKButtonIH;
		private System.Windows.Forms.CheckBox DateIHCheckBox;
		private System.Windows.Forms.CheckBox AltitudeIHCheckBox;
		private System.Windows.Forms.CheckBox HRIHCheckBox;
		private System.Windows.Forms.CheckBox CadenceIHCheckBox;
		private System.Windows.Forms.CheckBox AirPressureIHCheckBox;
		private System.Windows.Forms.CheckBox PowerIHCheckBox;

		public ImportHRM(HRMData _HRMData)
		{
			InitializeComponent();
			// Must be assigned before the checks below, which all read it.
			myHRMData = _HRMData;
			// Only columns the file really holds can be chosen; heart rate and the time are always
			// in an HRM file.
			AltitudeIHCheckBox.Enabled = myHRMData.isAlitude();
			HRIHCheckBox.Enabled = myHRMData.isHR();
			CadenceIHCheckBox.Enabled = myHRMData.isCadence();
			AirPressureIHCheckBox.Enabled = myHRMData.isAirPressure();
			PowerIHCheckBox.Enabled = myHRMData.isPower();
			// The boxes start from the current flags.
			DateIHCheckBox.Checked = myHRMData.ImportDateFromHRM;
			// A flag that is set while its column is missing shows unticked, and OK writes the box
			// state back. Example: ImportAltitude true with isAlitude() false ends as false after
			// OK.
			AltitudeIHCheckBox.Checked = myHRMData.ImportAltitude && AltitudeIHCheckBox.Enabled;
			HRIHCheckBox.Checked = myHRMData.ImportHR && HRIHCheckBox.Enabled;
			CadenceIHCheckBox.Checked = myHRMData.ImportCadence && CadenceIHCheckBox.Enabled;
			AirPressureIHCheckBox.Checked = myHRMData.ImportAirPressure && AirPressureIHCheckBox.Enabled;
			PowerIHCheckBox.Checked = myHRMData.ImportPower && PowerIHCheckBox.Enabled;
		}

		private void OKButtonIH_Click(object sender, System.EventArgs e)
		{
			// The flags are only set on OK; a cancelled dialog leaves them as they were.
			myHRMData.ImportDateFromHRM = DateIHCheckBox.Checked;
			// The date flag above is copied as it stands, because its box is never disabled in the
			// constructor.
			myHRMData.ImportAltitude = AltitudeIHCheckBox.Checked;
			myHRMData.ImportHR = HRIHCheckBox.Checked;
			myHRMData.ImportCadence = CadenceIHCheckBox.Checked;
			myHRMData.ImportAirPressure = AirPressureIHCheckBox.Checked;
			myHRMData.ImportPower = PowerIHCheckBox.Checked;
			// Setting DialogResult makes the ShowDialog call that opened this form return OK.
			DialogResult = DialogResult.OK;
			this.Close();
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
			this.CancelButtonIH = new System.Windows.Forms.Button();
			this.OKButtonIH = new System.Windows.Forms.Button();
			this.DateIHCheckBox = new System.Windows.Forms.CheckBox();
			this.AltitudeIHCheckBox = new System.Windows.Forms.CheckBox();
			this.HRIHCheckBox = new System.Windows.Forms.CheckBox();
			this.CadenceIHCheckBox = new System.Windows.Forms.CheckBox();
			this.AirPressureIHCheckBox = new System.Windows.Forms.CheckBox();
			this.PowerIHCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// CancelButtonIH
			// 
			this.CancelButtonIH.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButtonIH.Location = new System.Drawing.Point(96, 152);
			this.CancelButtonIH.Name = "CancelButtonIH";
			this.CancelButtonIH.Size = new System.Drawing.Size(75, 23);
			this.CancelButtonIH.TabIndex = 7;
			this.CancelButtonIH.Text = "Cancel";
			this.CancelButtonIH.UseVisualStyleBackColor = true;
			// 
			// OKButtonIH
			// 
			this.OKButtonIH.Location = new System.Drawing.Point(15, 152);
			this.OKButtonIH.Name = "OKButtonIH";
			this.OKButtonIH.Size = new System.Drawing.Size(75, 23);
			this.OKButtonIH.TabIndex = 6;
			this.OKButtonIH.Text = "OK";
			this.OKButtonIH.UseVisualStyleBackColor = true;
			this.OKButtonIH.Click += new System.EventHandler(this.OKButtonIH_Click);
			// 
			// DateIHCheckBox
			// 
			this.DateIHCheckBox.AutoSize = true;
			this.DateIHCheckBox.Location = new System.Drawing.Point(12, 12);
			this.DateIHCheckBox.Name = "DateIHCheckBox";
			this.DateIHCheckBox.Size = new System.Drawing.Size(104, 17);
			this.DateIHCheckBox.TabIndex = 0;
			this.DateIHCheckBox.Text = "Time and speed";
			this.DateIHCheckBox.UseVisualStyleBackColor = true;
			// 
			// AltitudeIHCheckBox
			// 
			this.AltitudeIHCheckBox.AutoSize = true;
			this.AltitudeIHCheckBox.Location = new System.Drawing.Point(12, 35);
			this.AltitudeIHCheckBox.Name = "AltitudeIHCheckBox";
			this.AltitudeIHCheckBox.Size = new System.Drawing.Size(68, 17);
			this.AltitudeIHCheckBox.TabIndex = 1;
			this.AltitudeIHCheckBox.Text = "Altitude";
			this.AltitudeIHCheckBox.UseVisualStyleBackColor = true;
			// 
			// HRIHCheckBox
			// 
			this.HRIHCheckBox.AutoSize = true;
			this.HRIHCheckBox.Location = new System.Drawing.Point(12, 58);
			this.HRIHCheckBox.Name = "HRIHCheckBox";
			this.HRIHCheckBox.Size = new System.Drawing.Size(80, 17);
			this.HRIHCheckBox.TabIndex = 2;
			this.HRIHCheckBox.Text = "Heart rate";
			this.HRIHCheckBox.UseVisualStyleBackColor = true;
			// 
			// CadenceIHCheckBox
			// 
			this.CadenceIHCheckBox.AutoSize = true;
			this.CadenceIHCheckBox.Location = new System.Drawing.Point(12, 81);
			this.CadenceIHCheckBox.Name = "CadenceIHCheckBox";
			this.CadenceIHCheckBox.Size = new System.Drawing.Size(62, 17);
			this.CadenceIHCheckBox.TabIndex = 3;
			this.CadenceIHCheckBox.Text = "Cadence";
			this.CadenceIHCheckBox.UseVisualStyleBackColor = true;
			// 
			// AirPressureIHCheckBox
			// 
			this.AirPressureIHCheckBox.AutoSize = true;
			this.AirPressureIHCheckBox.Location = new System.Drawing.Point(12, 104);
			this.AirPressureIHCheckBox.Name = "AirPressureIHCheckBox";
			this.AirPressureIHCheckBox.Size = new System.Drawing.Size(92, 17);
			this.AirPressureIHCheckBox.TabIndex = 4;
			this.AirPressureIHCheckBox.Text = "Air pressure";
			this.AirPressureIHCheckBox.UseVisualStyleBackColor = true;
			// 
			// PowerIHCheckBox
			// 
			this.PowerIHCheckBox.AutoSize = true;
			this.PowerIHCheckBox.Location = new System.Drawing.Point(12, 127);
			this.PowerIHCheckBox.Name = "PowerIHCheckBox";
			this.PowerIHCheckBox.Size = new System.Drawing.Size(50, 17);
			this.PowerIHCheckBox.TabIndex = 5;
			this.PowerIHCheckBox.Text = "Power";
			this.PowerIHCheckBox.UseVisualStyleBackColor = true;
			// 
			// ImportHRM
			// 
			this.AcceptButton = this.OKButtonIH;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelButtonIH;
			// set before ClientSize, so Mono keeps the client area for the smaller caption
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(193, 183);
			this.ControlBox = false;
			this.Controls.Add(this.PowerIHCheckBox);
			this.Controls.Add(this.AirPressureIHCheckBox);
			this.Controls.Add(this.CadenceIHCheckBox);
			this.Controls.Add(this.HRIHCheckBox);
			this.Controls.Add(this.AltitudeIHCheckBox);
			this.Controls.Add(this.DateIHCheckBox);
			this.Controls.Add(this.OKButtonIH);
			this.Controls.Add(this.CancelButtonIH);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportHRM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import HRM data";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
