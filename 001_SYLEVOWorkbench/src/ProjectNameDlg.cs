using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYLEVO_Workbench
{
	/// <summary>
	/// Dialog for entering the name of the project.
	/// </summary>
	public class ProjectNameDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// The caller sets the current name before showing the dialog and reads the edited text
		/// after an OK result. A null name shows an empty box.
		/// </summary>
		public string ProjectName
		{
			get { return ProjectNameTextBoxPN.Text; }
			set { ProjectNameTextBoxPN.Text = value; }
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button CancelButtonPN;
		private System.Windows.Forms.Button OKButtonPN;
		private System.Windows.Forms.Label ProjectNameLabelPN;
		private System.Windows.Forms.TextBox ProjectNameTextBoxPN;

		public ProjectNameDlg()
		{
			InitializeComponent();
		}

		private void OKButtonPN_Click(object sender, System.EventArgs e)
		{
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
			this.CancelButtonPN = new System.Windows.Forms.Button();
			this.OKButtonPN = new System.Windows.Forms.Button();
			this.ProjectNameLabelPN = new System.Windows.Forms.Label();
			this.ProjectNameTextBoxPN = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// CancelButtonPN
			// 
			this.CancelButtonPN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButtonPN.Location = new System.Drawing.Point(171, 38);
			this.CancelButtonPN.Name = "CancelButtonPN";
			this.CancelButtonPN.Size = new System.Drawing.Size(75, 23);
			this.CancelButtonPN.TabIndex = 3;
			this.CancelButtonPN.Text = "Cancel";
			this.CancelButtonPN.UseVisualStyleBackColor = true;
			// 
			// OKButtonPN
			// 
			this.OKButtonPN.Location = new System.Drawing.Point(90, 38);
			this.OKButtonPN.Name = "OKButtonPN";
			this.OKButtonPN.Size = new System.Drawing.Size(75, 23);
			this.OKButtonPN.TabIndex = 2;
			this.OKButtonPN.Text = "OK";
			this.OKButtonPN.UseVisualStyleBackColor = true;
			this.OKButtonPN.Click += new System.EventHandler(this.OKButtonPN_Click);
			// 
			// ProjectNameLabelPN
			// 
			this.ProjectNameLabelPN.AutoSize = true;
			this.ProjectNameLabelPN.Location = new System.Drawing.Point(12, 15);
			this.ProjectNameLabelPN.Name = "ProjectNameLabelPN";
			this.ProjectNameLabelPN.Size = new System.Drawing.Size(71, 13);
			this.ProjectNameLabelPN.TabIndex = 1;
			this.ProjectNameLabelPN.Text = "Project name";
			// 
			// ProjectNameTextBoxPN
			// 
			this.ProjectNameTextBoxPN.Location = new System.Drawing.Point(90, 12);
			this.ProjectNameTextBoxPN.Name = "ProjectNameTextBoxPN";
			this.ProjectNameTextBoxPN.Size = new System.Drawing.Size(156, 20);
			this.ProjectNameTextBoxPN.TabIndex = 0;
			// 
			// ProjectNameDlg
			// 
			this.AcceptButton = this.OKButtonPN;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelButtonPN;
			// set before ClientSize, so Mono keeps the client area for the smaller caption
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(258, 69);
			this.ControlBox = false;
			this.Controls.Add(this.ProjectNameTextBoxPN);
			this.Controls.Add(this.ProjectNameLabelPN);
			this.Controls.Add(this.OKButtonPN);
			this.Controls.Add(this.CancelButtonPN);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectNameDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project name";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
