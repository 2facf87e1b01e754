/*
 * A fixed-size dialog where the user names a range and types its start and end in seconds, which
 * are stored as milliseconds. The TextChanged handlers of the two time boxes refresh the read-only
 * Cut box once both boxes parse as numbers. bOK_Click validates, clamps and stores the final
 * values, and it keeps the dialog open by setting the OK button's DialogResult to None whenever
 * input is rejected.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

public sealed class CutRangeDialog : Form
	{
	private IContainer components;
	private TextBox tbChapterName;
	private TextBox tbChapterTime_Start;
	private TextBox tbChapterTime_End;
	private TextBox tbChapterTime_Delta;
	private Label lChapterName;
	private Label lChapterTime_Start;
	private Label lChapterTime_End;
	private Label lChapterTime_Delta;
	private Button bOK;
	private Button bCancel;
	private Label l_Seconds_1;
	private Label l_Seconds_2;
	private Label l_Seconds_3;
	/// <summary>
	/// Compared directly with millisecond values in bOK_Click, so callers pass the upper limit in
	/// that unit.
	/// </summary>
	private double parentDuration;
    private string sChapterName;
    private double dChapterStartTime;
    private double dChapterEndTime;
    private double dChapterDeltaTime;

	public CutRangeDialog(double parentInDuration)
	{
		this.InitializeComponent();
		this.parentDuration = parentInDuration;
	}

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public CutRangeDialog(double parentInDuration, string inChapterName, double inChapterStartTime, double inChapterEndTime)
	{
		this.InitializeComponent();
		this.parentDuration = parentInDuration;
		this.sChapterName = inChapterName;
		this.dChapterStartTime = inChapterStartTime;
		this.dChapterEndTime = inChapterEndTime;
		this.tbChapterName.Text = this.sChapterName;
		// Start is set before End, so its handler finds the End box empty and does nothing.
		// Setting End then fires tbChapterTime_End_TextChanged, which reparses both boxes and
		// multiplies them by 1000: start 2 and end 5 become 2000 and 5000, with 3 shown in the Cut
		// box.
		this.tbChapterTime_Start.Text = this.dChapterStartTime.ToString();
		this.tbChapterTime_End.Text = this.dChapterEndTime.ToString();
	}

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
    protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

    /// <summary>
    /// Builds and places the controls. The name box is capped at 16 characters, and the Cut box is
    /// disabled so only the handlers fill it. bOK is the AcceptButton, so Enter runs bOK_Click, and
    /// bCancel, as CancelButton, closes with DialogResult.Cancel.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Convert.ToDouble(System.String)")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods")]
    private void InitializeComponent()
	{
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CutRangeDialog));
		this.tbChapterName = new TextBox();
		this.tbChapterTime_Start = new TextBox();
		this.tbChapterTime_End = new TextBox();
		this.tbChapterTime_Delta = new TextBox();
		this.lChapterName = new Label();
		this.lChapterTime_Start = new Label();
		this.lChapterTime_End = new Label();
		this.lChapterTime_Delta = new Label();
		this.bOK = new Button();
		this.bCancel = new Button();
		this.l_Seconds_1 = new Label();
		this.l_Seconds_2 = new Label();
		this.l_Seconds_3 = new Label();
		base.SuspendLayout();
		this.tbChapterName.Location = new Point(23, 27);
		this.tbChapterName.MaxLength = 16;
		this.tbChapterName.Name = "tbChapterName";
		this.tbChapterName.Size = new Size(117, 20);
		this.tbChapterName.TabIndex = 0;
		this.tbChapterTime_Start.Location = new Point(167, 27);
		this.tbChapterTime_Start.Name = "tbChapterTime_Start";
		this.tbChapterTime_Start.Size = new Size(60, 20);
		this.tbChapterTime_Start.TabIndex = 1;
		this.tbChapterTime_Start.TextChanged += new EventHandler(this.tbChapterTime_Start_TextChanged);
		this.tbChapterTime_End.Location = new Point(260, 27);
		this.tbChapterTime_End.Name = "tbChapterTime_End";
		this.tbChapterTime_End.Size = new Size(60, 20);
		this.tbChapterTime_End.TabIndex = 2;
		this.tbChapterTime_End.TextChanged += new EventHandler(this.tbChapterTime_End_TextChanged);
		this.tbChapterTime_Delta.Enabled = false;
		this.tbChapterTime_Delta.Location = new Point(352, 27);
		this.tbChapterTime_Delta.Name = "tbChapterTime_Cut";
		this.tbChapterTime_Delta.Size = new Size(60, 20);
		this.tbChapterTime_Delta.TabIndex = 3;
		this.lChapterName.AutoSize = true;
		this.lChapterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.lChapterName.Location = new Point(20, 8);
		this.lChapterName.Name = "lChapterName";
		this.lChapterName.Size = new Size(96, 13);
		this.lChapterName.TabIndex = 4;
		this.lChapterName.Text = "Chapter Name";
		this.lChapterTime_Start.AutoSize = true;
		this.lChapterTime_Start.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.lChapterTime_Start.Location = new Point(164, 8);
		this.lChapterTime_Start.Name = "lChapterTime_Start";
		this.lChapterTime_Start.Size = new Size(71, 13);
		this.lChapterTime_Start.TabIndex = 5;
		this.lChapterTime_Start.Text = "Time - Start";
		this.lChapterTime_End.AutoSize = true;
		this.lChapterTime_End.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.lChapterTime_End.Location = new Point(257, 8);
		this.lChapterTime_End.Name = "lChapterTime_End";
		this.lChapterTime_End.Size = new Size(66, 13);
		this.lChapterTime_End.TabIndex = 6;
		this.lChapterTime_End.Text = "Time - End";
		this.lChapterTime_Delta.AutoSize = true;
		this.lChapterTime_Delta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.lChapterTime_Delta.Location = new Point(351, 8);
		this.lChapterTime_Delta.Name = "lChapterTime_Delta";
		this.lChapterTime_Delta.Size = new Size(61, 13);
		this.lChapterTime_Delta.TabIndex = 7;
		this.lChapterTime_Delta.Text = "Time - Cut";
		this.bOK.Location = new Point(23, 70);
		this.bOK.Name = "bOK";
		this.bOK.Size = new Size(185, 23);
		this.bOK.TabIndex = 8;
		this.bOK.Text = "Do chapter split";
		this.bOK.UseVisualStyleBackColor = true;
		this.bOK.Click += new EventHandler(this.bOK_Click);
		this.bCancel.DialogResult = DialogResult.Cancel;
		this.bCancel.Location = new Point(227, 70);
		this.bCancel.Name = "bCancel";
		this.bCancel.Size = new Size(185, 23);
		this.bCancel.TabIndex = 9;
		this.bCancel.Text = "Cancel";
		this.bCancel.UseVisualStyleBackColor = true;
		this.bCancel.Click += new EventHandler(this.bCancel_Click);
		this.l_Seconds_1.AutoSize = true;
		this.l_Seconds_1.Location = new Point(233, 30);
		this.l_Seconds_1.Name = "l_Seconds_1";
		this.l_Seconds_1.Size = new Size(21, 13);
		this.l_Seconds_1.TabIndex = 10;
		this.l_Seconds_1.Text = "sec";
		this.l_Seconds_2.AutoSize = true;
		this.l_Seconds_2.Location = new Point(325, 30);
		this.l_Seconds_2.Name = "l_Seconds_2";
		this.l_Seconds_2.Size = new Size(21, 13);
		this.l_Seconds_2.TabIndex = 11;
		this.l_Seconds_2.Text = "sec";
		this.l_Seconds_3.AutoSize = true;
		this.l_Seconds_3.Location = new Point(417, 30);
		this.l_Seconds_3.Name = "l_Seconds_3";
		this.l_Seconds_3.Size = new Size(21, 13);
		this.l_Seconds_3.TabIndex = 12;
		this.l_Seconds_3.Text = "sec";
		base.AcceptButton = this.bOK;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.CornflowerBlue;
		base.CancelButton = this.bCancel;
		base.ClientSize = new Size(450, 114);
		base.Controls.Add(this.l_Seconds_3);
		base.Controls.Add(this.l_Seconds_2);
		base.Controls.Add(this.l_Seconds_1);
		base.Controls.Add(this.bCancel);
		base.Controls.Add(this.bOK);
		base.Controls.Add(this.lChapterTime_Delta);
		base.Controls.Add(this.lChapterTime_End);
		base.Controls.Add(this.lChapterTime_Start);
		base.Controls.Add(this.lChapterName);
		base.Controls.Add(this.tbChapterTime_Delta);
		base.Controls.Add(this.tbChapterTime_End);
		base.Controls.Add(this.tbChapterTime_Start);
		base.Controls.Add(this.tbChapterName);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.Icon = ((Icon)componentResourceManager.GetObject("$this.Icon"));
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "chapterDlg";
		base.Text = "Chapter Properties";
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// Meaningful after the dialog returns OK; before that it holds whatever the constructor or a
	/// TextChanged handler last stored.
	/// </summary>
	public double StartMilliseconds()
	{
		return this.dChapterStartTime;
	}

	public double EndMilliseconds()
	{
		return this.dChapterEndTime;
	}

	/// <summary>
	/// Set by the TextChanged handlers and again when OK is accepted, so after a clamp it is End
	/// minus Start.
	/// </summary>
	public double LengthMilliseconds()
	{
		return this.dChapterDeltaTime;
	}

	public string RangeName()
	{
		return this.sChapterName;
	}

	private void bCancel_Click(object sender, EventArgs e)
	{
		this.bOK.DialogResult = DialogResult.Cancel;
	}

	/// <summary>
	/// Checks run in order: name, empty start, empty end, numeric start, numeric end, then the
	/// range. Each rejection shows a message and sets DialogResult None so the dialog stays open.
	/// </summary>
	private void bOK_Click(object sender, EventArgs e)
	{
		if ((this.tbChapterName.TextLength == 0))
		{
			MessageBox.Show("Please enter a valid chapter name!", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			this.bOK.DialogResult = DialogResult.None;
			this.sChapterName = string.Empty;
			return;
		}
		this.sChapterName = this.tbChapterName.Text;
		if ((this.tbChapterTime_Start.TextLength == 0))
		{
			MessageBox.Show("Please enter a valid chapter start time!", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			this.bOK.DialogResult = DialogResult.None;
			return;
		}
		if ((this.tbChapterTime_End.TextLength == 0))
		{
			MessageBox.Show("Please enter a valid chapter end time!", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			this.bOK.DialogResult = DialogResult.None;
			return;
		}
        try
        {
            this.dChapterStartTime = Convert.ToDouble(this.tbChapterTime_Start.Text) * 1000;
        }
        catch { 
            MessageBox.Show("Please enter a valid numeric chapter start time!", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.bOK.DialogResult = DialogResult.None;
            return;
        }
        try
        {
            this.dChapterEndTime = Convert.ToDouble(this.tbChapterTime_End.Text) * 1000;
        }
        catch {
            MessageBox.Show("Please enter a valid numeric chapter end time!", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.bOK.DialogResult = DialogResult.None;
            return;
        }
		// Out-of-range ends are clamped rather than rejected: with a limit of 60000, entries 5 and
		// 70 become 5000 and 60000, giving a length of 55000.
		if ((this.dChapterStartTime < 0))
		{
			this.dChapterStartTime = 0;
			MessageBox.Show("Chapter start time has been changed to 0", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.bOK.DialogResult = DialogResult.OK;
		}
		if ((this.dChapterEndTime > this.parentDuration))
		{
			this.dChapterEndTime = this.parentDuration;
			MessageBox.Show("Chapter end time has been changed to the last frame", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.bOK.DialogResult = DialogResult.OK;
		}
		// Checked after clamping, so a start beyond the limit is still caught here; equal times
		// pass with a length of 0.
		if ((this.dChapterStartTime > this.dChapterEndTime))
		{
			MessageBox.Show("Invalid chapter time. Please check and repeat!", "SYLEVOStudio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.bOK.DialogResult = DialogResult.None;
            return;
		}
		this.dChapterDeltaTime = (this.dChapterEndTime - this.dChapterStartTime);
		this.DialogResult = DialogResult.OK;
		this.bOK.DialogResult = DialogResult.OK;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]
    private void tbChapterTime_Start_TextChanged(object sender, EventArgs e)
	{
		// Runs only when the End box has text. A parse failure is swallowed, so fields assigned
		// before the failing line keep their new values and the Cut box keeps its old text.
		if (this.tbChapterTime_End.TextLength > 0)
		{
			try
			{
                this.dChapterStartTime = Convert.ToDouble(this.tbChapterTime_Start.Text) * 1000;
                this.dChapterEndTime = Convert.ToDouble(this.tbChapterTime_End.Text) * 1000;
                this.dChapterDeltaTime = (this.dChapterEndTime - this.dChapterStartTime);
                this.tbChapterTime_Delta.Text = (this.dChapterDeltaTime / 1000).ToString();
            }
            catch
            {
            }
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Convert.ToDouble(System.String)")]
    private void tbChapterTime_End_TextChanged(object sender, EventArgs e)
	{
		// Same computation as the Start handler, triggered from the End box; the Cut box shows the
		// length converted back to seconds.
		if (this.tbChapterTime_Start.TextLength > 0)
		{
			try
			{
                this.dChapterStartTime = Convert.ToDouble(this.tbChapterTime_Start.Text) * 1000;
                this.dChapterEndTime = Convert.ToDouble(this.tbChapterTime_End.Text) * 1000;
                this.dChapterDeltaTime = (this.dChapterEndTime - this.dChapterStartTime);
                this.tbChapterTime_Delta.Text = (this.dChapterDeltaTime / 1000).ToString();
            }
            catch
            {
            }
        }
    }
}
