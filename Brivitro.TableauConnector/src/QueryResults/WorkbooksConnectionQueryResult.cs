/*
 * Wraps a workbooks connection in a single settable property, with no logic.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class WorkbooksConnectionQueryResult
    {
        public WorkbooksConnection WorkbooksConnection { get; set; }
    }
}
