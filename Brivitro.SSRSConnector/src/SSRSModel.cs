using Brivitro.MicrosoftModel.SSRSModel;
using Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems;
using System;
using System.Collections.Generic;
using Report = Brivitro.MicrosoftModel.PowerBiModel.Models.Report;
using SharedDataSetCatalogItem = Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems.SharedDataSetCatalogItem;

namespace Brivitro.SSRSConnector
{
    /// <summary>
    /// Everything read from one report server: the catalog sorted by kind, the data sources and data
    /// sets embedded in reports, and the paths of items that could not be read.
    /// </summary>
    public class SSRSModel
    {
        public List<ReportCatalogItem> Reports { get; } = new List<ReportCatalogItem>();
        public List<Report> ReportsPowerBI { get; } = new List<Report>();
        public List<SharedDataSourceCatalogItem> SharedDataSources { get; } = new List<SharedDataSourceCatalogItem>();
        public List<DataSetCatalogItemBase> SharedDataSets { get; } = new List<DataSetCatalogItemBase>();
        public List<EmbeddedDataSourceCatalogItem> EmbeddedDataSources { get; } = new List<EmbeddedDataSourceCatalogItem>();
        public List<EmbeddedDataSetCatalogItem> EmbeddedDataSets { get; } = new List<EmbeddedDataSetCatalogItem>();

        public List<string> NotDownloadedReports { get; } = new List<string>();
        public List<string> NotDownloadedDataSets { get; } = new List<string>();
        public List<string> NotDownloadedReportsContent { get; } = new List<string>();
        public List<string> NotDownloadedDataSetsContent { get; } = new List<string>();

        /// <summary>
        /// Sorts the catalog items by type; folders and other kinds are not kept. Reports link to the
        /// web portal, e.g. "/Sales/Q1" gives "{portal}/report/Sales/Q1".
        /// </summary>
        public SSRSModel(IEnumerable<CatalogItem> catalogItems, string webPortalUrl)
        {
            if (catalogItems == null)
            {
                return;
            }

            string portalUrl = webPortalUrl?.TrimEnd('/') ?? string.Empty;
            foreach (var item in catalogItems)
            {
                switch (item?.TypeName)
                {
                    case "Report":
                        Reports.Add(new ReportCatalogItem(item.ID, item.Name, item.Path, item.Description, $"{portalUrl}/report{EscapePath(item.Path)}"));
                        break;
                    case "DataSource":
                        SharedDataSources.Add(new SharedDataSourceCatalogItem(item.ID, item.Name, item.Path, item.Description));
                        break;
                    case "DataSet":
                        SharedDataSets.Add(new SharedDataSetCatalogItem(item.ID, item.Name, item.Path, item.Description));
                        break;
                    case "PowerBIReport":
                        ReportsPowerBI.Add(new Report
                        {
                            Guid = item.ID,
                            Title = item.Name,
                            ReportUrl = $"{portalUrl}/powerbi{EscapePath(item.Path)}"
                        });
                        break;
                }
            }
        }

        /// <summary>
        /// Escapes each segment of a catalog path for a URL, keeping the slashes.
        /// </summary>
        private static string EscapePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            return string.Join("/", Array.ConvertAll(path.Split('/'), Uri.EscapeDataString));
        }
    }
}
