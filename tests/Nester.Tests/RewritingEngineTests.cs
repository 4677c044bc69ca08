/*
 * Rewrites a C# sample with RewritingEngine and the mutation script, then checks which comparisons
 * become spots, that the rewritten code compiles with Roslyn, and that a transformation unticked
 * in MutationSelectionSubDlg is not applied. The sample puts comparisons where C# needs a
 * constant, such as an enum value, an attribute argument, a default value, a const and a case
 * label, and beside patterns and out variables.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Nester.Rewriter;
using Nester.UI;
using Nester.UIControllers;
using Xunit;

namespace Nester.Tests
{
    public class RewritingEngineTests
    {
        /// <summary>
        /// Comparisons in constant places must stay as written, since the rewritten code must still
        /// compile; only the comparisons in F's ordinary conditions are expected as spots.
        /// </summary>
        private const string Code = @"using System;
enum Size { Big = 1 << 2 }
class ObsoleteWhen : Attribute { public ObsoleteWhen(bool b) { } }
class C
{
    const bool Always = 1 == 1;
    [ObsoleteWhen(2 > 1)] int F(int a, bool b = 1 < 2)
    {
        const bool local = true;
        switch (a) { case 3 > 2 ? 1 : 0: return 0; }
        if (a is 5 || b == local) return 1;
        int n;
        if (a > 0 && int.TryParse(""7"", out n)) return n;
        if (a is int m && m != 2) return m;
        while (true) { if (a <= 0) return a; a--; }
    }
}";

        private static List<MutationTestRecord> Rewrite(string code, MutationScript script, out string rewritten)
        {
            var records = new List<MutationTestRecord>();
            rewritten = RewritingEngine.Rewrite(code, "C.cs", 0, script, records);
            return records;
        }

        private static string TextOf(MutationTestRecord record)
        {
            return Code.Substring(record.Location.Pos, record.Location.Length);
        }

        [Fact]
        public void TheRewrittenCodeCompilesAndNeedsNoMutantWhereAConstantIsNeeded()
        {
            string rewritten;
            List<MutationTestRecord> records = Rewrite(Code, MutationScript.Load("MutationScript.xml"), out rewritten);

            // The whole condition a is 5 || b == local is one spot and b == local another, while
            // the pattern a is 5 and the constant-place comparisons give none.
            Assert.Equal(new[] { "a is 5 || b == local", "b == local", "a > 0", "m != 2", "a <= 0" },
                         records.Select(TextOf));
            // The equality spot has a single mutant, which turns == into !=.
            Assert.Equal(new[] { "b != local" }, records[1].Mutants.Select(m => m.MutatedValue(TextOf(records[1]))));
            // No two records share a SpotId.
            Assert.Equal(records.Count, records.Select(r => r.SpotId).Distinct().Count());

            // Compiled against the core library alone, the rewritten text must give no errors.
            var compilation = CSharpCompilation.Create("Rewritten", new[] { CSharpSyntaxTree.ParseText(rewritten) },
                new[] { MetadataReference.CreateFromFile(typeof(object).Assembly.Location) },
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            Assert.Empty(compilation.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error));
        }

        [Fact]
        public void ATransformationSwitchedOffInTheDialogIsNotApplied()
        {
            MutationScript script = MutationScript.Load("MutationScript.xml");
            using (var dialog = new MutationSelectionSubDlg(script.Transformations))
            {
                var list = (System.Windows.Forms.CheckedListBox)dialog.Controls["clbTransformations"];
                // Unticking the item in the dialog's list must change the script's own
                // transformation, since the script is used below after the dialog is disposed.
                list.SetItemChecked(script.Transformations.FindIndex(t => t.Name == "Relational operator"), false);
            }
            string rewritten;
            List<MutationTestRecord> records = Rewrite(Code, script, out rewritten);

            Assert.DoesNotContain(records, r => r.Mutation.Transform == "Relational operator");
            Assert.Contains(records, r => r.Mutation.Transform == "Equality operator");
        }
    }
}
