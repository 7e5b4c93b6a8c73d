using System.Drawing;

namespace norletro.Properties
{
    /// <summary>
    /// The program's images, embedded in the assembly (src/Resources).
    /// </summary>
    internal static class Resources
    {
        /// <summary>The logo on the report and the About screen: a blank placeholder image.</summary>
        internal static Bitmap sdgo
        {
            get
            {
                // Copied, because a Bitmap read from a stream needs the stream as long as it lives.
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("norletro.Resources.sdgo.png"))
                using (var image = new Bitmap(stream))
                {
                    return new Bitmap(image);
                }
            }
        }
    }
}
