/*
 * Supplies a fixed description of eight catalog object kinds for import. Each kind has an external
 * type GUID, an external name, a service type label, an object type and a list of attributes.
 * GetModel builds the eight CatalogModel entries and reads one private static property per kind to
 * fill AttributesMapping. Each property read constructs a new list of eight CatalogAttributesModel
 * objects, with the same external attribute names in the same order, an empty BrivitroField and
 * the CommonRepository origin. Nothing is cached between calls, so no call order is required and
 * no state carries over. The alias pins CatalogModel to the Import.Models.Catalogs type, and the
 * static using lets CatalogAttributeOriginEnum appear unqualified.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using CatalogModel = Brivitro.Import.Models.Catalogs.CatalogModel;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Declares the object kinds this catalog service provides and, for each kind, the catalog
    /// attributes it brings in. The model is static data with no state of its own.
    /// </summary>
    internal class PurviewDataModel : Brivitro.App.Helpers.Catalogs.Interfaces.ICatalogServiceModel
    {
        /// <summary>
        /// Returns string.Empty on every read and has no setter, so this model names no main object
        /// type code. Nothing in GetModel reads this value, and none of the eight kinds is marked
        /// as the main one here. A caller that needs a main kind gets an empty string rather than
        /// null, so a null check alone will not detect that none is set.
        /// </summary>
        public string MainObjectTypeCode { get => string.Empty; }

        /// <summary>
        /// Every call builds fresh CatalogModel instances and fresh attribute lists, so a caller
        /// can change IsImported or the mappings without affecting later calls or other callers.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each entry is keyed by ExternalTypeGuid, and all entries share the same
            // ExternalServiceType. Changing a GUID makes the entry refer to a different catalog
            // type, so keep the GUIDs stable once data has been imported against them.
            return new List<CatalogModel>
            {
                new CatalogModel{ ExternalTypeGuid = "d00f735e-aefd-2d8a-8996-f172650b2c66", ExternalName = "Purview_Database", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewDatabaseattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Database },
                new CatalogModel{ ExternalTypeGuid = "4bd499b7-cf50-5cf3-a9c9-9ecf61599094", ExternalName = "Purview_DataPipeline", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewDatapipelineattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Database },
                new CatalogModel{ ExternalTypeGuid = "9e8d0137-b19b-017e-0c83-3023b1a5711c", ExternalName = "Purview_File", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewFileattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.File },
                new CatalogModel{ ExternalTypeGuid = "458a3417-ae69-120e-822b-0a347f16931c", ExternalName = "Purview_StoredProcedure", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewStoredprocedureattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Procedure },
                new CatalogModel{ ExternalTypeGuid = "ee699374-d9cf-e5d6-691a-f36bdec11917", ExternalName = "Purview_Report", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewReportattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.File },
                new CatalogModel{ ExternalTypeGuid = "835a532c-d941-cd21-f259-0746a90e6d8a", ExternalName = "Purview_Dashboard", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewDashboardattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.File },
                new CatalogModel{ ExternalTypeGuid = "2cdd0e73-4cfc-a24a-6262-c286caac0e35", ExternalName = "Purview_Folder", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewFolderattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Folder },
                new CatalogModel{ ExternalTypeGuid = "a3d799b7-a3e5-1598-1cbd-d10362e7038e", ExternalName = "Purview_Table", ExternalServiceType = "Purview Data", IsImported = true, AttributesMapping = PurviewTableattributes, ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Table }
            };
        }

        /// <summary>
        /// Defines the eight catalog attributes imported for databases. Every attribute comes from
        /// the common repository. The other kinds repeat this list entry for entry, so a change to
        /// one list leaves the others as they were unless each is edited too.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewDatabaseattributes
        {
            // The property body runs on each read and returns a new list every time, so edits made
            // by one consumer never reach another.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
		/// <summary>
		/// Holds the same eight attributes as the database kind, so the import treats pipelines and
		/// databases alike at the attribute level.
		/// </summary>
		private static List<CatalogAttributesModel> PurviewDatapipelineattributes
        {
            // GetModel also maps the pipeline kind to ObjectType.Database. Pipelines and databases
            // therefore match in both object type and attributes. Only ExternalTypeGuid and
            // ExternalName tell the two entries apart. Giving pipelines their own attributes means
            // editing this list. Giving them their own object type means changing the
            // ObjectTypeValue in GetModel.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
		/// <summary>
		/// Defines the attribute set imported for files. It is identical to the database list.
		/// </summary>
		private static List<CatalogAttributesModel> PurviewFileattributes
        {
            // Each entry sets BrivitroField to an empty string, so no external attribute is tied
            // to a named field in this model. Only the external name and the CommonRepository
            // origin are fixed here. Because every read returns fresh objects, filling in
            // BrivitroField on a list taken from one GetModel result leaves the next GetModel
            // result with empty fields again.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
		/// <summary>
		/// Defines the attribute set imported for stored procedures. GetModel gives this kind the
		/// Procedure object type.
		/// </summary>
		private static List<CatalogAttributesModel> PurviewStoredprocedureattributes
        {
            // The ExternalAttribute values are exact camel-case strings such as "qualifiedName"
            // and "userDescription". A change in case or spelling produces a different string
            // value, even though the list still has eight entries. The order here matches the
            // other seven lists. Any consumer that walks the lists in parallel sees the same
            // attribute at the same index, for example "owner" at index 3.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
		/// <summary>
		/// Reports use the same attribute set as files. GetModel also gives them the File object
		/// type.
		/// </summary>
		private static List<CatalogAttributesModel> PurviewReportattributes
        {
            // Three kinds receive ObjectType.File in GetModel: files, reports and dashboards.
            // Since all three also share this attribute set, their entries differ only in
            // ExternalTypeGuid and ExternalName. A report-only attribute belongs in this list
            // alone. Adding it to the file list would not reach reports, because each kind reads
            // its own property.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
		/// <summary>
		/// Dashboards share the report and file attribute set, and GetModel also gives them the
		/// File object type.
		/// </summary>
		private static List<CatalogAttributesModel> PurviewDashboardattributes
        {
            // Each read of this property allocates one list and eight attribute objects. A single
            // GetModel call reads all eight properties once, so it allocates eight lists and 8 × 8
            // = 64 attribute objects, plus the eight CatalogModel instances and the outer list.
            // Repeated calls repeat that work, since nothing is stored in a static field.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
		/// <summary>
		/// Defines the attribute set imported for folders. GetModel gives this kind the Folder
		/// object type.
		/// </summary>
		private static List<CatalogAttributesModel> PurviewFolderattributes
        {
            // The Folder object type is assigned only to this kind in GetModel. Adding an
            // attribute here gives folders nine entries while the other seven kinds keep eight,
            // because the lists are written out separately rather than built from a shared list.
            // Removing an entry likewise affects folders alone.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
		/// <summary>
		/// Defines the attribute set imported for tables. GetModel gives this kind the Table object
		/// type.
		/// </summary>
		private static List<CatalogAttributesModel> PurviewTableattributes
        {
            // Tables are the only kind given ObjectType.Table and are the last entry in the list
            // GetModel returns, at index 7 of 0 to 7. This attribute list is the same as the other
            // seven. It offers no table-specific attribute names, so any table detail beyond the
            // common eight is not requested by this model.
            get => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
                new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository },
            	new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CommonRepository }
            };
        }
    }
}
