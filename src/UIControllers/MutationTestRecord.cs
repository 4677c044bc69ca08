namespace Nester.UIControllers
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One transformation applied at one place of the original text.
    /// </summary>
    [Serializable]
    public class Mutation
    {
        public Mutation(string transform, CodeLoc location)
        {
            Transform = transform;
            Location = location;
        }

        /// <summary>The transformation's name.</summary>
        public string Transform { get; private set; }

        public CodeLoc Location { get; private set; }
    }

    /// <summary>
    /// One mutant of a spot: the spot's text with one part replaced.
    /// </summary>
    [Serializable]
    public class SingleMutant
    {
        private readonly int offset;
        private readonly int length;
        private readonly string replacement;

        /// <param name="offset">Where the replaced part starts, counted from the spot's start.</param>
        public SingleMutant(int offset, int length, string replacement)
        {
            this.offset = offset;
            this.length = length;
            this.replacement = replacement;
        }

        public MutationTestResult Result { get; set; }

        /// <summary>The text of this mutant, given the spot's original text.</summary>
        public string MutatedValue(string original)
        {
            return original.Substring(0, offset) + replacement + original.Substring(offset + length);
        }
    }

    /// <summary>
    /// A mutation spot of a file with its mutants and their results.
    /// </summary>
    [Serializable]
    public class MutationTestRecord : CodeSpot
    {
        public MutationTestRecord(string filePath, int spotId, Mutation mutation, List<SingleMutant> mutants)
        {
            FilePath = filePath;
            SpotId = spotId;
            Mutation = mutation;
            Mutants = mutants;
        }

        /// <summary>The absolute path of the original file.</summary>
        public string FilePath { get; private set; }

        /// <summary>The number by which the instrumented code asks whether one of its mutants is on.</summary>
        public int SpotId { get; private set; }

        public Mutation Mutation { get; private set; }

        public List<SingleMutant> Mutants { get; private set; }

        public ResultTripple Results
        {
            get
            {
                var results = new ResultTripple();
                foreach (SingleMutant mutant in Mutants)
                {
                    results.Add(mutant.Result);
                }
                return results;
            }
        }

        public override CodeColor Color
        {
            get
            {
                ResultTripple results = Results;
                if (results.NeverHit > 0)
                    return CodeColor.NeverHit;
                return results.Survived > 0 ? CodeColor.SomeSurvived : CodeColor.AllKilled;
            }
        }

        public override CodeLoc Location
        {
            get { return Mutation.Location; }
        }
    }
}
