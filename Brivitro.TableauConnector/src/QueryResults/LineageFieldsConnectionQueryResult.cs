/*
 * Holds a lineage fields connection under the property named FieldsConnection.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class LineageFieldsConnectionQueryResult
    {
        public LineageFieldsConnection FieldsConnection { get; set; }
    }
}
