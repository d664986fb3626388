using System.Drawing;

namespace MoldBase
{
    /// <summary>
    /// The images of the base mold's screens, blank placeholders.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap DeleteItem
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap Logo
        {
            get { return new Bitmap(48, 48); }
        }
    }
}
