/*
 * Reads the folder bitmaps from the assembly's embedded resources through one ResourceManager,
 * made on first access and kept for later reads; IconReader hands these bitmaps to
 * IconListManager.
 */
namespace Nester.UI.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The program's resources (Resources.resx): blank placeholder art for the folder icons.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    // The base name has to match the embedded resource's full name, or each
                    // GetObject lookup fails.
                    resourceManager = new ResourceManager("Nester.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static Bitmap ClosedFolder
        {
            get { return (Bitmap)ResourceManager.GetObject("ClosedFolder"); }
        }

        internal static Bitmap OpenFolder
        {
            get { return (Bitmap)ResourceManager.GetObject("OpenFolder"); }
        }
    }
}
