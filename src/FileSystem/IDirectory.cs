using System;
using System.IO;
using System.Collections.Generic;

namespace Nester.FileSystem
{
	/// <summary>
	/// Directory of source files that can also compile its project; callers dispose it when done
	/// with the tree.
	/// </summary>
	public interface IDirectory:IDisposable
	{
		/// <summary>
		/// returns directory name.
		/// </summary>
		string Name
		{
			get;
		}

		IEnumerable<string> Directories
		{
			get;
		}

		IEnumerable<string> Files
		{
			get;
		}

		/// <summary>
		/// Method adds file to the current directory. 
		/// If such file already exists it's overwritten by new file.
		/// </summary>
		/// <param name="name">File name but <b>not path</b></param>
		/// <param name="content">File content</param>
		void AddFile(string name, string content);

		/// <summary>
		/// Returns file content or empty string if such file doesn't exist.
		/// </summary>
		string GetFileAsString(string name);

		/// <summary>
		/// Copies the named file from this directory into the destination directory.
		/// </summary>
		void CopyTo(IDirectory destination, string fileName);

		/// <summary>
		/// Method creates new subdirectory or if such exists returns it.
		/// </summary>
		IDirectory AddSubdirectory(string name);

		/// <summary>
		/// Unlike AddSubdirectory, this looks up an existing subdirectory and does not create one.
		/// </summary>
		IDirectory GetSubdirectory(string name);

		void AcceptToken(string name, string globalToken);

		/// <summary>
		/// Returns whether the project in this directory compiled.
		/// </summary>
		bool CompileProject();

		/// <summary>
		/// Global tokens identify a file across the whole tree; ExtractRelativeToken maps one back
		/// to this directory's relative form.
		/// </summary>
		string GetGlobalToken(string fileName);

		string ExtractRelativeToken(string globalToken);
	}
}
