/*
 * Holds a lineage columns connection under the property named ColumnsConnection.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class LineageColumnsConnectionQueryResult
    {
        public LineageColumnsConnection ColumnsConnection { get; set; }
    }
}
