using System.Drawing;
using System.Windows.Forms;

namespace Rallelix.Framework.MSOffice
{
    /// <summary>
    /// Borderless progress window shown while rows are written: the message, a bar to the row
    /// count and "n / count".
    /// </summary>
    public class ProcessForm : Form
    {
        private ProgressBar bar = new ProgressBar();
        private Label lb = new Label();
        private int count;

        public ProcessForm(string message, int count)
        {
            this.count = count;
            Size = new Size(200, 60);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            bar.Dock = DockStyle.Top;
            bar.Maximum = count;
            lb.Dock = DockStyle.Bottom;
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.Text = message;
            Controls.Add(bar);
            Controls.Add(lb);
        }

        /// <summary>
        /// One more row done.
        /// </summary>
        public void Next()
        {
            if (bar.Value < bar.Maximum) bar.Value += 1;
            lb.Text = bar.Value + " / " + count;
            Application.DoEvents();
        }
    }
}
