using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rallelix.Framework.Tests
{
    /// <summary>
    /// Test helpers: the windows a job opens over the test are read and closed; paths of the
    /// repository and the server stand-in.
    /// </summary>
    public static class Dialogs
    {
        public const string Domain = "http://localhost";
        public const string VitualPath = "GITWebService";

        public static string RepositoryPath
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Rallelix.slnx"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string ServerPath
        {
            get { return Path.Combine(RepositoryPath, "stubs", "server", "GITWebService"); }
        }

        /// <summary>
        /// Runs the job; each modal window other than DataProcessForm that opens meanwhile is
        /// closed, and its text (a message box's message) returned.
        /// </summary>
        public static List<string> Close(Action job)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || form is Browser.DataProcessForm) continue;
                    seen.Add(Read(form));
                    form.Close();
                }
            };
            timer.Start();
            try { job(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        private static string Read(Control control)
        {
            FieldInfo text = control.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null) return (string)text.GetValue(control);
            return control.Text + string.Join(" ", control.Controls.Cast<Control>().Select(Read));
        }

        /// <summary>
        /// Lets the window system deliver what is pending.
        /// </summary>
        public static void Pump()
        {
            for (int i = 0; i < 20; i++) Application.DoEvents();
        }
    }
}
