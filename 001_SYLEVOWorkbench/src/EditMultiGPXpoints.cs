using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
	/// <summary>
	/// Dialog for setting speed, slope or altitude of several selected GPX points to one value.
	/// The values are written into the list view on OK; the caller recalculates the rest.
	/// </summary>
	public class EditMultiGPXpoints : System.Windows.Forms.Form
	{
		private GPX_ListView myListView;
		private ListView.SelectedListViewItemCollection myItems;
		/// <summary>
		/// A flag is true only if its box was edited; only that value is written on OK.
		/// </summary>
		private bool SpeedChanged;
		private bool AltitudeChanged;
		private bool SlopeChanged;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button CancelButtonEmGP;
		private System.Windows.Forms.Button OKButtonEmGP;
		private System.Windows.Forms.Label SpeedLabelEmGP;
		private System.Windows.Forms.Label SlopeLabelEmGP;
		private System.Windows.Forms.TextBox SpeedEmGPTextBox;
		private System.Windows.Forms.TextBox SlopeEmGPTextBox;
		private System.Windows.Forms.TextBox AltitudeEmGPTextBox;
		private System.Windows.Forms.Label AltitudeLabelEmGP;

		/// <summary>
		/// With a view type ("Speed", "Slope" or "Altitude") only the value shown in the chart can
		/// be edited, because the caller picks the recalculation by that text.
		/// </summary>
		public EditMultiGPXpoints(GPX_ListView _ListView, ListView.SelectedListViewItemCollection _items, string _viewType = "")
		{
			// Handlers are wired here, so the Text assignments below raise TextChanged; the flags
			// and locks are reset after them.
			InitializeComponent();
			myListView = _ListView;
			myItems = _items;
			this.Text = "Edit " + myItems.Count.ToString() + " GPX points";
			// The boxes show the mean of the selected points.
			double Speed = 0.0, Slope = 0.0, Altitude = 0.0;
			for (int i = 0; i < myItems.Count; i++)
			{
				Speed += Double.Parse(myListView.getItemValue(myItems[i], GPX_ListView.Column.Speed));
				Slope += Double.Parse(myListView.getItemValue(myItems[i], GPX_ListView.Column.Slope));
				Altitude += Double.Parse(myListView.getItemValue(myItems[i], GPX_ListView.Column.Ele));
			}
			SpeedEmGPTextBox.Text = (Speed / myItems.Count).ToString(GPX_ListView.ColumnFormat.Speed);
			SlopeEmGPTextBox.Text = (Slope / myItems.Count).ToString(GPX_ListView.ColumnFormat.Slope);
			AltitudeEmGPTextBox.Text = (Altitude / myItems.Count).ToString(GPX_ListView.ColumnFormat.Ele);
			bool all = string.IsNullOrEmpty(_viewType);
			SpeedEmGPTextBox.Enabled = all || (_viewType != "Slope" && _viewType != "Altitude");
			SlopeEmGPTextBox.Enabled = all || _viewType == "Slope";
			AltitudeEmGPTextBox.Enabled = all || _viewType == "Altitude";
			SpeedChanged = false;
			AltitudeChanged = false;
			SlopeChanged = false;
		}

		private void OKButtonEmGP_Click(object sender, System.EventArgs e)
		{
			// Only one box can have been edited. Double.Parse throws on empty or non-numeric text.
			if (SpeedChanged)
				setItemsValue(GPX_ListView.Column.Speed, Double.Parse(SpeedEmGPTextBox.Text));
			if (SlopeChanged)
				setItemsValue(GPX_ListView.Column.Slope, Double.Parse(SlopeEmGPTextBox.Text));
			if (AltitudeChanged)
				setItemsValue(GPX_ListView.Column.Ele, Double.Parse(AltitudeEmGPTextBox.Text));
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void setItemsValue(string Column, double Value)
		{
			for (int i = 0; i < myItems.Count; i++)
				myListView.setItemValue(myItems[i], Column, Value);
		}

		private void SpeedEmGPTextBox_TextChanged(object sender, System.EventArgs e)
		{
			SpeedChanged = true;
			// the caller recalculates from one value only
			// can't edit more
			SlopeEmGPTextBox.Enabled = false;
			AltitudeEmGPTextBox.Enabled = false;
		}

		private void SlopeEmGPTextBox_TextChanged(object sender, System.EventArgs e)
		{
			SlopeChanged = true;
			SpeedEmGPTextBox.Enabled = false;
			AltitudeEmGPTextBox.Enabled = false;
		}

		private void AltitudeEmGPTextBox_TextChanged(object sender, System.EventArgs e)
		{
			AltitudeChanged = true;
			SpeedEmGPTextBox.Enabled = false;
			SlopeEmGPTextBox.Enabled = false;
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
			this.CancelButtonEmGP = new System.Windows.Forms.Button();
			this.OKButtonEmGP = new System.Windows.Forms.Button();
			this.SpeedLabelEmGP = new System.Windows.Forms.Label();
			this.SlopeLabelEmGP = new System.Windows.Forms.Label();
			this.SpeedEmGPTextBox = new System.Windows.Forms.TextBox();
			this.SlopeEmGPTextBox = new System.Windows.Forms.TextBox();
			this.AltitudeEmGPTextBox = new System.Windows.Forms.TextBox();
			this.AltitudeLabelEmGP = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// CancelButtonEmGP
			// 
			this.CancelButtonEmGP.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButtonEmGP.Location = new System.Drawing.Point(96, 90);
			this.CancelButtonEmGP.Name = "CancelButtonEmGP";
			this.CancelButtonEmGP.Size = new System.Drawing.Size(75, 23);
			this.CancelButtonEmGP.TabIndex = 7;
			this.CancelButtonEmGP.Text = "Cancel";
			this.CancelButtonEmGP.UseVisualStyleBackColor = true;
			// 
			// OKButtonEmGP
			// 
			this.OKButtonEmGP.Location = new System.Drawing.Point(15, 90);
			this.OKButtonEmGP.Name = "OKButtonEmGP";
			this.OKButtonEmGP.Size = new System.Drawing.Size(75, 23);
			this.OKButtonEmGP.TabIndex = 6;
			this.OKButtonEmGP.Text = "OK";
			this.OKButtonEmGP.UseVisualStyleBackColor = true;
			this.OKButtonEmGP.Click += new System.EventHandler(this.OKButtonEmGP_Click);
			// 
			// SpeedLabelEmGP
			// 
			this.SpeedLabelEmGP.AutoSize = true;
			this.SpeedLabelEmGP.Location = new System.Drawing.Point(12, 15);
			this.SpeedLabelEmGP.Name = "SpeedLabelEmGP";
			this.SpeedLabelEmGP.Size = new System.Drawing.Size(38, 13);
			this.SpeedLabelEmGP.TabIndex = 3;
			this.SpeedLabelEmGP.Text = "Speed";
			// 
			// SlopeLabelEmGP
			// 
			this.SlopeLabelEmGP.AutoSize = true;
			this.SlopeLabelEmGP.Location = new System.Drawing.Point(12, 41);
			this.SlopeLabelEmGP.Name = "SlopeLabelEmGP";
			this.SlopeLabelEmGP.Size = new System.Drawing.Size(34, 13);
			this.SlopeLabelEmGP.TabIndex = 4;
			this.SlopeLabelEmGP.Text = "Slope";
			// 
			// SpeedEmGPTextBox
			// 
			this.SpeedEmGPTextBox.Location = new System.Drawing.Point(62, 12);
			this.SpeedEmGPTextBox.Name = "SpeedEmGPTextBox";
			this.SpeedEmGPTextBox.Size = new System.Drawing.Size(109, 20);
			this.SpeedEmGPTextBox.TabIndex = 0;
			this.SpeedEmGPTextBox.TextChanged += new System.EventHandler(this.SpeedEmGPTextBox_TextChanged);
			// 
			// SlopeEmGPTextBox
			// 
			this.SlopeEmGPTextBox.Location = new System.Drawing.Point(62, 38);
			this.SlopeEmGPTextBox.Name = "SlopeEmGPTextBox";
			this.SlopeEmGPTextBox.Size = new System.Drawing.Size(109, 20);
			this.SlopeEmGPTextBox.TabIndex = 1;
			this.SlopeEmGPTextBox.TextChanged += new System.EventHandler(this.SlopeEmGPTextBox_TextChanged);
			// 
			// AltitudeEmGPTextBox
			// 
			this.AltitudeEmGPTextBox.Location = new System.Drawing.Point(62, 64);
			this.AltitudeEmGPTextBox.Name = "AltitudeEmGPTextBox";
			this.AltitudeEmGPTextBox.Size = new System.Drawing.Size(109, 20);
			this.AltitudeEmGPTextBox.TabIndex = 2;
			this.AltitudeEmGPTextBox.TextChanged += new System.EventHandler(this.AltitudeEmGPTextBox_TextChanged);
			// 
			// AltitudeLabelEmGP
			// 
			this.AltitudeLabelEmGP.AutoSize = true;
			this.AltitudeLabelEmGP.Location = new System.Drawing.Point(12, 67);
			this.AltitudeLabelEmGP.Name = "AltitudeLabelEmGP";
			this.AltitudeLabelEmGP.Size = new System.Drawing.Size(42, 13);
			this.AltitudeLabelEmGP.TabIndex = 5;
			this.AltitudeLabelEmGP.Text = "Altitude";
			// 
			// EditMultiGPXpoints
			// 
			this.AcceptButton = this.OKButtonEmGP;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelButtonEmGP;
			// set before ClientSize, so Mono keeps the client area for the smaller caption
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(193, 121);
			this.ControlBox = false;
			this.Controls.Add(this.AltitudeEmGPTextBox);
			this.Controls.Add(this.AltitudeLabelEmGP);
			this.Controls.Add(this.SlopeEmGPTextBox);
			this.Controls.Add(this.SpeedEmGPTextBox);
			this.Controls.Add(this.SlopeLabelEmGP);
			this.Controls.Add(this.SpeedLabelEmGP);
			this.Controls.Add(this.OKButtonEmGP);
			this.Controls.Add(this.CancelButtonEmGP);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditMultiGPXpoints";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit GPX points";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
