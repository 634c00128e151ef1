/*
 * Holds one table's ColumnsConnection, which can page in further columns.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class TableQueryResult
    {
        public ColumnsConnection ColumnsConnection { get; set; }
    }
}
