namespace Nester.Utils
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// A list of name patterns such as "*.suo, *.svn, Debug": * stands for any run of characters,
    /// ? for one; case is ignored.
    /// </summary>
    public class NamePatterns
    {
        private readonly Regex[] patterns;

        public NamePatterns(string patternList)
        {
            patterns = (patternList ?? string.Empty)
                .Split(new[] { ',', ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pattern => pattern.Trim())
                .Where(pattern => pattern.Length > 0)
                .Select(pattern => new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                                             RegexOptions.IgnoreCase))
                .ToArray();
        }

        public bool Matches(string name)
        {
            return patterns.Any(pattern => pattern.IsMatch(name));
        }
    }
}
