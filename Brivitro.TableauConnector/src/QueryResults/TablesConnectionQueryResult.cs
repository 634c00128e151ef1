/*
 * Wraps a tables connection in a single settable property, with no logic.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class TablesConnectionQueryResult
    {
        public TablesConnection TablesConnection { get; set; }
    }
}
