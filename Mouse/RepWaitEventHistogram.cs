namespace Mouse
{
    public class RepWaitEventHistogram
    {
        public string Name { get; set; }
        public string Total { get; set; }
        public string Item1 { get; set; }
        public string Item2 { get; set; }
        public string Item3 { get; set; }
        public string Item4 { get; set; }
        public string Item5 { get; set; }
        public string Item6 { get; set; }
        public string Item7 { get; set; }
        public string Item8 { get; set; }
    }
}
