/*
 * Builds the synchronization record for one SSRS catalog item or one Power BI report published to
 * the report server. Both constructors store the database name and the custom-field list first and
 * then call the matching Initialize overload. That overload fills the name, type, subtype,
 * identifier and URL, then hands off to the base class's parameterless Initialize.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.SSRSModel.Models
{
    public class ObjectSynchronizationSSRSObject : ObjectSynchronizationReportLikeObject
    {
        public ObjectSynchronizationSSRSObject(CatalogItemBase catalogItem, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            DatabaseName = databaseName;
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(catalogItem);
        }

        public ObjectSynchronizationSSRSObject(Report reportPowerBi, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            DatabaseName = databaseName;
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(reportPowerBi);
        }

        /// <summary>
        /// Maps a catalog item by its runtime type. Reports get the Report type and SSRS subtype
        /// plus their URL. Dataset items get the Dataset type, their schema and their query as the
        /// definition. Any other item kind leaves Type, Subtype, Url and Definition unset here.
        /// </summary>
        private void Initialize(CatalogItemBase catalogItem)
        {
            Name = catalogItem.Name;
            Schema = string.Empty;

            if (catalogItem is ReportCatalogItem reportCatalogItem)
            {
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report);
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report, SharedObjectSubtypeEnum.ObjectSubtype.SSRS);
                Url = reportCatalogItem.Url;
            }
            else if(catalogItem is DataSetCatalogItemBase dataSetCatalogItem)
            {
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset);
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset, SharedObjectSubtypeEnum.ObjectSubtype.SSRSDataSet);
                // A null schema becomes an empty string, so Schema is never null after this
                // method.
                Schema = dataSetCatalogItem.Schema ?? string.Empty;
                Definition = dataSetCatalogItem.Query;
            }

            Description = catalogItem.Description;
            ExternalId = catalogItem.Id;

            Initialize();
        }
        /// <summary>
        /// Power BI reports always map to the Report type with the SSRSPowerBiReport subtype. Their
        /// Guid becomes the external id. Description is not set on this path.
        /// </summary>
        private void Initialize(Report reportPowerBi)
        {
            Name = reportPowerBi.Title;
            Schema = string.Empty;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report, SharedObjectSubtypeEnum.ObjectSubtype.SSRSPowerBiReport);
            ExternalId = reportPowerBi.Guid;
            Url = reportPowerBi.ReportUrl;

            Initialize();
        }
    }
}
