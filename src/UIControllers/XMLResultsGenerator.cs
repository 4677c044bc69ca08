/*
 * Collects file records from tree nodes and writes them as one XML document: the test case names,
 * then, for each file, its totals and each mutation spot with the original text and every mutant's
 * rewritten text and result. GenerateResults must be called on the nodes before Save, since Save
 * writes only the collected files.
 */
namespace Nester.UIControllers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    /// <summary>
    /// Writes the tests and every mutant's result of the files of the result tree.
    /// </summary>
    public class XMLResultsGenerator
    {
        private readonly IEnumerable<string> testCases;
        private readonly List<FileRecord> files = new List<FileRecord>();

        public XMLResultsGenerator(IEnumerable<string> testCases)
        {
            this.testCases = testCases;
        }

        public string GetFilters()
        {
            return "Xml(*.xml)|*.xml";
        }

        /// <summary>Takes the results of a node's file; folders are passed over.</summary>
        public void GenerateResults(TreeNode node)
        {
            var file = node.Tag as FileRecord;
            // Folder records have a null FilePath and are skipped; the Contains check keeps a file
            // visited twice, for example through a compile-error child node whose Tag is the same
            // record, from being written twice.
            if (file != null && file.FilePath != null && !files.Contains(file))
                files.Add(file);
        }

        /// <param name="format">Index of the format among GetFilters(); XML is the only one.</param>
        public void Save(string fileName, int format)
        {
            var root = new XElement("NesterResults",
                new XElement("TestCases", testCases.Select(test => new XElement("TestCase", new XAttribute("Name", test)))));
            foreach (FileRecord file in files)
            {
                // Spot offsets index this text, read from disk when saving.
                string code = file.GetCode();
                ResultTripple totals = file.TotalResults;
                root.Add(new XElement("File",
                    new XAttribute("Path", file.FilePath),
                    new XAttribute("Killed", totals.Killed),
                    new XAttribute("Survived", totals.Survived),
                    new XAttribute("NeverHit", totals.NeverHit),
                    file.Spots.OfType<MutationTestRecord>().Select(spot =>
                    {
                        // A spot at Pos 10 with Length 3 takes characters 10 to 12 as the
                        // original, which each mutant rewrites by its own offset.
                        string original = code.Substring(spot.Location.Pos, spot.Location.Length);
                        return new XElement("Spot",
                            new XAttribute("Transform", spot.Mutation.Transform),
                            new XAttribute("Pos", spot.Location.Pos),
                            new XAttribute("Length", spot.Location.Length),
                            new XAttribute("Original", original),
                            spot.Mutants.Select(mutant => new XElement("Mutant",
                                new XAttribute("Value", mutant.MutatedValue(original)),
                                new XAttribute("Result", mutant.Result))));
                    })));
            }
            new XDocument(root).Save(fileName);
        }
    }
}
