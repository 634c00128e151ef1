/*
 * Lists table results, each carrying its own paged columns connection.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class TablesQueryResult
    {
        public List<TableQueryResult> Tables { get; set; }
    }
}
