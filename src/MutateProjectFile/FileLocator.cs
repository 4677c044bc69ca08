/*
 * Turns a file reference into the form to store. A path that resolves inside the project directory
 * is kept as the caller wrote it, and any other path is returned as an absolute path. Relative
 * inputs are resolved against fileBase first.
 */
namespace Nester.MutateProjectFile
{
    using System;
    using System.IO;

    public static class FileLocator
    {
        public static string Locate(string input, string fileBase, string projectBase)
        {
            string absolutePath = Path.GetFullPath(CombinePath(input, fileBase));

            // Both end in a separator, so that a sibling whose name starts with the project's is outside.
            char separator = Path.DirectorySeparatorChar;
            if (ContainsSubPath(absolutePath + separator, projectBase.TrimEnd(separator) + separator))
            {
                return input;
            }

            return absolutePath;
        }

        private static string CombinePath(string input, string fileBase)
        {
            if (Path.IsPathRooted(input))
            {
                return input;
            }
            return Path.Combine(fileBase, input);
        }

        public static bool ContainsSubPath(string path, string subPath)
        {
            // True when path begins with subPath, ignoring case; for example, C:\Proj\a.cs\ begins
            // with c:\proj\.
            return String.Compare(path, 0, subPath, 0, subPath.Length, true) == 0;
        }
    }
}
