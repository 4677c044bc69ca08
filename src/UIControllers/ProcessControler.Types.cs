/*
 * Lists the three kinds of run that PrepareTree and RunMutationTest branch on.
 */
namespace Nester.UIControllers
{
    using System.Windows.Forms;
	using Nester.FileSystem;
    using Rewriter;

	internal partial class ProcessControler
	{
        private enum ProcessingType
        {
            Rewriting,
            Analysis,
            SingleAnalysis
		};
	}
}
