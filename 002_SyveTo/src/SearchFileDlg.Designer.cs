namespace SyveTo
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class SearchFileDlg {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFileDlg));
            CurrPathLabel = new System.Windows.Forms.Label();
            SearchFileLabel = new System.Windows.Forms.Label();
            AbbruchButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // CurrPathLabel
            //
            CurrPathLabel.AutoSize = true;
            CurrPathLabel.Location = new System.Drawing.Point(7, 31);
            CurrPathLabel.Name = "CurrPathLabel";
            CurrPathLabel.Size = new System.Drawing.Size(35, 13);
            CurrPathLabel.TabIndex = 1;
            CurrPathLabel.Text = "label1";
            CurrPathLabel.UseWaitCursor = true;
            //
            // SearchFileLabel
            //
            SearchFileLabel.Location = new System.Drawing.Point(7, 7);
            SearchFileLabel.Name = "SearchFileLabel";
            SearchFileLabel.Size = new System.Drawing.Size(277, 18);
            SearchFileLabel.TabIndex = 2;
            SearchFileLabel.Text = "Search a file. Please wait!";
            SearchFileLabel.UseWaitCursor = true;
            //
            // AbbruchButton
            //
            AbbruchButton.Location = new System.Drawing.Point(91, 56);
            AbbruchButton.Name = "AbbruchButton";
            AbbruchButton.Size = new System.Drawing.Size(119, 24);
            AbbruchButton.TabIndex = 3;
            AbbruchButton.Text = "Cancel";
            AbbruchButton.UseWaitCursor = true;
            AbbruchButton.Click += new System.EventHandler(AbbruchButton_Click);
            //
            // SearchFileDlg
            //
            this.BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(301, 85);
            ControlBox = false;
            Controls.Add(AbbruchButton);
            Controls.Add(SearchFileLabel);
            Controls.Add(CurrPathLabel);
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SearchFileDlg";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Search";
            TopMost = true;
            UseWaitCursor = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
