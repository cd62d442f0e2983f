/*
 * Supplies the browser's menu images as static properties, and each getter builds a new 16x16
 * Bitmap on every access instead of caching one.
 */
using System.Drawing;

namespace Rallelix.Framework.Browser.Properties
{
    /// <summary>
    /// The menu's icons: blank 16x16 placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Because nothing is cached, every read allocates a new bitmap, and two reads never return
        /// the same object.
        /// </summary>
        internal static Bitmap ICON_TREE { get { return new Bitmap(16, 16); } }
        internal static Bitmap ICON_FOLDER_CLOSE { get { return new Bitmap(16, 16); } }
        internal static Bitmap ICON_FOLDER_OPEN { get { return new Bitmap(16, 16); } }
        internal static Bitmap ICON_FORM { get { return new Bitmap(16, 16); } }
        internal static Bitmap ICON_HEAD { get { return new Bitmap(16, 16); } }
        internal static Bitmap BTN_REFRESH { get { return new Bitmap(16, 16); } }
    }
}
