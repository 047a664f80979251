/*
 * Stores one wait event histogram row as text: a name, a total, and buckets ranging from below 1
 * ms to over 1 s.
 */
namespace Mouse
{
    public class RepWaitEventHistogram
    {
        public string Name { get; set; }
        public string Total { get; set; }
        public string Below1ms { get; set; }
        public string Below2ms { get; set; }
        public string Below4ms { get; set; }
        public string Below8ms { get; set; }
        public string Below16ms { get; set; }
        public string Below32ms { get; set; }
        public string UpTo1s { get; set; }
        public string Over1s { get; set; }
    }
}
