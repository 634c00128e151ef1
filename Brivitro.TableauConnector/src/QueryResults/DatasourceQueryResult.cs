/*
 * Holds the fields connection that belongs to one data source result.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class DatasourceQueryResult
    {
        public FieldsConnection FieldsConnection { get; set; }
    }
}
