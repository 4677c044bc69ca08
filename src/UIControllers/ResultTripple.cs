/*
 * Tallies mutant outcomes: each mutant's result is added one at a time, and tallies from records
 * or subfolders are summed into a parent's, so a folder's Total counts every mutant beneath it.
 */
namespace Nester.UIControllers
{
    /// <summary>
    /// Counts of killed, survived and never-hit mutants.
    /// </summary>
    public class ResultTripple
    {
        public int Killed { get; private set; }

        public int Survived { get; private set; }

        public int NeverHit { get; private set; }

        public int Total
        {
            get { return Killed + Survived + NeverHit; }
        }

        public void Add(MutationTestResult result)
        {
            // Any result outside these three cases is not counted, so it adds nothing to Total.
            switch (result)
            {
                case MutationTestResult.Killed:
                    Killed++;
                    break;
                case MutationTestResult.Survived:
                    Survived++;
                    break;
                case MutationTestResult.NeverHit:
                    NeverHit++;
                    break;
            }
        }

        public void Add(ResultTripple other)
        {
            Killed += other.Killed;
            Survived += other.Survived;
            NeverHit += other.NeverHit;
        }
    }
}
