/*
 * Callback contract for reporting test-run progress, counts and output text, the text from any
 * thread.
 */
namespace Nester.TestingInterface
{
	public interface IMutationProgressFeedback
	{
		void NewTestRun(string testName);
		void SetTotalTestRuns(int runs);
		void NewTotalTestRun(int testCases);
		void SetTotalTestThumb(int thumb);
		void WriteLineFromAnyThread(string textToWrite);
		void NewTest();
		void SetThisRunLength(int runs);
	}
}
