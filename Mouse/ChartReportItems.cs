/*
 * Plain data holders for charts: one class pairs a string argument with a source and a target
 * value, and the other names a series holding an untyped list and two display flags. Neither class
 * has logic, so callers set and read the properties directly.
 */
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

using Devart.Data;
using Devart.Data.Oracle;
using System.Security.Cryptography;
using DevExpress.XtraGrid.Columns;
using System.Web.UI;
using DevExpress.XtraCharts;

namespace Mouse
{
    public class ChartReportItem
    {
       
        public ChartReportItem()
        {
 
        }

        public ChartReportItem(string arg, double source, double target)
        {
            Argument = arg;
            Source = source;
            Target = target;
        }

        public string Argument { get; set; }

        public double Source { get; set; }

        public double Target { get; set; }
    }

    public class ChartItemExtended
    {
        public string Name { get; set; }

        /// <summary>
        /// ArrayList is untyped, so element types are not checked when items are added, and readers
        /// must cast each item.
        /// </summary>
        public ArrayList ChartData { get; set; }

        public bool DisplaySource { get; set; }

        public bool DisplayTarget { get; set; }
        public ChartItemExtended()
        {

        }

    }
}
