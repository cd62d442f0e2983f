using System.Drawing;
using System.Windows.Forms;

namespace Rallelix.Framework.Device
{
    public static class Mouse
    {
        /// <summary>
        /// The cursor position in screen coordinates.
        /// </summary>
        public static void GetCursorPosition(ref Point p)
        {
            p = Cursor.Position;
        }
    }
}
