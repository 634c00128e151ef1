/*
 * Holds a data source connection taken from the embedded data sources property.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class EmbeddedDatasourcesConnectionQueryResult
    {
        public DatasourcesConnection EmbeddedDatasourcesConnection { get; set; }
    }
}
