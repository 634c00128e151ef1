/*
 * String labels that tell apart plain, foreign, common-table-expression and derived tables.
 */
namespace Parsers.Domain
{
    internal static class TableSubtype
    {
        internal const string TABLE = "TABLE";
        internal const string FOREIGN_TABLE = "FOREIGN_TABLE";
        internal const string CTE = "CTE";
        internal const string DERIVED_TABLE = "DERIVED_TABLE";
    }
}
