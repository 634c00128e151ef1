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
        DateOrTime,
        /// <summary>
        /// Type not set yet (the same value as Unknown).
        /// </summary>
        Undefined = Unknown,
        /// <summary>
        /// A function call whose arguments are not column references.
        /// </summary>
        NamedFunction,
        /// <summary>
        /// A column that stands for a whole table.
        /// </summary>
        Table
    }
}
