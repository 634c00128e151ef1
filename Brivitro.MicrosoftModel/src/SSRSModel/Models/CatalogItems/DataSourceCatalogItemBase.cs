/*
 * Base for shared and embedded data sources, adding connection details to the common catalog
 * fields; ExractConnectionString fills ConnectionString from a data-source contents response.
 */
namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
{
    public class DataSourceCatalogItemBase : CatalogItemBase
    {        
        public string ConnectionString { get; set; }
        public string Host { get; set; }

        public string DatabaseName { get; set; }

        public DataSourceCatalogItemBase(string id, string name, string path, string description)
            : base(id, name, path, description)
        {

        }

        /// <summary>
        /// ConnectionString becomes an empty string, never null, when the response, its Definition
        /// or the ConnectString is missing.
        /// </summary>
        public void ExractConnectionString(GetDataSourceContentsResponse response)
        {
            if (response != null && response.Definition?.ConnectString != null)
            {
                this.ConnectionString = response.Definition.ConnectString;
                return;
            }
            this.ConnectionString = string.Empty;
        }
    }
}
