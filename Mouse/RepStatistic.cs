/*
 * Named statistic holding total, per-second and per-transaction values as strings.
 */
using System;

namespace Mouse
{
    public class RepStatistic
    {
        public String Name { get; set; }
        public String Total { get; set; }
        public String PerSec { get; set; }
        public String PerTrans { get; set; }
    }
}
