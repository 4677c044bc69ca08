/*
 * Tests copying and instrumenting a sample project, the tree of compile errors for a copy that
 * fails to build, and how FileLocator.Locate treats relative paths. The first two tests each work
 * on their own copy of the sample from SampleProject.CopyOfSample, and their using blocks dispose
 * the Project at the end. The second test passes a text to replace and its replacement, so the
 * copy is broken on purpose.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nester.FileSystem;
using Nester.MutateProjectFile;
using Nester.UIControllers;
using Xunit;

namespace Nester.Tests
{
    public class InstrumentationTests
    {
        [Fact]
        public void TheCopyLeavesOutIgnoredNamesAndFindsWhatLiesOutsideTheRoot()
        {
            string root = SampleProject.CopyOfSample("CopyIgnored");
            Directory.CreateDirectory(Path.Combine(root, "obj"));
            File.WriteAllText(Path.Combine(root, "obj", "stale.txt"), "");
            File.WriteAllText(Path.Combine(root, "user.suo"), "");
            // The list names a file and the bin folder, but only the file comes back in
            // IncludeList, as the first assertion expects.
            var files = new List<string> { Path.Combine(root, "src", "Calculator.cs"), Path.Combine(root, "bin") };
            // The fourth argument is the list of names left out of the copy: the .suo file and the
            // obj folder, which the test creates just above so there is something to leave out.
            using (var project = new Project(root, files, Path.Combine(root, "bin", "Sample.Tests.dll"), "*.suo, obj",
                                             Rewriter.RewritingEngine.MutationScript))
            {
                Assert.Equal(new[] { files[0] }, project.IncludeList);
                Assert.True(SampleProject.Instrument(project));

                string copy = project.DestinationProjectRoot;
                Assert.False(Directory.Exists(Path.Combine(copy, "obj")));
                Assert.False(File.Exists(Path.Combine(copy, "user.suo")));
                string compile = File.ReadAllText(Path.Combine(copy, "compile.bat"));
                // The expected reference is resolved against the folder above the original root,
                // not the copy, so the compile script still reaches the packages folder that lies
                // outside the project.
                string packages = Path.GetFullPath(Path.Combine(root, "..", "packages", "nunit.framework.dll"));
                Assert.Contains("-r:" + packages, compile);
                Assert.Contains("-out:bin/Sample.dll src/*.cs", compile);
                // Calculator.cs is in IncludeList and gets probe calls in the copy, while
                // Account.cs, not listed, must be copied unchanged.
                Assert.Contains("NesterProbe_0.On(", File.ReadAllText(Path.Combine(copy, "src", "Calculator.cs")));
                Assert.Equal(File.ReadAllText(Path.Combine(root, "src", "Account.cs")),
                             File.ReadAllText(Path.Combine(copy, "src", "Account.cs")));
            }
        }

        [Fact]
        public void ACopyThatDoesNotBuildGivesATreeOfItsErrorsAtTheirPlaces()
        {
            string root = SampleProject.CopyOfSample("CopyBroken", Path.Combine("src", "Calculator.cs"),
                                                     "return a > b ? a : b;", "return a > b ? a : b");
            var feedback = new RecordedFeedback();
            using (Project project = SampleProject.Create(root))
            {
                project.Init(feedback);
                project.Mutate((sender, e) => { });
                using (var build = new MSBuildInterface(feedback, project.DestinationProjectRoot))
                {
                    project.Compile();
                    Assert.False(build.CompileSucceeded);

                    FileRecord file = build.ResultTree.GetFileByName(Path.Combine(project.DestinationProjectRoot, "src", "Calculator.cs"));
                    CompileErrorSpot error = file.Spots.OfType<CompileErrorSpot>().Single();
                    Assert.Equal(8, error.Line);
                    Assert.StartsWith("CS1525", error.Message);
                    string code = file.GetCode();
                    Assert.Equal("}", code.Substring(error.Location.Pos, error.Location.Length).Trim());
                    Assert.Equal(error.Line, code.Take(error.Location.Pos).Count(c => c == '\n') + 1);
                    Assert.Contains(feedback.Lines, line => line.Contains("error CS1525"));
                    // The first node under the tree's root is the src folder, so compile errors
                    // are grouped by folder like mutation results.
                    Assert.Equal("src", build.ResultTree.MakeTree().Nodes[0].Text);
                }
            }
        }

        [Fact]
        public void LocateKeepsAPathInsideTheProjectAndMakesOneThatLeavesItAbsolute()
        {
            string project = Path.Combine(Path.GetTempPath(), "project");
            string folder = Path.Combine(project, "src");
            // A path that stays inside the project comes back unchanged and relative; one that
            // climbs out of it, such as ../../lib from project/src, comes back absolute.
            Assert.Equal("../bin/x.dll", FileLocator.Locate("../bin/x.dll", folder, project));
            Assert.Equal(Path.Combine(Path.GetTempPath(), "lib", "x.dll"), FileLocator.Locate("../../lib/x.dll", folder, project));
            // projectlib begins with the same letters as project but is a sibling folder, so it
            // must count as outside; comparing the paths by their text prefix alone would not be
            // enough to pass this case.
            Assert.Equal(Path.Combine(Path.GetTempPath(), "projectlib", "x.dll"), FileLocator.Locate("../../projectlib/x.dll", folder, project));
        }
    }
}
