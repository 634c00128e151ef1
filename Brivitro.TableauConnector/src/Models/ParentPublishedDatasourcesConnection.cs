using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The published datasources an embedded datasource is built on.
    /// </summary>
    public class ParentPublishedDatasourcesConnection
    {
        public List<Datasource> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
