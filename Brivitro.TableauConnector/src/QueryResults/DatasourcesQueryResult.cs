/*
 * Lists data source results, each carrying its own fields connection.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class DatasourcesQueryResult
    {
        public List<DatasourceQueryResult> Datasources { get; set; }
    }
}
