namespace Nester.FileSystem
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using TestingInterface;
    using UIControllers;

    /// <summary>
    /// While it lives, takes the compilation's output: writes it to the progress dialog and keeps
    /// the compiler's errors at their places in the files of the compiled copy.
    /// </summary>
    public class MSBuildInterface : IDisposable
    {
        private static readonly Regex ErrorLine = new Regex(
            @"^\s*(?<file>.+?)\((?<line>\d+),(?<column>\d+)\):\s*error\s+(?<message>\w+:.*?)(\s+\[[^\]]*\])?\s*$");

        private readonly IMutationProgressFeedback progress;
        private readonly string root;
        private bool exitedWell;
        private int errors;

        public MSBuildInterface(IMutationProgressFeedback progress, string destinationRoot)
        {
            this.progress = progress;
            root = destinationRoot;
            ResultTree = new ResultTreeBuilder(destinationRoot);
            ProjectDirectory.OutputReceived += OnOutputReceived;
            ProjectDirectory.CompileFinished += OnCompileFinished;
        }

        /// <summary>The files of the copy with their errors.</summary>
        public ResultTreeBuilder ResultTree { get; private set; }

        public bool CompileSucceeded
        {
            get { return exitedWell && errors == 0; }
        }

        private void OnOutputReceived(string line)
        {
            progress.WriteLineFromAnyThread(line);
            Match match = ErrorLine.Match(line);
            if (match.Success)
            {
                // The compiler's output and error streams arrive on two threads.
                lock (ResultTree)
                    AddError(match);
            }
        }

        private void AddError(Match match)
        {
            errors++;
            string file = match.Groups["file"].Value.Trim();
            if (!Path.IsPathRooted(file))
                file = Path.Combine(root, file);
            if (!File.Exists(file))
                return;

            FileRecord record = ResultTree.GetFileByName(file);
            string code = record.GetCode();
            int lineNumber = int.Parse(match.Groups["line"].Value);
            int column = int.Parse(match.Groups["column"].Value);
            int lineStart = 0;
            for (int i = 1; i < lineNumber && lineStart < code.Length; i++)
            {
                int end = code.IndexOf('\n', lineStart);
                lineStart = end < 0 ? code.Length : end + 1;
            }
            int lineEnd = code.IndexOfAny(new[] { '\r', '\n' }, lineStart);
            if (lineEnd < 0)
                lineEnd = code.Length;
            int pos = Math.Min(lineStart + column - 1, lineEnd);
            record.AddCodeSpot(new CompileErrorSpot(new CodeLoc(pos, Math.Max(1, lineEnd - pos)), lineNumber, column,
                                                    match.Groups["message"].Value));
        }

        private void OnCompileFinished(bool succeeded)
        {
            exitedWell = succeeded;
        }

        public void Dispose()
        {
            ProjectDirectory.OutputReceived -= OnOutputReceived;
            ProjectDirectory.CompileFinished -= OnCompileFinished;
        }
    }
}
