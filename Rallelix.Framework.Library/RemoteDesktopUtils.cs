/*
 * Opens a non-modal 810 by 700 window whose browser control fills it and loads a fixed guide page,
 * and returns as soon as it is shown.
 */
using System.Windows.Forms;

namespace Rallelix.Framework.Library
{
    public class RemoteDesktopUtils
    {
        public static void ShowRemoteDesktopGuide()
        {
            Form form = new Form();
            form.Width = 810;
            form.Height = 700;

            WebBrowser wb = new WebBrowser();
            wb.Parent = form;
            wb.Dock = DockStyle.Fill;
            wb.Navigate("https://vendor.example/homepage/customer/rd.php");

            form.Show();
        }
    }
}
