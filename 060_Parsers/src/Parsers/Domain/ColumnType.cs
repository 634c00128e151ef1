namespace Parsers.Domain
{
    /// <summary>
    /// Says what a result column is made from, such as a table reference, a constant or a function
    /// call.
    /// </summary>
    public enum ColumnType
    {
        Unknown,
        Result,
        Reference,
        Query,
        Const,
        Expression,
        Function,
        Star,
        Variable,
        Sequence,
        DateOrTime
    }
}
