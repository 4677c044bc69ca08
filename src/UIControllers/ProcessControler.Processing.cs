/*
 * Runs mutation analysis on the open project. RunAnalysisProcess picks whole-project or
 * single-file analysis from the current settings. StartWorkThread then runs CodeProcessingRoutine
 * on a worker thread behind a modal progress dialog and returns only after the dialog closes. The
 * worker and the dialog's FormClosing handler share threadExecutionResult, which ends as OK,
 * Canceled or Failed.
 */
namespace Nester.UIControllers
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Threading;
    using System.IO;
    using Nester.FileSystem;
    using Engine.Settings;
    using Rewriter;
    using UI;
    using UI.IconHelper;
    using UI.Properties;

    internal partial class ProcessControler
    {
        internal ProcessResult RunAnalysisProcess()
        {
            if (nesterProject == null)
            {
                MessageBox.Show("Please open a project first.", "Operation cannot be completed");
                return ProcessResult.Failed;
            }

            MutationAnalysisSettings settings = MutationAnalysisSettings.Current;
            pType = settings.AnalyzeAll ? ProcessingType.Analysis : ProcessingType.SingleAnalysis;
            // A single-file run needs that file to exist; otherwise nothing is started.
            if (!settings.AnalyzeAll && !File.Exists(settings.FileName))
            {
                return ProcessResult.Failed;
            }

            StartWorkThread();
	        // Read after StartWorkThread returns, which is after the dialog has closed and the
	        // worker has been stopped.
	        return threadExecutionResult;
        }

        private void StartWorkThread()
        {
			// Starts as Failed, so a worker that returns early on a check leaves Failed.
			threadExecutionResult = ProcessResult.Failed;
            mutationProgress = new MutationProgressDialog("");
			mutationProgress.FormClosing += FormClosing;
			
			nesterProject.Tester.ProgressFeedback = mutationProgress;
            nesterProject.Tester.ShowFeedback = true;

            mutatorWorkThread = new Thread(CodeProcessingRoutine);
            mutatorWorkThread.Start();
            mutationProgress.ShowDialog();
            mutationProgress.Dispose();
        }

        private void FormClosing(object sender, FormClosingEventArgs args)
        {
            // ThreadState is a flags value. If neither Unstarted nor Stopped is set, as with
            // WaitSleepJoin, the worker is still busy and the close counts as a cancel. A worker
            // that already finished keeps the result it set.
            if ((mutatorWorkThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
            {
                threadExecutionResult = ProcessResult.Canceled;
            }

            mutatorWorkThread.Abort();
            // Waits up to 2000 ms, so the dialog closes even if the worker does not stop in time.
            mutatorWorkThread.Join(2000);
        }
	    
        private void CodeProcessingRoutine()
        {
			if (!nesterProject.HasTestSuite())
			{
				mutationProgress.WriteLineFromAnyThread("No tests assemblies are specified.");
				mutationProgress.WriteLineFromAnyThread("You must specifiy test assemblies in the prior dialog in order to run any analysis.");
                return;
			}
			if (!nesterProject.IsBuildable())
			{
				mutationProgress.WriteLineFromAnyThread("File compile.bat is not found");
				mutationProgress.WriteLineFromAnyThread("Nester invokes file compile.bat in the project root to compile the project.");
				mutationProgress.WriteLineFromAnyThread("See documentation for details.");
                return;
			}

            PrepareTree();
            RunMutationTest();
            mutationProgress.WriteLineFromAnyThread("Done");
            // Set last, so only a run that passed both checks and finished the tests reports OK.
            threadExecutionResult = ProcessResult.OK;
        }

	    private void PrepareTree()
	    {
	        // Rewriting builds a fresh tree of file spots. The analysis kinds reuse the tree from
	        // instrumentation and only clear the spots they will refill: all included files, or
	        // just the chosen one.
	        if (pType == ProcessingType.Rewriting)
	        {
	            resultTree = new ResultTreeBuilder(nesterProject.SourceProjectRoot);
	            foreach (string includedFile in nesterProject.IncludeList)
	            {
	                resultTree.GetFileByName(includedFile).AddCodeSpot(new FilePathCodeSpot(includedFile));
	            }
	        }
	        else if (pType == ProcessingType.Analysis)
	        {
                foreach (string includedFile in nesterProject.IncludeList)
	            {
	                resultTree.GetFileByName(includedFile).Spots.Clear();
	            }
	        }
	        else if (pType == ProcessingType.SingleAnalysis)
	        {
	            resultTree.GetFileByName(MutationAnalysisSettings.Current.FileName).Spots.Clear();
	        }
	    }

		private void RunMutationTest()
		{
            List<MutationTestRecord> newMutations = null;
            // Analysis runs the tests and appends the fresh records; Rewriting reuses the records
            // already on the project.
            if (pType == ProcessingType.Analysis || pType == ProcessingType.SingleAnalysis)
            {
                mutationProgress.WriteLineFromAnyThread("Begin Mutation Testing");
                newMutations = nesterProject.RunMutationTests();
			}
            else if (pType == ProcessingType.Rewriting)
			{
                newMutations = nesterProject.Mutations;
			}

			if (newMutations != null)
			{
                foreach (MutationTestRecord mutationRecord in newMutations)
                {
                    resultTree.AppendCodeSpot(mutationRecord);
                }
			}
		}
	}
}
