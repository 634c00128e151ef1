// Stand-in for the CronExpressionDescriptor package: the options the project sets.
namespace CronExpressionDescriptor
{
    /// <summary>
    /// Options for <see cref="ExpressionDescriptor.GetDescription(string, Options)"/>.
    /// </summary>
    public class Options
    {
        public bool ThrowExceptionOnParseError { get; set; } = true;

        /// <summary>
        /// Kept for the package's signature; the stand-in writes the same text either way.
        /// </summary>
        public bool Verbose { get; set; }

        /// <summary>
        /// True: day of week 0 is Sunday; false: 1 is Sunday.
        /// </summary>
        public bool DayOfWeekStartIndexZero { get; set; } = true;

        public bool? Use24HourTimeFormat { get; set; }

        /// <summary>
        /// The stand-in writes English only; any locale gives English text.
        /// </summary>
        public string Locale { get; set; }
    }
}
