using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
	/// <summary>
	/// Dialog for changing the time step of a single GPX point.
	/// </summary>
	public class TimeShift : System.Windows.Forms.Form
	{
		/// <summary>
		/// Callers read this after an OK result: the new time step of the point.
		/// </summary>
		public TimeSpan newTimeSpan;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button CancelButtonTS;
		private System.Windows.Forms.Button OKButtonTS;
		private System.Windows.Forms.Label TimeStepLabelTS;
		private System.Windows.Forms.TextBox TimeStepTSTextBox;

		public TimeShift(TimeSpan _TimeSpan)
		{
			InitializeComponent();
			newTimeSpan = _TimeSpan;
			// Shown in the list's "HH:MM:SS.mmm" form.
			TimeStepTSTextBox.Text = SYLEVO_WB_Tools.ConvertTimeSpan2String(_TimeSpan);
		}

		private void OKButtonTS_Click(object sender, System.EventArgs e)
		{
			// ConvertStringToTimeSpan throws on text that is not "HH:MM:SS.mmm" or "HH:MM:SS".
			newTimeSpan = SYLEVO_WB_Tools.ConvertStringToTimeSpan(TimeStepTSTextBox.Text);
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
			this.CancelButtonTS = new System.Windows.Forms.Button();
			this.OKButtonTS = new System.Windows.Forms.Button();
			this.TimeStepLabelTS = new System.Windows.Forms.Label();
			this.TimeStepTSTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// CancelButtonTS
			// 
			this.CancelButtonTS.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButtonTS.Location = new System.Drawing.Point(96, 38);
			this.CancelButtonTS.Name = "CancelButtonTS";
			this.CancelButtonTS.Size = new System.Drawing.Size(75, 23);
			this.CancelButtonTS.TabIndex = 3;
			this.CancelButtonTS.Text = "Cancel";
			this.CancelButtonTS.UseVisualStyleBackColor = true;
			// 
			// OKButtonTS
			// 
			this.OKButtonTS.Location = new System.Drawing.Point(15, 38);
			this.OKButtonTS.Name = "OKButtonTS";
			this.OKButtonTS.Size = new System.Drawing.Size(75, 23);
			this.OKButtonTS.TabIndex = 2;
			this.OKButtonTS.Text = "OK";
			this.OKButtonTS.UseVisualStyleBackColor = true;
			this.OKButtonTS.Click += new System.EventHandler(this.OKButtonTS_Click);
			// 
			// TimeStepLabelTS
			// 
			this.TimeStepLabelTS.AutoSize = true;
			this.TimeStepLabelTS.Location = new System.Drawing.Point(12, 15);
			this.TimeStepLabelTS.Name = "TimeStepLabelTS";
			this.TimeStepLabelTS.Size = new System.Drawing.Size(53, 13);
			this.TimeStepLabelTS.TabIndex = 1;
			this.TimeStepLabelTS.Text = "Time step";
			// 
			// TimeStepTSTextBox
			// 
			this.TimeStepTSTextBox.Location = new System.Drawing.Point(72, 12);
			this.TimeStepTSTextBox.Name = "TimeStepTSTextBox";
			this.TimeStepTSTextBox.Size = new System.Drawing.Size(99, 20);
			this.TimeStepTSTextBox.TabIndex = 0;
			// 
			// TimeShift
			// 
			this.AcceptButton = this.OKButtonTS;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelButtonTS;
			// set before ClientSize, so Mono keeps the client area for the smaller caption
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(193, 69);
			this.ControlBox = false;
			this.Controls.Add(this.TimeStepTSTextBox);
			this.Controls.Add(this.TimeStepLabelTS);
			this.Controls.Add(this.OKButtonTS);
			this.Controls.Add(this.CancelButtonTS);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeShift";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Time shift";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
