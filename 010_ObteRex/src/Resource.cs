using System.Drawing;

namespace ObteRex
{
    /// <summary>
    /// The panel's bitmaps. The images themselves are not in the project: each one is a blank
    /// placeholder of its own.
    /// </summary>
    internal class Resource
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap Audios___Active { get { return Blank(); } }
        internal static Bitmap Audios___Inactive { get { return Blank(); } }
        internal static Bitmap BrowseGM { get { return Blank(); } }
        internal static Bitmap Gradient { get { return Blank(); } }
        internal static Bitmap Photos___Active { get { return Blank(); } }
        internal static Bitmap Photos___Inactive { get { return Blank(); } }
        internal static Bitmap TSAbout_Small { get { return Blank(); } }
        internal static Bitmap toLeft { get { return Blank(); } }
        internal static Bitmap toRight { get { return Blank(); } }
        internal static Bitmap Videos___Active { get { return Blank(); } }
        internal static Bitmap videos___Inactive { get { return Blank(); } }
    }
}
