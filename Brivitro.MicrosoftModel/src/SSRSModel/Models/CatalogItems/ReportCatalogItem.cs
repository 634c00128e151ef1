/*
 * Catalog entry for a report, holding its URL, the parsed report definition in ReportModel, and
 * dictionaries of the data sources and datasets it refers to, which start empty and keep one
 * instance for the item's lifetime.
 */
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
{
    public class ReportCatalogItem : CatalogItemBase
    {
        public string Url { get; protected set; }

        public Dictionary<string, DataSourceCatalogItemBase> DataSourceReferences { get; private set; } = new Dictionary<string, DataSourceCatalogItemBase>();

        public Dictionary<string, DataSetCatalogItemBase> DataSetReferences { get; private set; } = new Dictionary<string, DataSetCatalogItemBase>();

        public ReportContents ReportModel { get; set; }

        public ReportCatalogItem(string id, string name, string path, string description, string url)
            : base(id, name, path, description)
        {
            this.Url = url;
        }
    }
}
