namespace Nester.UIControllers
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A file, or a folder (FilePath null), of the result tree, with the spots found in it.
    /// </summary>
    public class FileRecord : ITreeElement
    {
        private readonly string name;
        private readonly List<FileRecord> children = new List<FileRecord>();
        private readonly List<CodeSpot> spots = new List<CodeSpot>();

        public FileRecord(string name, string filePath)
        {
            this.name = name;
            FilePath = filePath;
        }

        public string FilePath { get; private set; }

        public List<CodeSpot> Spots
        {
            get { return spots; }
        }

        public string NameWithResults
        {
            get
            {
                ResultTripple results = TotalResults;
                if (results.Total == 0)
                    return name;
                return string.Format("{0} ({1} killed, {2} survived, {3} not hit)",
                                     name, results.Killed, results.Survived, results.NeverHit);
            }
        }

        public ResultTripple TotalResults
        {
            get
            {
                var results = new ResultTripple();
                foreach (MutationTestRecord record in spots.OfType<MutationTestRecord>())
                    results.Add(record.Results);
                foreach (FileRecord child in children)
                    results.Add(child.TotalResults);
                return results;
            }
        }

        /// <summary>
        /// The child of this folder with that name, made on first use.
        /// </summary>
        internal FileRecord GetChild(string childName, string childPath)
        {
            FileRecord child = children.Find(c => c.name == childName);
            if (child == null)
            {
                child = new FileRecord(childName, childPath);
                children.Add(child);
            }
            return child;
        }

        public void AddCodeSpot(CodeSpot spot)
        {
            spots.Add(spot);
        }

        /// <summary>The file's text, which the spots' offsets index.</summary>
        public string GetCode()
        {
            return File.ReadAllText(FilePath);
        }

        /// <summary>The spots whose location holds the offset.</summary>
        public IEnumerable<CodeSpot> GetPositionTips(int offset)
        {
            return spots.Where(spot => spot.Location.Contains(offset));
        }

        /// <summary>
        /// The node of this element, its subfolders first; a file's compiler errors are its children.
        /// </summary>
        public TreeNode MakeTree()
        {
            var node = new TreeNode(NameWithResults) { Tag = this };
            foreach (FileRecord child in children.OrderBy(c => c.FilePath != null).ThenBy(c => c.name))
                node.Nodes.Add(child.MakeTree());
            foreach (CompileErrorSpot error in spots.OfType<CompileErrorSpot>())
                node.Nodes.Add(new TreeNode(error.ToString()) { Tag = this });
            return node;
        }
    }
}
