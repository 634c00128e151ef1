using System;

namespace Brivitro.Shared.Tools.Extensions
{
    /// <summary>
    /// Turns a sort direction (an enum with the members Ascending and Descending, such as the
    /// SqlClient SortOrder) into its SQL keyword. It works on the member name, so this assembly
    /// does not need the SQL client package.
    /// </summary>
    public static class SortOrderExtensions
    {
        /// <summary>
        /// "ASC" for Ascending, "DESC" for Descending and an empty string for any other member
        /// (Unspecified), which leaves the database's default order.
        /// </summary>
        public static string ToRawSql<TSortOrder>(this TSortOrder sortOrder) where TSortOrder : struct, Enum
        {
            switch (sortOrder.ToString())
            {
                case "Ascending":
                    return "ASC";
                case "Descending":
                    return "DESC";
                default:
                    return string.Empty;
            }
        }
    }
}
