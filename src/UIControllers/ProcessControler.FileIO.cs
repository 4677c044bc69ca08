namespace Nester.UIControllers
{
    using System.Windows.Forms;
    using System;
    using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;
    using UI;

    internal partial class ProcessControler
    {
        /// <summary>
        /// Saves the current project to the specified file 
        /// </summary>
		internal ProcessResult RunSaveProjectProcess()
		{
            if (ProjectFilePath.Length == 0 || nesterProject == null)
			{
                return ProcessResult.Failed;
			}

            try
            {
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

			RunCloseProjectProcess();
			
            try
            {
                using (FileStream projectStream = new FileStream(projectFilePath, FileMode.Open))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    nesterProject = (Project)formatter.Deserialize(projectStream);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to open the project:" + Environment.NewLine + e.Message, 
											"Operation cannot be completed");
                return ProcessResult.Failed;
            }
			
			DoInstrumentation();

			return ProcessResult.OK;
		}
		
		internal void RunCloseProjectProcess()
		{
			if (nesterProject != null)
			{
				nesterProject.Dispose();
				nesterProject = null;
                resultTree = null;
				projectIsLoaded = false;
			}
		}
    }
}
