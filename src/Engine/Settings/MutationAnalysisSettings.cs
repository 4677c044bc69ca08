namespace Nester.Engine.Settings
{
    /// <summary>
    /// What the next analysis covers: every file, or the one file named.
    /// </summary>
    public class MutationAnalysisSettings
    {
        private static MutationAnalysisSettings current = new MutationAnalysisSettings();

        public MutationAnalysisSettings()
        {
        }

        public MutationAnalysisSettings(string fileName)
        {
            FileName = fileName;
        }

        public static MutationAnalysisSettings Current
        {
            get { return current; }
            set { current = value; }
        }

        public string FileName { get; private set; }

        public bool AnalyzeAll
        {
            get { return FileName == null; }
        }
    }
}
