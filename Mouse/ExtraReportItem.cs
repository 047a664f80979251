/*
 * A plain data holder for one named report entry that carries string argument values alongside
 * source and target number arrays, set through the constructor or the properties.
 */
namespace Mouse
{
    public class ExtraReportItem
    {
        public ExtraReportItem()
        { }

        /// <summary>
        /// Keeps the given arrays as they are, without copying them, checking them for null or
        /// checking that their lengths match.
        /// </summary>
        public ExtraReportItem(string name ,string[] argument, double[] source, double[] target)
        {
            this.Name = name;
            this.ArgumentValues = argument;
            this.SourceValues = source;
            this.TargetValues = target;

        }

        public string Name
        { get; set; }

        public string[] ArgumentValues
        { get; set; }

        public double[] SourceValues
        { get; set; }

        public double[] TargetValues
        { get; set; }






    }
}
