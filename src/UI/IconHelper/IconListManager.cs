namespace Nester.UI.IconHelper
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Fills an image list with the folder icons and one icon for each kind of file, and gives
    /// their indexes.
    /// </summary>
    public class IconListManager
    {
        private readonly ImageList imageList;
        private readonly IconReader.IconSize iconSize;
        private readonly Dictionary<string, int> fileIcons = new Dictionary<string, int>();

        public IconListManager(ImageList imageList, IconReader.IconSize iconSize)
        {
            this.imageList = imageList;
            this.iconSize = iconSize;
            imageList.Images.Add(IconReader.GetFolderIcon(false));
            ClosedFolderIcon = imageList.Images.Count - 1;
            imageList.Images.Add(IconReader.GetFolderIcon(true));
            OpenFolderIcon = imageList.Images.Count - 1;
        }

        public int ClosedFolderIcon { get; private set; }

        public int OpenFolderIcon { get; private set; }

        /// <summary>
        /// Index of the icon for the file's kind; takes a path or a bare file name.
        /// </summary>
        public int AddFileIcon(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            int index;
            if (!fileIcons.TryGetValue(extension, out index))
            {
                imageList.Images.Add(IconReader.GetFileIcon(fileName, iconSize));
                index = imageList.Images.Count - 1;
                fileIcons.Add(extension, index);
            }
            return index;
        }
    }
}
