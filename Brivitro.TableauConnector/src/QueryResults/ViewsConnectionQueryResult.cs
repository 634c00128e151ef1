/*
 * Wraps a views connection in a single settable property, with no logic.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class ViewsConnectionQueryResult
    {
        public ViewsConnection ViewsConnection { get; set; }
    }
}
