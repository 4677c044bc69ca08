namespace Nester.UI.IconHelper
{
    using System.Drawing;
    using System.IO;
    using Properties;

    /// <summary>
    /// Gives the icons of files and folders. There is no Windows shell to ask, so files get
    /// System.Drawing's stock icons and folders the program's own art.
    /// </summary>
    public static class IconReader
    {
        public enum IconSize
        {
            Large,
            Small
        }

        public static Image GetFileIcon(string name, IconSize size)
        {
            string extension = Path.GetExtension(name).ToLowerInvariant();
            Icon icon = extension == ".exe" || extension == ".dll" ? SystemIcons.Application : SystemIcons.WinLogo;
            int pixels = size == IconSize.Small ? 16 : 32;
            return new Bitmap(icon.ToBitmap(), pixels, pixels);
        }

        public static Image GetFolderIcon(bool open)
        {
            return open ? Resources.OpenFolder : Resources.ClosedFolder;
        }
    }
}
