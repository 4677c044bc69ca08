/*
 * Tests ResultTreeBuilder, which gathers MutationTestRecords into per-file records and a TreeNode
 * tree with counts, the XML saving of results through XMLResultsGenerator, and saving and
 * reopening a Project with BinaryFormatter. The last test also checks that ProcessControler
 * refuses a file holding another type before any of its objects is built. Record makes a record
 * whose mutants carry just the given results, so the tree's counts can be set directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Nester.UIControllers;
using Xunit;

namespace Nester.Tests
{
    public class ResultTreeTests
    {
        /// <summary>
        /// Each result given becomes one mutant of the record, so Record(file, 100, 20, Killed,
        /// Survived) adds one killed and one survived mutant at 100..119.
        /// </summary>
        private static MutationTestRecord Record(string file, int pos, int length, params MutationTestResult[] results)
        {
            var mutants = results.Select(result => new SingleMutant(0, 1, "x") { Result = result }).ToList();
            return new MutationTestRecord(file, pos, new Mutation("Relational operator", new CodeLoc(pos, length)), mutants);
        }

        [Fact]
        public void TheTreeCountsResultsPerFileAndFolderAndFindsTheSpotsAtAnOffset()
        {
            string calculator = Path.Combine(SampleProject.Root, "src", "Calculator.cs");
            string account = Path.Combine(SampleProject.Root, "src", "Account.cs");
            var builder = new ResultTreeBuilder(SampleProject.Root);
            builder.AppendCodeSpot(Record(calculator, 100, 20, MutationTestResult.Killed, MutationTestResult.Survived));
            builder.AppendCodeSpot(Record(calculator, 105, 5, MutationTestResult.Killed));
            builder.AppendCodeSpot(Record(account, 10, 5, MutationTestResult.NeverHit));
            FileRecord file = builder.GetFileByName(calculator);

            // A path with .. steps in it must find the same FileRecord, not a new one.
            Assert.Same(file, builder.GetFileByName(Path.Combine(SampleProject.Root, "src", "..", "src", "Calculator.cs")));
            // Offset 106 lies in both 100..119 and 105..109, so both spots are found; 119 is the
            // last character of the first spot (100 + 20 - 1) and 120 is past its end, giving no
            // spot.
            Assert.Equal(new[] { 105, 100 }, file.GetPositionTips(106).Select(s => s.Location.Pos).OrderByDescending(p => p));
            Assert.Equal(new[] { 100 }, file.GetPositionTips(119).Select(s => s.Location.Pos));
            Assert.Empty(file.GetPositionTips(120));

            TreeNode root = builder.MakeTree();
            TreeNode src = root.Nodes[0];
            // A folder node carries a FileRecord with no path.
            Assert.Null(((FileRecord)src.Tag).FilePath);
            // The folder sums its files: Calculator.cs has 2 killed and 1 survived, Account.cs 1
            // not hit, giving 2, 1 and 1.
            Assert.Equal("src (2 killed, 1 survived, 1 not hit)", src.Text);
            Assert.Equal("Calculator.cs (2 killed, 1 survived, 0 not hit)", src.Nodes.Cast<TreeNode>().Single(n => n.Tag == file).Text);
            // The root node's text repeats the same totals, since every file lies under src.
            Assert.Equal("Sample (2 killed, 1 survived, 1 not hit)", root.Text);
        }

        [Fact]
        public void SavedResultsHoldTheTestsAndEveryMutantWithItsText()
        {
            string calculator = Path.Combine(SampleProject.Root, "src", "Calculator.cs");
            string code = File.ReadAllText(calculator);
            int pos = code.IndexOf("a > b");
            var builder = new ResultTreeBuilder(SampleProject.Root);
            // Only the path and the location of a > b are passed, never the code, so the saved
            // Original text must come from the file at that location.
            builder.AppendCodeSpot(new MutationTestRecord(calculator, 0, new Mutation("Relational operator", new CodeLoc(pos, 5)),
                new List<SingleMutant> { new SingleMutant(2, 1, "<") { Result = MutationTestResult.Killed } }));
            var tree = new TreeView();
            tree.Nodes.Add(builder.MakeTree());
            var generator = new XMLResultsGenerator(new[] { "Sample.Tests.CalculatorTests.MaxGivesTheLargerNumber" });
            string saved = Path.GetTempFileName();

            // Results are gathered by walking a TreeView, which is why the built tree is added to
            // one first.
            TreeHelper.TravelAroundTree(tree, generator.GenerateResults);
            generator.Save(saved, 0);

            XElement results = XElement.Load(saved);
            Assert.Equal("Sample.Tests.CalculatorTests.MaxGivesTheLargerNumber", (string)results.Element("TestCases").Element("TestCase").Attribute("Name"));
            XElement file = results.Elements("File").Single();
            Assert.Equal(calculator, (string)file.Attribute("Path"));
            XElement spot = file.Element("Spot");
            Assert.Equal("a > b", (string)spot.Attribute("Original"));
            Assert.Equal("a < b", (string)spot.Element("Mutant").Attribute("Value"));
            Assert.Equal("Killed", (string)spot.Element("Mutant").Attribute("Result"));
        }

        [Fact]
        public void ASavedProjectOpensWithTheSameFilesAndSpots()
        {
            using (Project project = SampleProject.Create(SampleProject.Root))
            {
                Assert.True(SampleProject.Instrument(project));
                var stream = new MemoryStream();
                // The project is saved and reopened in memory, read through ProjectFileBinder as
                // the program does when opening a file.
                new BinaryFormatter().Serialize(stream, project);
                stream.Position = 0;
                using (var opened = (Project)new BinaryFormatter { Binder = new ProcessControler.ProjectFileBinder() }.Deserialize(stream))
                {
                    Assert.Equal(project.IncludeList, opened.IncludeList);
                    // Instrumented again, the opened project must find the same mutations at the
                    // same positions, while getting a destination copy of its own.
                    Assert.True(SampleProject.Instrument(opened));
                    Assert.Equal(project.Mutations.Select(m => m.Location.Pos + ":" + m.Mutation.Transform),
                                 opened.Mutations.Select(m => m.Location.Pos + ":" + m.Mutation.Transform));
                    Assert.NotEqual(project.DestinationProjectRoot, opened.DestinationProjectRoot);
                }
            }

            // A file that holds anything but a project is refused before any of its objects is built.
            string other = Path.GetTempFileName();
            using (FileStream stream = File.Create(other))
                new BinaryFormatter().Serialize(stream, new NotAProject());
            var controler = new ProcessControler { ProjectFilePath = other };
            ProcessResult result = ProcessResult.OK;
            // RunOpenProjectProcess shows a message box, so it runs on its own STA thread while
            // this thread waits for the box and closes it through Invoke.
            var opener = new Thread(() => result = controler.RunOpenProjectProcess());
            opener.SetApartmentState(ApartmentState.STA);
            opener.Start();
            Form message = WindowTests.OpenForm("Operation cannot be completed");
            message.Invoke(new Action(message.Close));
            // A bounded Join keeps the test from waiting forever if the open never returns.
            Assert.True(opener.Join(TimeSpan.FromSeconds(20)));
            Assert.Equal(ProcessResult.Failed, result);
            // Built stays false only if no NotAProject was deserialized, since its
            // OnDeserialization sets it.
            Assert.False(NotAProject.Built);
            Assert.Null(controler.Project);
        }

        /// <summary>
        /// A serializable type that records in a static flag whether deserialization ever built
        /// one.
        /// </summary>
        [Serializable]
        private class NotAProject : IDeserializationCallback
        {
            internal static bool Built;

            public void OnDeserialization(object sender)
            {
                Built = true;
            }
        }
    }
}
