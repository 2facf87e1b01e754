/*
 * Shows one list item's speed, slope and altitude in three boxes and reports which of them the
 * user edited. The constructor fills the boxes from the list view and parses their starting
 * values. TextChanged handlers set a flag per field, and LostFocus handlers copy any text that
 * parses into the public values. Editing slope or altitude disables the other box. OK closes with
 * an OK result and Cancel with a Cancel result, after which the caller reads the flags and values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections; // hashtable
using System.Collections.Generic; // List
using System.IO;  // file stream
using System.Text; // encoding
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
	/// <summary>
	/// Dialog for editing speed, slope or altitude of a single GPX point.
	/// </summary>
	public class EditGPXpoint : System.Windows.Forms.Form
	{
		/// <summary>
		/// Callers read these after an OK result. A flag is true only if its box was edited, and
		/// the matching value then holds the last text of it that parsed as a number.
		/// </summary>
		public bool SpeedChanged;
		public bool AltitudeChanged;
		public bool SlopeChanged;
		public double Speed;
		public double Altitude;
		public double Slope;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button CancelButtonEaGP;
		private System.Windows.Forms.Button OKButtonEaGP;
		private System.Windows.Forms.Label SpeedLabelEaGP;
		private System.Windows.Forms.Label SlopeLabelEaGP;
		private System.Windows.Forms.TextBox SpeedlEaGPTextBox;
		private System.Windows.Forms.TextBox SlopelEaGPTextBox;
		private System.Windows.Forms.TextBox AltitudeEaGPTextBox;
		private System.Windows.Forms.Label AltitudeLabelEaGP;

		/// <summary>
		/// The item's speed, slope and ele texts must each parse as a number, because Double.Parse
		/// throws on anything else and the constructor then fails.
		/// </summary>
		public EditGPXpoint(GPX_ListView _ListView, System.Windows.Forms.ListViewItem _item)
		{
			InitializeComponent();
			SpeedlEaGPTextBox.Text = _ListView.getItemValue(_item, "speed");
			Speed = Double.Parse(SpeedlEaGPTextBox.Text);
			SlopelEaGPTextBox.Text= _ListView.getItemValue(_item, "slope");
			Slope = Double.Parse(SlopelEaGPTextBox.Text);
			AltitudeEaGPTextBox.Text = _ListView.getItemValue(_item, "ele");
			Altitude = Double.Parse(AltitudeEaGPTextBox.Text);
			// Setting each box's text above already raised its TextChanged handler, which disabled
			// the other box of the slope and altitude pair, so both are enabled again here.
			SlopelEaGPTextBox.Enabled = true;
			AltitudeEaGPTextBox.Enabled = true;
			// Those same handlers also set all three flags, so they are cleared here to mean only
			// edits made by the user.
			SpeedChanged = false;
			AltitudeChanged = false;
			SlopeChanged = false;
		}

		private void OKButtonEaGP_Click(object sender, System.EventArgs e)
		{
			// Setting the result before closing lets ShowDialog return OK. Cancel needs no handler
			// because its button already carries a Cancel result.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void SlopelEaGPTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Nothing enables the altitude box again, so once slope is edited only slope can
			// change for the rest of this dialog.
			SlopeChanged = true;
			// minimize confusion
			// can't edit both
			AltitudeEaGPTextBox.Enabled = false;
		}

		private void AltitudeEaGPTextBox_TextChanged(object sender, System.EventArgs e)
		{
			AltitudeChanged = true;
			// minimize confusion
			// can't edit both
			SlopelEaGPTextBox.Enabled = false;
		}

		private void AltitudeEaGPTextBox_LostFocus(object sender, System.EventArgs e)
		{
			// An unedited box keeps the value parsed when the dialog opened. Empty or non-numeric
			// text keeps the value parsed before it.
			double value;
			if (AltitudeChanged && Double.TryParse(AltitudeEaGPTextBox.Text, out value))
				Altitude = value;
		}

		private void SlopelEaGPTextBox_LostFocus(object sender, System.EventArgs e)
		{
			double value;
			if (SlopeChanged && Double.TryParse(SlopelEaGPTextBox.Text, out value))
				Slope = value;
		}

		private void SpeedlEaGPTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Speed has no partner box to lock, so it can be edited together with either slope or
			// altitude.
			SpeedChanged = true;
		}

		private void SpeedlEaGPTextBox_LostFocus(object sender, System.EventArgs e)
		{
			double value;
			if (SpeedChanged && Double.TryParse(SpeedlEaGPTextBox.Text, out value))
				Speed = value;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Controls in the form's Controls collection are released by base.Dispose, while
			// components is disposed only when disposing is true.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditGPXpoint));
			this.CancelButtonEaGP = new System.Windows.Forms.Button();
			this.OKButtonEaGP = new System.Windows.Forms.Button();
			this.SpeedLabelEaGP = new System.Windows.Forms.Label();
			this.SlopeLabelEaGP = new System.Windows.Forms.Label();
			this.SpeedlEaGPTextBox = new System.Windows.Forms.TextBox();
			this.SlopelEaGPTextBox = new System.Windows.Forms.TextBox();
			this.AltitudeEaGPTextBox = new System.Windows.Forms.TextBox();
			this.AltitudeLabelEaGP = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// CancelButtonEaGP
			// 
			this.CancelButtonEaGP.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButtonEaGP.Location = new System.Drawing.Point(96, 90);
			this.CancelButtonEaGP.Name = "CancelButtonEaGP";
			this.CancelButtonEaGP.Size = new System.Drawing.Size(75, 23);
			this.CancelButtonEaGP.TabIndex = 0;
			this.CancelButtonEaGP.Text = "Cancel";
			this.CancelButtonEaGP.UseVisualStyleBackColor = true;
			// 
			// OKButtonEaGP
			// 
			this.OKButtonEaGP.Location = new System.Drawing.Point(15, 90);
			this.OKButtonEaGP.Name = "OKButtonEaGP";
			this.OKButtonEaGP.Size = new System.Drawing.Size(75, 23);
			this.OKButtonEaGP.TabIndex = 1;
			this.OKButtonEaGP.Text = "OK";
			this.OKButtonEaGP.UseVisualStyleBackColor = true;
			this.OKButtonEaGP.Click += new System.EventHandler(this.OKButtonEaGP_Click);
			// 
			// SpeedLabelEaGP
			// 
			this.SpeedLabelEaGP.AutoSize = true;
			this.SpeedLabelEaGP.Location = new System.Drawing.Point(12, 15);
			this.SpeedLabelEaGP.Name = "SpeedLabelEaGP";
			this.SpeedLabelEaGP.Size = new System.Drawing.Size(38, 13);
			this.SpeedLabelEaGP.TabIndex = 2;
			this.SpeedLabelEaGP.Text = "Speed";
			// 
			// SlopeLabelEaGP
			// 
			this.SlopeLabelEaGP.AutoSize = true;
			this.SlopeLabelEaGP.Location = new System.Drawing.Point(12, 41);
			this.SlopeLabelEaGP.Name = "SlopeLabelEaGP";
			this.SlopeLabelEaGP.Size = new System.Drawing.Size(34, 13);
			this.SlopeLabelEaGP.TabIndex = 3;
			this.SlopeLabelEaGP.Text = "Slope";
			// 
			// SpeedlEaGPTextBox
			// 
			this.SpeedlEaGPTextBox.Location = new System.Drawing.Point(62, 12);
			this.SpeedlEaGPTextBox.Name = "SpeedlEaGPTextBox";
			this.SpeedlEaGPTextBox.Size = new System.Drawing.Size(109, 20);
			this.SpeedlEaGPTextBox.TabIndex = 4;
			this.SpeedlEaGPTextBox.TextChanged += new System.EventHandler(this.SpeedlEaGPTextBox_TextChanged);
			this.SpeedlEaGPTextBox.LostFocus += new System.EventHandler(this.SpeedlEaGPTextBox_LostFocus);
			// 
			// SlopelEaGPTextBox
			// 
			this.SlopelEaGPTextBox.Location = new System.Drawing.Point(62, 38);
			this.SlopelEaGPTextBox.Name = "SlopelEaGPTextBox";
			this.SlopelEaGPTextBox.Size = new System.Drawing.Size(109, 20);
			this.SlopelEaGPTextBox.TabIndex = 5;
			this.SlopelEaGPTextBox.TextChanged += new System.EventHandler(this.SlopelEaGPTextBox_TextChanged);
			this.SlopelEaGPTextBox.LostFocus += new System.EventHandler(this.SlopelEaGPTextBox_LostFocus);
			// 
			// AltitudeEaGPTextBox
			// 
			this.AltitudeEaGPTextBox.Location = new System.Drawing.Point(62, 64);
			this.AltitudeEaGPTextBox.Name = "AltitudeEaGPTextBox";
			this.AltitudeEaGPTextBox.Size = new System.Drawing.Size(109, 20);
			this.AltitudeEaGPTextBox.TabIndex = 7;
			this.AltitudeEaGPTextBox.TextChanged += new System.EventHandler(this.AltitudeEaGPTextBox_TextChanged);
			this.AltitudeEaGPTextBox.LostFocus += new System.EventHandler(this.AltitudeEaGPTextBox_LostFocus);
			// 
			// AltitudeLabelEaGP
			// 
			this.AltitudeLabelEaGP.AutoSize = true;
			this.AltitudeLabelEaGP.Location = new System.Drawing.Point(12, 67);
			this.AltitudeLabelEaGP.Name = "AltitudeLabelEaGP";
			this.AltitudeLabelEaGP.Size = new System.Drawing.Size(42, 13);
			this.AltitudeLabelEaGP.TabIndex = 6;
			this.AltitudeLabelEaGP.Text = "Altitude";
			// 
			// EditGPXpoint
			// 
			this.AcceptButton = this.OKButtonEaGP;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelButtonEaGP;
			this.ClientSize = new System.Drawing.Size(193, 121);
			this.ControlBox = false;
			this.Controls.Add(this.AltitudeEaGPTextBox);
			this.Controls.Add(this.AltitudeLabelEaGP);
			this.Controls.Add(this.SlopelEaGPTextBox);
			this.Controls.Add(this.SpeedlEaGPTextBox);
			this.Controls.Add(this.SlopeLabelEaGP);
			this.Controls.Add(this.SpeedLabelEaGP);
			this.Controls.Add(this.OKButtonEaGP);
			this.Controls.Add(this.CancelButtonEaGP);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditGPXpoint";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit a GPX point";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
