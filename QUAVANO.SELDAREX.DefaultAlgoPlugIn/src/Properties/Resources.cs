using System.Drawing;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn.Properties
{
    /// <summary>
    /// The images the screen uses. The art is not in the repository: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap algo_stop { get { return new Bitmap(16, 16); } }

        internal static Bitmap algo_start { get { return new Bitmap(16, 16); } }

        internal static Bitmap INDEX { get { return new Bitmap(16, 16); } }
    }
}
