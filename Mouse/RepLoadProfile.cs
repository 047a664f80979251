/*
 * Holds one named load-profile row, with its per-second, per-transaction, per-execution and
 * per-call values as strings.
 */
namespace Mouse
{
    public class RepLoadProfile
    {
        public string Name { get; set; }

        public string PerSec { get; set; }

        public string PerTrans { get; set; }

        public string PerExec { get; set; }

        public string PerCall { get; set; }
    }
}
