namespace Parsers.Domain
{
    /// <summary>
    /// One SET pair of an update: First is the updated column, Second the value it gets.
    /// </summary>
    public record UpdateColumn<TFirst, TSecond>(TFirst First, TSecond Second);
}
