using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SYLEVO_Workbench.Tests
{
    /// <summary>
    /// Answers the modal windows (message boxes and dialogs) that the code under test opens, so a
    /// handler that shows one does not block the test. While it lives, a WinForms timer looks in
    /// Application.OpenForms for a visible modal form and answers it; the answers are used in
    /// order and the last one repeats. Create it on the thread that runs the form (the test's),
    /// before the call that opens the window, and dispose it afterwards.
    /// </summary>
    /// <example>
    /// using (Modal modal = Modal.Click("Yes")) { form.SomeHandler(...); }
    /// Assert.Contains("Overwrite", modal.Texts[0]);
    /// </example>
    internal sealed class Modal : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly List<Action<Form>> answers;
        private readonly HashSet<Form> answered = new HashSet<Form>();

        /// <summary>Caption and message of each window answered, in order ("caption: message").</summary>
        public readonly List<string> Texts = new List<string>();

        private Modal(List<Action<Form>> answers)
        {
            this.answers = answers;
            timer.Interval = 100;
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>Clicks, on each window in turn, the button with that text ("OK", "Yes", "&amp;No" or "No").</summary>
        public static Modal Click(params string[] buttonTexts)
        {
            List<Action<Form>> list = new List<Action<Form>>();
            foreach (string text in buttonTexts)
            {
                string t = text;
                list.Add(f => ClickButton(f, t));
            }
            return new Modal(list);
        }

        /// <summary>
        /// Calls each answer with the window in turn (e.g. fill in a dialog's boxes and set its
        /// DialogResult, or call ClickButton). A window whose DialogResult the answer leaves None
        /// is closed with Cancel. A window opened by an answer (a box from the dialog's OK) gets
        /// the next answer.
        /// </summary>
        public static Modal Answer(params Action<Form>[] answers)
        {
            return new Modal(new List<Action<Form>>(answers));
        }

        /// <summary>Clicks the button whose text, without '&amp;', is text; fails if there is none.</summary>
        public static void ClickButton(Form form, string text)
        {
            Button button = Find<Button>(form, b => b.Text.Replace("&", "") == text.Replace("&", ""));
            if (button == null)
                throw new InvalidOperationException("No button \"" + text + "\" in \"" + Describe(form) + "\"");
            button.PerformClick();
        }

        /// <summary>The first control of type T on the form (any depth) that matches.</summary>
        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T t = c as T;
                if (t != null && match(t)) return t;
                T inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>"caption: message" of a message box (Mono keeps the message in a field), else the caption and its labels.</summary>
        public static string Describe(Form form)
        {
            string text = form.Text + ":";
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field != null)
                return text + " " + field.GetValue(form);
            foreach (Control c in form.Controls)
                if (c is Label) text += " " + c.Text;
            return text;
        }

        private void Tick(object sender, EventArgs e)
        {
            // A closed form shown again (the same dialog object) is a new window to answer.
            answered.RemoveWhere(f => !f.Visible);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Modal || !form.Visible || answered.Contains(form)) continue;
                answered.Add(form);
                Texts.Add(Describe(form));
                Action<Form> answer = answers[Math.Min(Texts.Count - 1, answers.Count - 1)];
                // Answered from the form's message loop, not inside Tick: Mono does not fire a
                // timer again while its Tick runs, so a box the answer opens would block.
                form.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        answer(form);
                    }
                    finally
                    {
                        if (form.DialogResult == DialogResult.None) form.DialogResult = DialogResult.Cancel;
                    }
                });
                return;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
