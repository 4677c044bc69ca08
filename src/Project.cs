namespace Nester
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Engine.Settings;
    using FileSystem;
    using MutateProjectFile;
    using MutationEngine;
    using Rewriter;
    using TestingInterface;
    using UIControllers;
    using Utils;

    /// <summary>Names a source file that has been rewritten into the copy.</summary>
    public class FileProcessedEventArgs : EventArgs
    {
        public FileProcessedEventArgs(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>The absolute path of the source file.</summary>
        public string FileName { get; private set; }
    }

    /// <summary>
    /// A project under mutation testing: the chosen files of a source tree, its test assembly and
    /// the mutations. Its copy and its tester are not saved with it: Init makes them again.
    /// </summary>
    [Serializable]
    public class Project : IDisposable
    {
        private static readonly Regex LeavingPath = new Regex(@"(?<![\w.])\.\.[\\/][^\s""'<>|;,*?]*");

        private readonly string sourceProjectRoot;
        private readonly List<string> includeList;
        private readonly string unitTestAssembly;
        private readonly string excludedNames;
        private readonly MutationScript mutationScript;
        private List<MutationTestRecord> mutations = new List<MutationTestRecord>();

        [NonSerialized]
        private ProjectDirectory destination;

        [NonSerialized]
        private Tester tester;

        public Project(string projectRoot, List<string> includedFiles, string unitTestAssembly,
                       string excludedNames, MutationScript mutationScript)
        {
            sourceProjectRoot = Path.GetFullPath(projectRoot).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // Only files that exist are kept.
            includeList = includedFiles.Where(File.Exists).Select(Path.GetFullPath).ToList();
            this.unitTestAssembly = unitTestAssembly;
            this.excludedNames = excludedNames;
            this.mutationScript = mutationScript;
        }

        public string SourceProjectRoot
        {
            get { return sourceProjectRoot; }
        }

        public string DestinationProjectRoot
        {
            get { return destination.FullPath; }
        }

        public List<string> IncludeList
        {
            get { return includeList; }
        }

        public List<MutationTestRecord> Mutations
        {
            get { return mutations; }
        }

        public Tester Tester
        {
            get { return tester; }
        }

        public List<string> TestCases
        {
            get { return tester.TestCases; }
        }

        public int CountFiles()
        {
            return includeList.Count;
        }

        public bool IsBuildable()
        {
            return File.Exists(Path.Combine(sourceProjectRoot, "compile.bat"));
        }

        public bool HasTestSuite()
        {
            return !string.IsNullOrEmpty(unitTestAssembly);
        }

        /// <summary>
        /// Makes what is not saved with the project: a new place for the copy, and the tester of
        /// the test assembly as it will be built there.
        /// </summary>
        public void Init(IMutationProgressFeedback progress)
        {
            Dispose();
            destination = new ProjectDirectory(Path.Combine(Path.GetTempPath(), "Nester", Guid.NewGuid().ToString("N")));
            string testAssembly = HasTestSuite()
                ? Path.Combine(destination.FullPath, unitTestAssembly.Substring(sourceProjectRoot.Length + 1))
                : null;
            tester = new Tester(testAssembly) { ProgressFeedback = progress, ShowFeedback = true };
        }

        /// <summary>
        /// Copies the source tree to the destination, leaving out what matches the ignore patterns,
        /// and writes each chosen file there with its mutants.
        /// </summary>
        public void Mutate(EventHandler<FileProcessedEventArgs> handler)
        {
            mutations = new List<MutationTestRecord>();
            Copy(new ProjectDirectory(sourceProjectRoot), destination, new NamePatterns(excludedNames), handler);
        }

        private void Copy(ProjectDirectory source, IDirectory target, NamePatterns ignored,
                          EventHandler<FileProcessedEventArgs> handler)
        {
            foreach (string name in source.Files.Where(name => !ignored.Matches(name)))
            {
                string path = Path.Combine(source.FullPath, name);
                string extension = Path.GetExtension(name).ToLowerInvariant();
                if (includeList.Contains(path))
                {
                    target.AddFile(name, RewritingEngine.Rewrite(source.GetFileAsString(name), path,
                                                                 includeList.IndexOf(path), mutationScript, mutations));
                    handler(this, new FileProcessedEventArgs(path));
                }
                else if (extension == ".bat" || extension == ".csproj")
                {
                    // Relative paths that leave the root become absolute, so the copy still finds them.
                    target.AddFile(name, LeavingPath.Replace(source.GetFileAsString(name),
                        match => FileLocator.Locate(match.Value, source.FullPath, sourceProjectRoot)));
                }
                else
                {
                    source.CopyTo(target, name);
                }
            }
            foreach (string name in source.Directories.Where(name => !ignored.Matches(name)))
            {
                Copy((ProjectDirectory)source.GetSubdirectory(name), target.AddSubdirectory(name), ignored, handler);
            }
        }

        public bool Compile()
        {
            return destination.CompileProject();
        }

        /// <summary>
        /// Runs the tests with no mutant on; true when they all pass. A mutant whose spot did not
        /// run is NeverHit; the others stand as Survived until a test kills them.
        /// </summary>
        public bool NullTestRun()
        {
            NesterServer server = NesterServer.Server;
            server.Activate(-1, -1);
            server.ClearHits();
            tester.BreakAfterFailed = BreakAfterFailed.Disabled;
            tester.SetTotalTestRuns(1);
            Stopwatch watch = Stopwatch.StartNew();
            List<string> failures = tester.RunTests("Tests with no mutant");
            tester.Timeout = TimeSpan.FromSeconds(10) + TimeSpan.FromTicks(watch.Elapsed.Ticks * 5);
            foreach (string failure in failures)
            {
                if (tester.ProgressFeedback != null)
                    tester.ProgressFeedback.WriteLineFromAnyThread(failure);
            }
            foreach (MutationTestRecord record in mutations)
            {
                MutationTestResult result = server.WasHit(record.SpotId) ? MutationTestResult.Survived : MutationTestResult.NeverHit;
                foreach (SingleMutant mutant in record.Mutants)
                    mutant.Result = result;
            }
            return failures.Count == 0;
        }

        /// <summary>
        /// Runs the tests once for each mutant of each spot that the tests reach, in every file or
        /// in the file of MutationAnalysisSettings.Current; returns those files' records.
        /// </summary>
        public List<MutationTestRecord> RunMutationTests()
        {
            MutationAnalysisSettings settings = MutationAnalysisSettings.Current;
            string file = settings.AnalyzeAll ? null : Path.GetFullPath(settings.FileName);
            List<MutationTestRecord> records = mutations
                .Where(record => file == null || record.FilePath == file)
                .ToList();
            List<MutationTestRecord> reached = records
                .Where(record => record.Mutants.Any(mutant => mutant.Result != MutationTestResult.NeverHit))
                .ToList();

            NesterServer server = NesterServer.Server;
            tester.BreakAfterFailed = BreakAfterFailed.Enabled;
            tester.SetTotalTestRuns(reached.Sum(record => record.Mutants.Count));
            try
            {
                foreach (MutationTestRecord record in reached)
                {
                    for (int i = 0; i < record.Mutants.Count; i++)
                    {
                        server.Activate(record.SpotId, i);
                        string runName = string.Format("{0}, {1} at {2}", record.Mutation.Transform,
                                                       Path.GetFileName(record.FilePath), record.Location.Pos);
                        record.Mutants[i].Result = tester.RunTests(runName).Count > 0
                            ? MutationTestResult.Killed
                            : MutationTestResult.Survived;
                    }
                }
            }
            finally
            {
                server.Activate(-1, -1);
            }
            return records;
        }

        /// <summary>Removes the copy.</summary>
        public void Dispose()
        {
            if (destination != null)
            {
                destination.Dispose();
                destination = null;
            }
        }
    }
}
