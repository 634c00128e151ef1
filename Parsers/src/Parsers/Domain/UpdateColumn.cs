namespace Parsers.Domain
{
    /// <summary>
    /// One SET pair of an update: First is the updated column, Second the value it gets.
    /// </summary>
    public record UpdateColumn<TFirst, TSecond>(TFirst First, TSecond Second)
    {
        /// <summary>
        /// The updated column (First).
        /// </summary>
        public TFirst Target => First;

        /// <summary>
        /// The value the column gets (Second).
        /// </summary>
        public TSecond Value => Second;
    }
}
