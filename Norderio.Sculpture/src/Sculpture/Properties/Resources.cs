using System.Drawing;

namespace Sculpture.Properties
{
    /// <summary>
    /// The images of the designer's validation wizard, blank placeholders.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Logo
        {
            get { return new Bitmap(117, 37); }
        }

        internal static Bitmap Validation
        {
            get { return new Bitmap(46, 60); }
        }
    }
}
