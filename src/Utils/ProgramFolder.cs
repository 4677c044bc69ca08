namespace Nester.Utils
{
    using System;
    using System.IO;

    /// <summary>
    /// The folder that holds the program and its data files, also when a host program loads it
    /// from elsewhere or a test runner shadow-copies it.
    /// </summary>
    public static class ProgramFolder
    {
        public static string Path
        {
            get { return System.IO.Path.GetDirectoryName(new Uri(typeof(ProgramFolder).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>Finds the assemblies that the program ships beside itself.</summary>
        public static void ResolveAssembliesHere()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string file = System.IO.Path.Combine(Path, new System.Reflection.AssemblyName(args.Name).Name + ".dll");
                return File.Exists(file) ? System.Reflection.Assembly.LoadFrom(file) : null;
            };
        }
    }
}
