/*
 * Runs mutation analysis on the sample project end to end: instrumenting, a first test run with
 * NullTestRun, then RunMutationTests, whose records and per-spot results are checked.
 * MutationAnalysisSettings.Current is a static setting that each test sets before
 * RunMutationTests, either with no path to analyse every file or with one file's path. Tests that
 * need a changed sample work on a copy from SampleProject.CopyOfSample with one text replaced.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nester.Engine.Settings;
using Nester.UIControllers;
using Xunit;

namespace Nester.Tests
{
    public class MutationTestingTests
    {
        /// <summary>
        /// Takes what SampleProject.At gives for the file and text and returns the result of its
        /// mutant; each Single throws, failing the test, when there are zero or several spots or
        /// mutants.
        /// </summary>
        private static MutationTestResult ResultAt(Project project, string file, string text)
        {
            return SampleProject.At(project, file, text).Single().Mutants.Single().Result;
        }

        [Fact]
        public void AnalyzeAllKillsSomeMutantsLetsSomeSurviveAndFindsCodeNeverReached()
        {
            using (Project project = SampleProject.Create(SampleProject.Root))
            {
                var processed = new List<string>();
                Assert.True(SampleProject.Instrument(project, processed));
                // The callback must see every included file once, in the same order as
                // IncludeList.
                Assert.Equal(project.IncludeList, processed);
                Assert.True(project.NullTestRun());
                Assert.Contains("Sample.Tests.AccountTests.WithdrawTakesFromTheBalance", project.TestCases);

                // Made without a path, the settings cover every file; being static, they must be
                // set again in each test before running.
                MutationAnalysisSettings.Current = new MutationAnalysisSettings();
                List<MutationTestRecord> records = project.RunMutationTests();

                // One record per mutation: with every file analysed, no mutation is skipped.
                Assert.Equal(project.Mutations.Count, records.Count);
                Assert.Equal(MutationTestResult.Killed, ResultAt(project, "Calculator.cs", "a > b"));
                Assert.Equal(MutationTestResult.Killed, ResultAt(project, "Calculator.cs", "age >= 18"));
                Assert.Equal(MutationTestResult.Survived, ResultAt(project, "Account.cs", "amount > balance || amount <= 0"));
                // value < low is never reached by the tests, so its mutant stays NeverHit and its
                // spot takes the NeverHit colour rather than a killed or survived one.
                Assert.Equal(MutationTestResult.NeverHit, ResultAt(project, "Calculator.cs", "value < low"));
                Assert.Equal(CodeSpot.CodeColor.NeverHit, SampleProject.At(project, "Calculator.cs", "value < low").Single().Color);
                // A spot's colour sums up its mutants: SomeSurvived when any survived, AllKilled
                // when every one was killed.
                Assert.Equal(CodeSpot.CodeColor.SomeSurvived, SampleProject.At(project, "Account.cs", "amount > balance || amount <= 0").Single().Color);
                Assert.Equal(CodeSpot.CodeColor.AllKilled, SampleProject.At(project, "Calculator.cs", "a > b").Single().Color);
            }
        }

        [Fact]
        public void AnalyzeSingleRunsTheMutantsOfThatFileOnly()
        {
            using (Project project = SampleProject.Create(SampleProject.Root))
            {
                Assert.True(SampleProject.Instrument(project));
                Assert.True(project.NullTestRun());

                string calculator = Path.Combine(project.SourceProjectRoot, "src", "Calculator.cs");
                MutationAnalysisSettings.Current = new MutationAnalysisSettings(calculator);
                List<MutationTestRecord> records = project.RunMutationTests();

                Assert.NotEmpty(records);
                // Every record names Calculator.cs under the source root, not the copy, so the
                // single-file setting is matched by that path.
                Assert.All(records, record => Assert.Equal(calculator, record.FilePath));
                Assert.Equal(MutationTestResult.Killed, ResultAt(project, "Calculator.cs", "a > b"));
                // Account.cs was not analysed: its reached mutants still stand as they were after the plain run.
                Assert.Equal(MutationTestResult.Survived, ResultAt(project, "Account.cs", "amount > balance"));
            }
        }

        [Fact]
        public void TestsThatFailOnThePlainCopyStopTheAnalysis()
        {
            // Changing the expected value from 70 to 71 makes a sample test fail without any
            // mutant, so NullTestRun must return false and the feedback must name the failing test
            // and its exception type.
            string root = SampleProject.CopyOfSample("CopyFailing", Path.Combine("tests", "SampleTests.cs"), "AreEqual(70,", "AreEqual(71,");
            var feedback = new RecordedFeedback();
            using (Project project = SampleProject.Create(root))
            {
                Assert.True(SampleProject.Instrument(project, feedback: feedback));
                Assert.False(project.NullTestRun());
                Assert.Contains(feedback.Lines, line => line.StartsWith("Sample.Tests.AccountTests.WithdrawTakesFromTheBalance: AssertionException"));
            }
        }

        [Fact]
        public void AMutantThatNeverEndsIsKilledWhenItsRunTimesOut()
        {
            // The inserted loop only counts i up while step is true; a mutant of the literal true
            // leaves i at 0, so for any a above 0 the loop never ends and the run can only stop
            // when it times out, which must count as killed.
            string root = SampleProject.CopyOfSample("CopyLooping", Path.Combine("src", "Calculator.cs"), "return a > b ? a : b;",
                                                     "bool step = true; for (int i = 0; i < a;) { if (step) i++; } return a > b ? a : b;");
            using (Project project = SampleProject.Create(root))
            {
                Assert.True(SampleProject.Instrument(project));
                Assert.True(project.NullTestRun());
                MutationAnalysisSettings.Current = new MutationAnalysisSettings(Path.Combine(root, "src", "Calculator.cs"));
                project.RunMutationTests();

                Assert.Equal(MutationTestResult.Killed, ResultAt(project, "Calculator.cs", "true"));
            }
        }
    }
}
