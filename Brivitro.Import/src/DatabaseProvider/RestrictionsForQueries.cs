using Brivitro.Import.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.DatabaseProvider
{
    public static class RestrictionsForQueries
    {
        /// <summary>
        /// Joins the names of the rows as SQL string literals for an IN list, e.g. 'orders','o''hara'
        /// (a quote inside a name is doubled). No rows give an empty string.
        /// </summary>
        public static string JoinObjectsNames(IEnumerable<ObjectRow> rows)
        {
            return string.Join(",", rows.Select(row => "'" + (row.Name ?? string.Empty).Replace("'", "''") + "'"));
        }
    }
}
