namespace Nester.MutationEngine
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The program's end of the link with the instrumented code: it says which mutant is on and
    /// notes which spots ran. The tests run in their own application domain, which reaches it
    /// through the delegate stored there under LinkName.
    /// </summary>
    public class NesterServer : MarshalByRefObject
    {
        /// <summary>The name under which the instrumented code finds the link in its domain.</summary>
        public const string LinkName = "Nester.Link";

        private static NesterServer server;

        private readonly HashSet<int> hitSpots = new HashSet<int>();
        private int activeSpot = -1;
        private int activeMutant = -1;

        private NesterServer()
        {
        }

        /// <summary>Makes the server ready; once is enough.</summary>
        public static void SetupNesterServer()
        {
            if (server == null)
                server = new NesterServer();
        }

        public static NesterServer Server
        {
            get { return server; }
        }

        /// <summary>The delegate that the instrumented code calls with a spot's id.</summary>
        public Func<int, int> Link
        {
            get { return Hit; }
        }

        /// <summary>Turns on one mutant of one spot; a spot of -1 turns every mutant off.</summary>
        public void Activate(int spot, int mutant)
        {
            lock (hitSpots)
            {
                activeSpot = spot;
                activeMutant = mutant;
            }
        }

        public void ClearHits()
        {
            lock (hitSpots)
                hitSpots.Clear();
        }

        public bool WasHit(int spot)
        {
            lock (hitSpots)
                return hitSpots.Contains(spot);
        }

        /// <summary>Notes that the spot ran; returns the index of its mutant that is on, or -1.</summary>
        public int Hit(int spot)
        {
            lock (hitSpots)
            {
                hitSpots.Add(spot);
                return spot == activeSpot ? activeMutant : -1;
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
