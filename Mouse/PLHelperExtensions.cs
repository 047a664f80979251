using System;
using System.Windows.Forms;

namespace Mouse
{
    /// <summary>
    /// Lets a control hand its exceptions to PLHelper as this.HandleException(ex, ind).
    /// </summary>
    public static class PLHelperExtensions
    {
        /// <summary>
        /// Uses the Standard display style.
        /// </summary>
        public static void HandleException(this Control sender, Exception exception, ExceptionInd exceptionInd)
        {
            PLHelper.HandleException(sender, exception, exceptionInd);
        }
    }
}
