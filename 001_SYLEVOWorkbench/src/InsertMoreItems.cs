using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
	/// <summary>
	/// Dialog for the longest time step that may stay between two GPX points; longer steps get
	/// points inserted.
	/// </summary>
	public class InsertMoreItems : System.Windows.Forms.Form
	{
		/// <summary>
		/// Callers read this after an OK result: the longest time step in whole seconds.
		/// </summary>
		public int maxTimeStep;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button CancelButtonIMI;
		private System.Windows.Forms.Button OKButtonIMI;
		private System.Windows.Forms.Label TimeStepLabelIMI;
		private System.Windows.Forms.NumericUpDown TimeStepIMINumericUpDown;

		public InsertMoreItems()
		{
			InitializeComponent();
			maxTimeStep = (int)TimeStepIMINumericUpDown.Value;
		}

		private void OKButtonIMI_Click(object sender, System.EventArgs e)
		{
			// The box starts at 1 and cannot go below it: a step of 0 s or less would never stop
			// splitting.
			maxTimeStep = (int)TimeStepIMINumericUpDown.Value;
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
			this.CancelButtonIMI = new System.Windows.Forms.Button();
			this.OKButtonIMI = new System.Windows.Forms.Button();
			this.TimeStepLabelIMI = new System.Windows.Forms.Label();
			this.TimeStepIMINumericUpDown = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.TimeStepIMINumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// CancelButtonIMI
			// 
			this.CancelButtonIMI.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButtonIMI.Location = new System.Drawing.Point(96, 38);
			this.CancelButtonIMI.Name = "CancelButtonIMI";
			this.CancelButtonIMI.Size = new System.Drawing.Size(75, 23);
			this.CancelButtonIMI.TabIndex = 3;
			this.CancelButtonIMI.Text = "Cancel";
			this.CancelButtonIMI.UseVisualStyleBackColor = true;
			// 
			// OKButtonIMI
			// 
			this.OKButtonIMI.Location = new System.Drawing.Point(15, 38);
			this.OKButtonIMI.Name = "OKButtonIMI";
			this.OKButtonIMI.Size = new System.Drawing.Size(75, 23);
			this.OKButtonIMI.TabIndex = 2;
			this.OKButtonIMI.Text = "OK";
			this.OKButtonIMI.UseVisualStyleBackColor = true;
			this.OKButtonIMI.Click += new System.EventHandler(this.OKButtonIMI_Click);
			// 
			// TimeStepLabelIMI
			// 
			this.TimeStepLabelIMI.AutoSize = true;
			this.TimeStepLabelIMI.Location = new System.Drawing.Point(12, 14);
			this.TimeStepLabelIMI.Name = "TimeStepLabelIMI";
			this.TimeStepLabelIMI.Size = new System.Drawing.Size(94, 13);
			this.TimeStepLabelIMI.TabIndex = 1;
			this.TimeStepLabelIMI.Text = "Max. time step (s)";
			// 
			// TimeStepIMINumericUpDown
			// 
			this.TimeStepIMINumericUpDown.Location = new System.Drawing.Point(112, 12);
			this.TimeStepIMINumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.TimeStepIMINumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.TimeStepIMINumericUpDown.Name = "TimeStepIMINumericUpDown";
			this.TimeStepIMINumericUpDown.Size = new System.Drawing.Size(59, 20);
			this.TimeStepIMINumericUpDown.TabIndex = 0;
			this.TimeStepIMINumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// InsertMoreItems
			// 
			this.AcceptButton = this.OKButtonIMI;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelButtonIMI;
			// set before ClientSize, so Mono keeps the client area for the smaller caption
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(193, 69);
			this.ControlBox = false;
			this.Controls.Add(this.TimeStepIMINumericUpDown);
			this.Controls.Add(this.TimeStepLabelIMI);
			this.Controls.Add(this.OKButtonIMI);
			this.Controls.Add(this.CancelButtonIMI);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertMoreItems";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert more points";
			((System.ComponentModel.ISupportInitialize)(this.TimeStepIMINumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
