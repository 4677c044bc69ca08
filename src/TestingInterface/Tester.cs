namespace Nester.TestingInterface
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using MutationEngine;
    using UIControllers;
    using Utils;

    /// <summary>
    /// Runs the NUnit tests of a test assembly, each run in a new application domain, so that every
    /// run loads the build as it is on disk then.
    /// </summary>
    public class Tester : MarshalByRefObject
    {
        private readonly string testAssembly;

        public Tester(string testAssembly)
        {
            this.testAssembly = testAssembly;
            TestCases = new List<string>();
            Timeout = TimeSpan.FromMinutes(1);
        }

        public IMutationProgressFeedback ProgressFeedback { get; set; }

        public bool ShowFeedback { get; set; }

        public BreakAfterFailed BreakAfterFailed { get; set; }

        /// <summary>How long a run may take; a run that takes longer fails.</summary>
        public TimeSpan Timeout { get; set; }

        /// <summary>The names of the tests, as the last run found them.</summary>
        public List<string> TestCases { get; private set; }

        public void SetTotalTestRuns(int runs)
        {
            Report(feedback => feedback.SetTotalTestRuns(runs));
        }

        /// <summary>Runs the tests once and returns the failures, none when every test passed.</summary>
        public List<string> RunTests(string runName)
        {
            Report(feedback => feedback.NewTestRun(runName));
            var setup = new AppDomainSetup
            {
                ApplicationBase = ProgramFolder.Path,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            };
            AppDomain domain = AppDomain.CreateDomain("Nester test run", null, setup);
            try
            {
                domain.SetData(NesterServer.LinkName, NesterServer.Server.Link);
                var runner = (TestRunner)domain.CreateInstanceAndUnwrap(typeof(TestRunner).Assembly.FullName,
                                                                         typeof(TestRunner).FullName);
                string[] failures = null;
                var run = new Thread(() =>
                {
                    try
                    {
                        failures = runner.Run(testAssembly, this, BreakAfterFailed == BreakAfterFailed.Enabled);
                    }
                    catch (Exception e)
                    {
                        failures = new[] { "The tests could not run: " + e.Message };
                    }
                });
                run.Start();
                if (!run.Join(Timeout))
                    return new List<string> { "The run took longer than " + Timeout };
                return new List<string>(failures);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public void RunStarting(string[] tests)
        {
            TestCases = new List<string>(tests);
            Report(feedback => feedback.SetThisRunLength(tests.Length));
        }

        public void TestStarting()
        {
            Report(feedback => feedback.NewTest());
        }

        private void Report(Action<IMutationProgressFeedback> report)
        {
            if (ShowFeedback && ProgressFeedback != null)
                report(ProgressFeedback);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
