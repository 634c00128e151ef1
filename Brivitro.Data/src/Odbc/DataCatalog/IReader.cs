/*
 * Describes a reader over a data catalog that counts and enumerates its tables, views and columns,
 * with table and view counts keyed by string.
 */
using Brivitro.Data.Odbc.DataCatalog.Objects;
using System.Collections.Generic;

namespace Brivitro.Data.Odbc.DataCatalog
{
    public interface IReader
    {
        Dictionary<string, int> CountTables();
        IEnumerable<Table> FindTables();
        Dictionary<string, int> CountViews();
        IEnumerable<View> FindViews();
        int CountColumns();
        IEnumerable<Column> FindColumns();
    }
}
