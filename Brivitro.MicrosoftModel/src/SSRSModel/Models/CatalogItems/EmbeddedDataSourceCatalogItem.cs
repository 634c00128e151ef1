/*
 * A data source defined inside a report, keeping a link in ParentReport back to the report that
 * holds it.
 */
namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
{
    public class EmbeddedDataSourceCatalogItem : DataSourceCatalogItemBase
    {
        public ReportCatalogItem ParentReport { get; set; }
        public EmbeddedDataSourceCatalogItem(string id, string name, string path, string description, ReportCatalogItem parentReport)
           : base(id, name, path, description)
        {
            this.ParentReport = parentReport;
        }
    }
}
