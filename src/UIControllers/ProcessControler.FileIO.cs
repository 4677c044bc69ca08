/*
 * Saves and loads the current Project by binary serialization, and closes it. Saving writes the
 * whole object graph. Opening first closes the current project, then reads the file through a
 * binder that admits only listed types, then instruments the loaded project the same way a new one
 * is.
 */
namespace Nester.UIControllers
{
    using System.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
    using Rewriter;
    using UI;

    internal partial class ProcessControler
    {
        /// <summary>
        /// Saves the current project to the specified file 
        /// </summary>
		internal ProcessResult RunSaveProjectProcess()
		{
            // An empty path or no open project fails without a message.
            if (ProjectFilePath.Length == 0 || nesterProject == null)
			{
                return ProcessResult.Failed;
			}

            try
            {
                // FileMode.Create replaces any existing file of that name.
                using (FileStream projectStream = new FileStream(projectFilePath, FileMode.Create))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(projectStream, nesterProject);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to save the project:" + Environment.NewLine + e.Message, 
											"Operation cannot be completed");
                return ProcessResult.Failed;
            }
			return ProcessResult.OK;
		}

        /// <summary>
        /// Opens a project from the specified file
        /// </summary>
		internal ProcessResult RunOpenProjectProcess()
		{
            if (ProjectFilePath.Length == 0)
            {
                return ProcessResult.Failed;
            }

			// Closing first means a failed open leaves no project loaded, not the previous one.
			RunCloseProjectProcess();
			
            try
            {
                using (FileStream projectStream = new FileStream(projectFilePath, FileMode.Open))
                {
                    // A type outside the binder's list throws SerializationException, which the
                    // catch below reports like any other read error.
                    BinaryFormatter formatter = new BinaryFormatter { Binder = new ProjectFileBinder() };
                    nesterProject = (Project)formatter.Deserialize(projectStream);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to open the project:" + Environment.NewLine + e.Message, 
											"Operation cannot be completed");
                return ProcessResult.Failed;
            }
			
			// Only reached on success; the loaded project is instrumented again before use.
			DoInstrumentation();

			return ProcessResult.OK;
		}
		
		internal void RunCloseProjectProcess()
		{
			// With no project open nothing changes, including resultTree.
			if (nesterProject != null)
			{
				nesterProject.Dispose();
				nesterProject = null;
                resultTree = null;
				projectIsLoaded = false;
			}
		}

        /// <summary>
        /// Lets a project file build only the types that a saved project holds, so that a file from
        /// elsewhere cannot make the formatter build any other object.
        /// </summary>
        internal sealed class ProjectFileBinder : SerializationBinder
        {
            private static readonly Type[] ProjectTypes =
            {
                typeof(Project), typeof(MutationScript), typeof(Transformation), typeof(Replacement),
                typeof(MutationTestRecord), typeof(Mutation), typeof(SingleMutant), typeof(CodeLoc),
                typeof(MutationTestResult), typeof(List<string>), typeof(List<Transformation>),
                typeof(List<Replacement>), typeof(List<MutationTestRecord>), typeof(List<SingleMutant>)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matches by full type name, so generic lists are admitted only with exactly the
                // element types listed. A match also needs the stream's simple assembly name to
                // equal that of the listed type's assembly, whatever version the stream names.
                Type type = ProjectTypes.FirstOrDefault(t => t.FullName == typeName);
                if (type == null || type.Assembly.GetName().Name != new AssemblyName(assemblyName).Name)
                {
                    throw new SerializationException("A project file may not hold " + typeName);
                }
                return type;
            }
        }
    }
}
