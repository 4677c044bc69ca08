namespace Nester.UIControllers
{
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Builds the result tree of the files under a root folder.
    /// </summary>
    public class ResultTreeBuilder
    {
        private readonly string root;
        private readonly FileRecord rootRecord;

        public ResultTreeBuilder(string root)
        {
            this.root = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            rootRecord = new FileRecord(Path.GetFileName(this.root), null);
        }

        /// <summary>
        /// The record of a file under the root, made with its folders on first use.
        /// </summary>
        public FileRecord GetFileByName(string path)
        {
            string fullPath = Path.GetFullPath(path);
            string[] parts = fullPath.Substring(root.Length).Split(
                new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar },
                System.StringSplitOptions.RemoveEmptyEntries);
            FileRecord folder = rootRecord;
            for (int i = 0; i < parts.Length - 1; i++)
                folder = folder.GetChild(parts[i], null);
            return folder.GetChild(parts[parts.Length - 1], fullPath);
        }

        public void AppendCodeSpot(MutationTestRecord record)
        {
            GetFileByName(record.FilePath).AddCodeSpot(record);
        }

        public TreeNode MakeTree()
        {
            return rootRecord.MakeTree();
        }
    }
}
