using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nester.MutationEngine;
using Nester.TestingInterface;
using Nester.UIControllers;
using Xunit;

// The program runs one analysis at a time: NesterServer and the compiler's output are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nester.Tests
{
    /// <summary>Keeps the lines written to a progress dialog.</summary>
    internal class RecordedFeedback : IMutationProgressFeedback
    {
        internal readonly List<string> Lines = new List<string>();

        public void NewTestRun(string testName) { }
        public void SetTotalTestRuns(int runs) { }
        public void NewTotalTestRun(int testCases) { }
        public void SetTotalTestThumb(int thumb) { }
        public void WriteLineFromAnyThread(string textToWrite) { lock (Lines) Lines.Add(textToWrite); }
        public void NewTest() { }
        public void SetThisRunLength(int runs) { }
    }

    /// <summary>
    /// The sample project under tests/Sample, set up as ConfigurationUI hands it to a new Project.
    /// </summary>
    internal static class SampleProject
    {
        internal static readonly string Root =
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "Sample"));

        /// <summary>A copy of the sample beside the original with one text of one file replaced.</summary>
        internal static string CopyOfSample(string name, string file, string text, string replacement)
        {
            string copy = CopyOfSample(name);
            string path = Path.Combine(copy, file);
            File.WriteAllText(path, File.ReadAllText(path).Replace(text, replacement));
            return copy;
        }

        /// <summary>A copy of the sample beside the original, so that its relative paths still hold.</summary>
        internal static string CopyOfSample(string name)
        {
            string copy = Path.Combine(Path.GetDirectoryName(Root), name);
            if (Directory.Exists(copy))
                Directory.Delete(copy, true);
            foreach (string file in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
            {
                string target = copy + file.Substring(Root.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return copy;
        }

        internal static Project Create(string root)
        {
            NesterServer.SetupNesterServer();
            var files = new List<string>
            {
                Path.Combine(root, "src", "Account.cs"),
                Path.Combine(root, "src", "Calculator.cs")
            };
            return new Project(root, files, Path.Combine(root, "bin", "Sample.Tests.dll"),
                               "*.suo, *.svn, *.cvs, Debug, Release, obj", Rewriter.RewritingEngine.MutationScript);
        }

        /// <summary>Instruments the project as InstrumentationThread does; true when it compiled.</summary>
        internal static bool Instrument(Project project, List<string> processed = null,
                                        IMutationProgressFeedback feedback = null)
        {
            project.Init(feedback);
            project.Mutate((sender, e) => { if (processed != null) processed.Add(e.FileName); });
            return project.Compile();
        }

        internal static IEnumerable<MutationTestRecord> At(Project project, string file, string text)
        {
            string code = File.ReadAllText(Path.Combine(project.SourceProjectRoot, "src", file));
            return project.Mutations.Where(m => m.FilePath.EndsWith(file) &&
                                                code.Substring(m.Location.Pos, m.Location.Length) == text);
        }
    }
}
