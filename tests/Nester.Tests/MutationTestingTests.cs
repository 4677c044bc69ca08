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
        [Fact]
        public void AnalyzeAllKillsSomeMutantsLetsSomeSurviveAndFindsCodeNeverReached()
        {
            using (Project project = SampleProject.Create(SampleProject.Root))
            {
                var processed = new List<string>();
                Assert.True(SampleProject.Instrument(project, processed));
                Assert.Equal(project.IncludeList, processed);
                Assert.True(project.NullTestRun());
                Assert.Contains("Sample.Tests.AccountTests.WithdrawTakesFromTheBalance", project.TestCases);

                MutationAnalysisSettings.Current = new MutationAnalysisSettings();
                List<MutationTestRecord> records = project.RunMutationTests();

                Assert.Equal(project.Mutations.Count, records.Count);
                MutationTestResult ResultAt(string file, string text) =>
                    SampleProject.At(project, file, text).Single().Mutants.Single().Result;
                Assert.Equal(MutationTestResult.Killed, ResultAt("Calculator.cs", "a > b"));
                Assert.Equal(MutationTestResult.Killed, ResultAt("Calculator.cs", "age >= 18"));
                Assert.Equal(MutationTestResult.Survived, ResultAt("Account.cs", "amount > balance || amount <= 0"));
                Assert.Equal(MutationTestResult.NeverHit, ResultAt("Calculator.cs", "value < low"));
                Assert.Equal(CodeSpot.CodeColor.NeverHit, SampleProject.At(project, "Calculator.cs", "value < low").Single().Color);
            }
        }
    }
}
