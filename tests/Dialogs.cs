using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GMB编辑工具.Tests
{
    /// <summary>
    /// Answers the program's modal dialogs as a user would: each file dialog that opens gets the
    /// next queued path typed into its file name box and is confirmed; a message box is closed
    /// with its first button (its queued answer is ignored, "" by convention).
    /// </summary>
    static class Dialogs
    {
        public static void Answer(params string[] answers)
        {
            Queue<string> queue = new Queue<string>(answers);
            Timer timer = new Timer { Interval = 100 };
            Form last = null;
            timer.Tick += delegate
            {
                Form modal = null;
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.Visible) modal = f;
                }
                if (modal == null || modal == last) return;
                last = modal;
                if (queue.Count == 0) { timer.Stop(); return; }
                string answer = queue.Dequeue();
                Button confirm = null;
                foreach (Control c in modal.Controls)
                {
                    if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = answer;
                    if (c is Button && (confirm == null || c.Text == "Open" || c.Text == "Save")) confirm = (Button)c;
                }
                if (queue.Count == 0) timer.Stop();
                confirm.PerformClick();
            };
            timer.Start();
        }
    }
}
