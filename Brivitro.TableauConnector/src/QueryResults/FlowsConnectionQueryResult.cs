/*
 * Wraps a flows connection in a single settable property, with no logic.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class FlowsConnectionQueryResult
    {
        public FlowsConnection FlowsConnection { get; set; }
    }
}
