using System.Drawing;

namespace Mouse.Properties
{
    /// <summary>
    /// The images the forms show. The image files are not in the source: each is a blank placeholder of its size.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each read builds a new bitmap, so every property access returns a separate image that
        /// the caller owns and should dispose.
        /// </summary>
        private static Image Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        /// <summary>
        /// Sizes are in pixels. Small icons are 16 by 16; the larger images are 32 or 48 square.
        /// </summary>
        internal static Image _1 { get { return Blank(16, 16); } }
        internal static Image _base { get { return Blank(16, 16); } }
        internal static Image base_big { get { return Blank(32, 32); } }
        internal static Image base_big2 { get { return Blank(32, 32); } }
        internal static Image circle_critical { get { return Blank(16, 16); } }
        internal static Image circle_warning { get { return Blank(16, 16); } }
        internal static Image conflict { get { return Blank(16, 16); } }
        internal static Image connection_prop { get { return Blank(32, 32); } }
        internal static Image help { get { return Blank(16, 16); } }
        internal static Image mouse_big { get { return Blank(48, 48); } }
        internal static Image refresh { get { return Blank(16, 16); } }
        internal static Image st_wiz_header { get { return Blank(48, 48); } }
    }
}
