namespace Nester.MutateProjectFile
{
    using System;
    using System.IO;

    public static class FileLocator
    {
        public static string Locate(string input, string fileBase, string projectBase)
        {
            string absolutePath = Path.GetFullPath(CombinePath(input, fileBase));

            if (ContainsSubPath(absolutePath, projectBase))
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
            return String.Compare(path, 0, subPath, 0, subPath.Length, true) == 0;
        }
    }
}
