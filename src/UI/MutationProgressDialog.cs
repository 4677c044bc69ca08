namespace Nester.UI
{
    using System;
    using System.Windows.Forms;
    using TestingInterface;

    /// <summary>
    /// Shows the progress of the test runs and the lines written by the worker thread.
    /// Every member may be called from any thread.
    /// </summary>
    internal partial class MutationProgressDialog : Form, IMutationProgressFeedback
    {
        internal MutationProgressDialog(string text)
        {
            InitializeComponent();
            lblText.Text = text;
            // The handle must exist before a worker thread posts to the dialog.
            CreateHandle();
        }

        /// <summary>Runs the action on the dialog's thread, unless the dialog is gone.</summary>
        protected void Post(Action action)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        protected static void Step(ProgressBar bar)
        {
            bar.Value = Math.Min(bar.Value + 1, bar.Maximum);
        }

        public void NewTestRun(string testName)
        {
            Post(() =>
            {
                lblRun.Text = testName;
                Step(pbTotal);
                pbRun.Value = 0;
            });
        }

        public void SetTotalTestRuns(int runs)
        {
            Post(() =>
            {
                pbTotal.Maximum = runs;
                pbTotal.Value = 0;
            });
        }

        public void NewTotalTestRun(int testCases)
        {
            Post(() =>
            {
                pbTotal.Value = 0;
                pbRun.Maximum = testCases;
                pbRun.Value = 0;
            });
        }

        public void SetTotalTestThumb(int thumb)
        {
            Post(() => pbTotal.Value = Math.Min(thumb, pbTotal.Maximum));
        }

        public void WriteLineFromAnyThread(string textToWrite)
        {
            Post(() => txtLog.AppendText(textToWrite + Environment.NewLine));
        }

        public void NewTest()
        {
            Post(() => Step(pbRun));
        }

        public void SetThisRunLength(int runs)
        {
            Post(() =>
            {
                pbRun.Maximum = runs;
                pbRun.Value = 0;
            });
        }
    }
}
