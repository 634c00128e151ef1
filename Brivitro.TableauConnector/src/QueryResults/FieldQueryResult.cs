/*
 * Holds one field's upstream fields connection in a settable property.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class FieldQueryResult
    {
        public UpstreamFieldsConnection UpstreamFieldsConnection { get; set; }
    }
}
