/*
 * Declares only enums: public ones for stopping after failure, test grouping and mutation
 * outcomes, and internal ones for processing kinds and outcomes.
 */
using Nester.FileSystem;
using Nester.TestingInterface;
using System.Windows.Forms;

namespace Nester.UIControllers
{
	public enum BreakAfterFailed { Disabled, Enabled };
	public enum TestGrouping { None, ByClass, Adaptive };

	public enum MutationTestResult {Killed, Survived, NeverHit};

	internal enum ProcessingType { Instrumentation, Analysis, SingleAnalysis };
	internal enum ProcessResult {OK,Failed,Canceled};
}
