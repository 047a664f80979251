/*
 * Acts as its own formatter, writing each argument as its uppercased ToString text and ignoring
 * the format string.
 */
using System;

namespace Mouse
{
    class CustomFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type type)
        {
            return this;
        }
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            return arg.ToString().ToUpper();
        }
    }
}
