/*
 * Owns the current Project and its result tree, and drives project creation and instrumentation.
 * CreateNewProject takes settings from ConfigurationUI, closes any open project and builds a new
 * one. DoInstrumentation then runs InstrumentationThread on a worker thread while a modal progress
 * dialog blocks the caller. The worker mutates the included files, compiles the copy, runs the
 * tests once unmutated and fills resultTree with the mutation records.
 */
namespace Nester.UIControllers
{
    using System;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading;
    using System.Windows.Forms;
    using Nester.FileSystem;
    using Engine.Settings;
    using UI;
    using Rewriter;
    using UI.IconHelper;
    using UI.Properties;
    using UIControllers;

    internal partial class ProcessControler: IDisposable 
	{
        private string projectFilePath = string.Empty;
	    private MutationProgressDialog mutationProgress;
        /// <summary>
        /// Thread for evaluating all mutation operations
        /// </summary>
        private Thread mutatorWorkThread;
        private Project nesterProject;
        private ProcessingType pType;
        private ResultTreeBuilder resultTree;
	    private Thread instrumentation;
        private InstrumentationProgress progress;
	    private bool projectIsLoaded;
	    private ProcessResult threadExecutionResult;

        public ProcessControler()
        {
        }

        internal ResultTreeBuilder ResultTree
        {
            get { return resultTree; }
        }

		internal Project Project {
			get { return nesterProject; }
		}
		
	    internal bool IsProjectLoaded 
        {
	        get { return projectIsLoaded; }
	    }

        internal string ProjectFilePath
        {
            get { return projectFilePath; }
            set { projectFilePath = value; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose also runs from the finalizer; clearing the field makes any repeat call do
            // nothing.
            if (nesterProject != null)
            {
                nesterProject.Dispose();
                nesterProject = null;
            }
        }
        #endregion

        ~ProcessControler()
        {
            Dispose();
        }

	    internal void CreateNewProject()
	    {
	        ConfigurationUI configuration = new ConfigurationUI();
	        // Cancel leaves the open project untouched.
	        if (configuration.ShowDialog() != DialogResult.OK)
	        {
	            return;
	        }

	        RunCloseProjectProcess();
	        nesterProject = new Project(configuration.ProjectRoot, 
	                                    configuration.IncludedFiles,
	                                    configuration.UnitTestAssembly,
	                                    configuration.ExcludedNames, 
                                        RewritingEngine.MutationScript);

	        DoInstrumentation();
	    }

	    internal void DoInstrumentation()
	    {
            // Cleared first, so readers see no tree until the worker builds one.
            resultTree = null;
            instrumentation = new Thread(InstrumentationThread);
	        // When the dialog invokes this handler, Join(0) tests without waiting whether the
	        // worker has ended. A live worker is aborted and then awaited before the handler
	        // returns.
	        progress = new InstrumentationProgress((sender, e) =>
			    {
					if (!instrumentation.Join(0))
					{
						instrumentation.Abort();
						instrumentation.Join();
					}
			    });
            // The total is set and the project initialised with progress before the worker starts;
            // ShowDialog then blocks until the dialog closes.
            progress.SetTotalNumberOfSourceFiles(nesterProject.CountFiles());
            nesterProject.Init(progress);
            instrumentation.Start();
            progress.ShowDialog();
	    }
	    private void InstrumentationThread()
	    {
            //Giving project window a chance to start up
            Thread.Sleep(0);
			
            resultTree = new ResultTreeBuilder(nesterProject.SourceProjectRoot);
            nesterProject.Mutate((sender, e) =>
            {
                // Cuts the root and one separator: root C:\p and file C:\p\src\a.cs give src\a.cs,
                // so the file must lie under the root.
                string relativeName = e.FileName.Substring(nesterProject.SourceProjectRoot.Length + 1);
                progress.StartProcessingSourceFile(relativeName);
                resultTree.GetFileByName(e.FileName).AddCodeSpot(new FilePathCodeSpot(e.FileName));
            });

            using (MSBuildInterface msBuildInterface = new MSBuildInterface(progress, nesterProject.DestinationProjectRoot))
            {
                nesterProject.Compile();
                progress.SetResultsOfCompilation(msBuildInterface.CompileSucceeded);
                if (!msBuildInterface.CompileSucceeded)
                {
                    // On a failed build the tree shows the build's results instead, and
                    // projectIsLoaded keeps its earlier value.
                    resultTree = msBuildInterface.ResultTree;
                    return;
                }
            }

            // Mutation records are appended only when this unmutated test run succeeds.
            projectIsLoaded = nesterProject.NullTestRun();
            progress.SetResultsOfInstrumentation(projectIsLoaded);

            if (projectIsLoaded)
            {
                foreach (MutationTestRecord mutationRecord in nesterProject.Mutations)
                {
                    resultTree.AppendCodeSpot(mutationRecord);
                }
            }
	    }
	}
}
