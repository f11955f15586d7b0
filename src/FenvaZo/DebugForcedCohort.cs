/*
 * Maps a serialized debug index to an A/B test cohort name. The list of running tests comes from a
 * settings asset that is loaded from Resources on first use and then cached.
 */
using UnityEngine;

namespace FenvaZo
{
    [System.Serializable]
    class DebugForcedCohort
    {
        private VoodooSettings settings;
        public int index;

        public DebugForcedCohort()
        {
        }

        public string GetCohort()
        {
            if (this.settings == null) this.settings = Resources.Load<VoodooSettings>("VoodooSettings");
            string[] runningABTests = this.settings.RunningABTests;

            // Indexes 0 to 2 all give "Control". From 3 up, the index is offset by three into the
            // running tests, so index 4 returns the second entry.
            if (this.index < 3)
                return "Control";

            return runningABTests[this.index - 3];
        }

        public bool HasForcedNoCohort()
        {
            if (this.index == 1)
            {
                return true;
            }
            return false;
        }

        public bool IsNotEmpty()
        {
            return this.index > 0;
        }
    }
}
