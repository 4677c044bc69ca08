/*
 * Rewrites C# source so every mutant of every spot is compiled in at once and chosen at run time.
 * Rewrite parses the text with Roslyn, and SpotRewriter visits binary expressions and true/false
 * literals bottom-up. Where the script has replacements for a node's token, the node is replaced
 * by a chain of conditionals that ask the file's probe class which mutant is on, with the
 * unmutated text as the last fallback. Each group of replacements gets its own spot id and a
 * MutationTestRecord. The probe class is appended to the file; it reads the link delegate from its
 * application domain's data under NesterServer.LinkName.
 */
namespace Nester.Rewriter
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using MutationEngine;
    using UIControllers;
    using Utils;

    /// <summary>
    /// Rewrites a C# file so that it holds all the mutants of all its spots at once: each spot asks
    /// the file's probe class which of its mutants is on (none when the code runs outside Nester),
    /// and the probe tells NesterServer that the spot ran.
    /// </summary>
    public static class RewritingEngine
    {
        /// <summary>
        /// {0} is the probe class name and {1} the link name; doubled braces are literal braces for
        /// string.Format. On caches the link's answer for each spot in static fields, so the answer
        /// is fixed for the life of the domain. When no link is set, On returns -1 and every spot
        /// runs its original code.
        /// </summary>
        private const string ProbeTemplate = @"

internal static class {0}
{{
    private static readonly global::System.Func<int, int> link =
        (global::System.Func<int, int>)global::System.AppDomain.CurrentDomain.GetData(""{1}"");
    private static readonly global::System.Collections.Generic.Dictionary<int, int> mutants =
        new global::System.Collections.Generic.Dictionary<int, int>();

    internal static int On(int spot)
    {{
        if (link == null)
            return -1;
        lock (mutants)
        {{
            int mutant;
            if (!mutants.TryGetValue(spot, out mutant))
            {{
                mutant = link(spot);
                mutants.Add(spot, mutant);
            }}
            return mutant;
        }}
    }}
}}
";

        private static MutationScript mutationScript;

        /// <summary>The script read from MutationScript.xml beside the program.</summary>
        public static MutationScript MutationScript
        {
            get
            {
                // Loaded on the first read and kept for the life of the process.
                if (mutationScript == null)
                {
                    mutationScript = MutationScript.Load(Path.Combine(ProgramFolder.Path, "MutationScript.xml"));
                }
                return mutationScript;
            }
        }

        /// <summary>
        /// Returns the instrumented text of a file and adds its spots to the records; spot ids count
        /// on from the number of records already there, and a location is an offset into the code given.
        /// </summary>
        public static string Rewrite(string code, string filePath, int fileIndex, MutationScript script,
                                     List<MutationTestRecord> records)
        {
            SyntaxTree tree = CSharpSyntaxTree.ParseText(code);
            // The file index makes the probe class name distinct for each file rewritten in one
            // call sequence.
            string probe = "NesterProbe_" + fileIndex;
            // Spot ids continue from the records already present. For example, with 12 records,
            // this file's first spot gets id 12.
            var rewriter = new SpotRewriter(script, filePath, probe, records.Count);
            SyntaxNode rewritten = rewriter.Visit(tree.GetRoot());
            // Sorted by start offset, with the longer, enclosing range first on a tie. For `a < b
            // && c`, the && node (0, 10) comes before a < b (0, 5), although the visit recorded
            // the inner node first.
            records.AddRange(rewriter.Records.OrderBy(r => r.Location.Pos).ThenByDescending(r => r.Location.Length));
            // ToFullString keeps the trivia, so the code outside the spots keeps its layout.
            return rewritten.ToFullString() + string.Format(ProbeTemplate, probe, NesterServer.LinkName);
        }

        private class SpotRewriter : CSharpSyntaxRewriter
        {
            private readonly MutationScript script;
            private readonly string filePath;
            private readonly string probe;
            private int nextSpotId;

            public SpotRewriter(MutationScript script, string filePath, string probe, int firstSpotId)
            {
                this.script = script;
                this.filePath = filePath;
                this.probe = probe;
                nextSpotId = firstSpotId;
                Records = new List<MutationTestRecord>();
            }

            public List<MutationTestRecord> Records { get; private set; }

            public override SyntaxNode VisitBinaryExpression(BinaryExpressionSyntax node)
            {
                // The base visit runs first, so the operands already hold their own instrumented
                // spots when this node is wrapped.
                var rewritten = (BinaryExpressionSyntax)base.VisitBinaryExpression(node);
                bool logical = node.IsKind(SyntaxKind.LogicalAndExpression) || node.IsKind(SyntaxKind.LogicalOrExpression);
                // Switching && and || changes what is definitely assigned after an out argument or
                // an assignment in the operands.
                if (logical && node.DescendantNodes().Any(n => n is AssignmentExpressionSyntax ||
                                                               (n is ArgumentSyntax && ((ArgumentSyntax)n).RefKindKeyword.IsKind(SyntaxKind.OutKeyword))))
                {
                    return rewritten;
                }
                // The offset is taken in the rewritten node, because instrumented operands can be
                // longer than their original text.
                return Instrument(node, rewritten, node.OperatorToken, rewritten.OperatorToken.SpanStart - rewritten.SpanStart);
            }

            public override SyntaxNode VisitLiteralExpression(LiteralExpressionSyntax node)
            {
                var rewritten = (LiteralExpressionSyntax)base.VisitLiteralExpression(node);
                // A constant condition decides which code is reachable, and so whether the code compiles.
                bool condition = node.Parent is IfStatementSyntax || node.Parent is WhileStatementSyntax ||
                                 node.Parent is DoStatementSyntax || node.Parent is ForStatementSyntax;
                if (condition || !(node.IsKind(SyntaxKind.TrueLiteralExpression) || node.IsKind(SyntaxKind.FalseLiteralExpression)))
                {
                    return rewritten;
                }
                // The literal is the whole token, so its offset is 0.
                return Instrument(node, rewritten, node.Token, 0);
            }

            private ExpressionSyntax Instrument(ExpressionSyntax original, ExpressionSyntax rewritten, SyntaxToken token, int tokenOffset)
            {
                var replacements = script.ReplacementsOf(token.Text).ToList();
                // The node's text is copied into every branch, so a variable declared inside it
                // would be declared more than once.
                if (replacements.Count == 0 || InConstantContext(original) ||
                    original.DescendantNodes().OfType<VariableDesignationSyntax>().Any())
                {
                    return rewritten;
                }

                // The rewritten text is used so that spots inside the operands survive in every
                // branch.
                string originalText = rewritten.WithoutTrivia().ToFullString();
                // This offset is measured in the original text and locates the mutant in the file
                // as given. tokenOffset applies only to the rewritten text.
                int spanOffset = token.SpanStart - original.SpanStart;
                string expression = "(" + originalText + ")";
                foreach (var group in replacements.GroupBy(r => r.Key))
                {
                    int spotId = nextSpotId++;
                    var mutants = new List<SingleMutant>();
                    foreach (var pair in group)
                    {
                        string mutated = originalText.Substring(0, tokenOffset) + pair.Value.To +
                                         originalText.Substring(tokenOffset + token.Text.Length);
                        // Each mutant wraps the expression built so far. mutants.Count is the
                        // index before the add, so it matches the index Project passes to
                        // Activate. For "<" with "<=" and ">" at spot 5: first `P.On(5) == 0 ?
                        // (a<=b) : (a<b)`, then `P.On(5) == 1 ? (a>b) : (that)`.
                        expression = string.Format("{0}.On({1}) == {2} ? ({3}) : {4}", probe, spotId, mutants.Count, mutated, expression);
                        mutants.Add(new SingleMutant(spanOffset, token.Span.Length, pair.Value.To));
                    }
                    // The parentheses keep the conditional a single operand wherever the node
                    // sits.
                    expression = "(" + expression + ")";
                    Records.Add(new MutationTestRecord(filePath, spotId,
                        new Mutation(group.Key.Name, new CodeLoc(original.SpanStart, original.Span.Length)), mutants));
                }
                return SyntaxFactory.ParseExpression(expression).WithTriviaFrom(rewritten);
            }

            /// <summary>
            /// Places where the code needs a constant: const declarations, attribute arguments,
            /// default parameter values, case labels and patterns, enum values.
            /// </summary>
            private static bool InConstantContext(SyntaxNode node)
            {
                // Every ancestor is checked, so a node anywhere under an attribute argument or
                // const declaration is skipped. ParameterSyntax covers default values, and
                // GotoStatementSyntax covers goto case.
                foreach (SyntaxNode ancestor in node.Ancestors())
                {
                    if (ancestor is AttributeArgumentSyntax || ancestor is ParameterSyntax ||
                        ancestor is CaseSwitchLabelSyntax || ancestor is PatternSyntax ||
                        ancestor is EnumMemberDeclarationSyntax || ancestor is GotoStatementSyntax ||
                        ancestor is InterpolationAlignmentClauseSyntax)
                        return true;
                    var local = ancestor as LocalDeclarationStatementSyntax;
                    if (local != null && local.IsConst)
                        return true;
                    var field = ancestor as FieldDeclarationSyntax;
                    if (field != null && field.Modifiers.Any(SyntaxKind.ConstKeyword))
                        return true;
                }
                return false;
            }
        }
    }
}
