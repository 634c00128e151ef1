/*
 * Holds a data source connection taken from the published data sources property.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class PublishedDatasourcesConnectionQueryResult
    {
        public DatasourcesConnection PublishedDatasourcesConnection { get; set; }
    }
}
