// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Azure.Databricks.Client
{
    /// <summary>
    /// The Unity Catalog part of the workspace API.
    /// </summary>
    public class UnityCatalogApiClient
    {
        internal UnityCatalogApiClient(DatabricksClient client)
        {
            Catalogs = new CatalogsApiClient(client);
            Schemas = new SchemasApiClient(client);
            Tables = new TablesApiClient(client);
            Lineage = new LineageApiClient(client);
            ExternalLocations = new ExternalLocationsApiClient(client);
        }

        public CatalogsApiClient Catalogs { get; }

        public SchemasApiClient Schemas { get; }

        public TablesApiClient Tables { get; }

        public LineageApiClient Lineage { get; }

        public ExternalLocationsApiClient ExternalLocations { get; }
    }
}
