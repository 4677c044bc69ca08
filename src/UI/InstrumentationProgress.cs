namespace Nester.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// Shows the instrumentation: the files as they are rewritten, the compilation's output and
    /// result, then the plain test run. Closing it runs the handler given to the constructor.
    /// </summary>
    internal class InstrumentationProgress : MutationProgressDialog
    {
        internal InstrumentationProgress(FormClosingEventHandler closing)
            : base("Instrumenting the project")
        {
            Text = "Instrumentation";
            FormClosing += closing;
        }

        internal void SetTotalNumberOfSourceFiles(int files)
        {
            SetTotalTestRuns(files);
        }

        internal void StartProcessingSourceFile(string fileName)
        {
            Post(() =>
            {
                lblText.Text = "Instrumenting " + fileName;
                Step(pbTotal);
            });
        }

        internal void SetResultsOfCompilation(bool succeeded)
        {
            WriteLineFromAnyThread(succeeded
                ? "Compilation succeeded."
                : "Compilation failed: the project view shows the errors.");
        }

        internal void SetResultsOfInstrumentation(bool succeeded)
        {
            WriteLineFromAnyThread(succeeded
                ? "Instrumentation done: every test passes on the instrumented copy."
                : "Instrumentation failed: the tests do not all pass on the instrumented copy, so no analysis can run.");
        }
    }
}
