/*
 * Tests CutRangeDialog by driving its modal loop from a WinForms timer. Run queues the steps; each
 * tick first closes another open form, such as a message box, and otherwise posts the next step to
 * the dialog, closing the dialog once the queue is empty. Tests type a name, start and end, press
 * OK or Cancel, then read the range back in milliseconds or check that the dialog stayed open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

public class CutRangeDialogTests
{
    /// <summary>
    /// Shows the dialog and, one timer tick at a time, closes any message box it opened or else
    /// runs the next step on the dialog (after the tick, so a message box it opens does not stop
    /// the timer). Returns the dialog's result and whether the dialog was
    /// still open before each step.
    /// </summary>
    static DialogResult Run(CutRangeDialog dialog, List<bool> openBeforeStep, params Action<CutRangeDialog>[] steps)
    {
        Queue<Action<CutRangeDialog>> queue = new Queue<Action<CutRangeDialog>>(steps);
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms)
                if (form != dialog) { form.Close(); return; }
            // BeginInvoke runs the step after the tick returns, so a box the step opens cannot
            // block the timer; the next tick closes that box before another step runs.
            if (queue.Count > 0) { openBeforeStep.Add(dialog.Visible); dialog.BeginInvoke(queue.Dequeue(), dialog); }
            else dialog.Close();
        };
        timer.Start();
        // ShowDialog blocks here until a step or the timer closes the dialog.
        DialogResult result = dialog.ShowDialog();
        timer.Stop();
        return result;
    }

    static Action<CutRangeDialog> Type(string name, string start, string end)
    {
        return d => { d.Controls["tbChapterName"].Text = name; d.Controls["tbChapterTime_Start"].Text = start; d.Controls["tbChapterTime_End"].Text = end; };
    }

    static void PressOk(CutRangeDialog d) { d.AcceptButton.PerformClick(); }

    static void PressCancel(CutRangeDialog d) { d.CancelButton.PerformClick(); }

    [Fact]
    public void EnteredRange_IsReadBackInMilliseconds()
    {
        CutRangeDialog dialog = new CutRangeDialog(10000);
        Assert.Equal(DialogResult.OK, Run(dialog, new List<bool>(), Type("Intro", "2.5", "7"), PressOk));
        Assert.Equal("Intro", dialog.RangeName());
        // "2.5" and "7" seconds give 2500 and 7000 ms, so the length is 7000 - 2500 = 4500.
        Assert.Equal(new[] { 2500d, 7000d, 4500d }, new[] { dialog.StartMilliseconds(), dialog.EndMilliseconds(), dialog.LengthMilliseconds() });
    }

    /// <summary>
    /// The end comes first in the data: 40 s clamps to the 10000 ms limit, and -3 s clamps to 0.
    /// </summary>
    [Theory]
    [InlineData("40", "2", 2000, 10000)]
    [InlineData("7", "-3", 0, 7000)]
    public void OutOfRangeTimes_AreClampedAndTheLengthFollows(string end, string start, double startMs, double endMs)
    {
        CutRangeDialog dialog = new CutRangeDialog(10000, "Outro", 0, 0);
        Assert.Equal(DialogResult.OK, Run(dialog, new List<bool>(), Type("Outro", start, end), PressOk));
        Assert.Equal(new[] { startMs, endMs, endMs - startMs }, new[] { dialog.StartMilliseconds(), dialog.EndMilliseconds(), dialog.LengthMilliseconds() });
    }

    [Theory]
    [InlineData("", "1", "2")]
    [InlineData("Late", "x", "2")]
    [InlineData("Late", "20", "30")]
    [InlineData("Late", "-5", "-3")]
    public void RefusedInput_KeepsTheDialogOpen(string name, string start, string end)
    {
        List<bool> open = new List<bool>();
        CutRangeDialog dialog = new CutRangeDialog(10000);
        Assert.Equal(DialogResult.Cancel, Run(dialog, open, Type(name, start, end), PressOk, PressCancel));
        // All three entries are true, so OK left the dialog open and only Cancel ended it.
        Assert.Equal(new[] { true, true, true }, open);
    }
}
