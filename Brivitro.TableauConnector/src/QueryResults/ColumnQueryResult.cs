/*
 * Wraps one column's upstream columns connection in a single settable property.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class ColumnQueryResult
    {
        public UpstreamColumnsConnection UpstreamColumnsConnection { get; set; }
    }
}
