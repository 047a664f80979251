/*
 * Groups seven independent string lists, each created empty when the object is built, so callers
 * can add entries to any of them without a null check.
 */
using System;
using System.Collections.Specialized;

namespace Mouse
{
    public class FilterContent
    {
        public StringCollection Action = new StringCollection();
        public StringCollection Module = new StringCollection();
        public StringCollection Program = new StringCollection();
        public StringCollection ServiceName = new StringCollection();
        public StringCollection SID = new StringCollection();
        public StringCollection UserName = new StringCollection();
        public StringCollection Role = new StringCollection();

        public FilterContent()
        {
        }
    }
}
