/*
 * Describes two SQL Server Integration Services catalog types, each paired with a fixed GUID, an
 * external name, an internal object type and a list of external attributes to read. GetModel
 * assembles both entries from static expression-bodied attribute properties, so each call returns
 * independent objects and no state is shared between calls.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Internal class, because it has no access modifier. It holds no instance state, so every
    /// instance gives the same results.
    /// </summary>
    class SqlServerIntegrationServicesModel : ICatalogServiceModel
	{
        /// <summary>
        /// Yields string.Empty on every read, so no main object type code is picked between the two
        /// types.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;
        /// <summary>
        /// Returns a fresh two-element list on each call, with ssis_package_process first and
        /// ssis_package second. Each entry's attribute list is also rebuilt per call.
        /// </summary>
        public List<CatalogModel> GetModel()
		{
			// Unlike the Spark types, each entry here maps to its own dedicated object type,
			// SsisPackageProcess or SsisPackage. ObjectTypeValue alone is therefore enough to
			// distinguish the two. Both entries share the same ExternalServiceType literal and are
			// marked as imported.
			return new List<CatalogModel> {
					new CatalogModel { ExternalTypeGuid = "86316cc5-78b6-dea4-dbf7-2d0f3d3589b9", ExternalName = "ssis_package_process", ExternalServiceType = "SQL Server Integration Services", IsImported = true, AttributesMapping = SsisPackageProcessattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SsisPackageProcess },
					new CatalogModel { ExternalTypeGuid = "fd27d941-92e0-de1c-04b4-a9e59d57e68c", ExternalName = "ssis_package", ExternalServiceType = "SQL Server Integration Services", IsImported = true, AttributesMapping = SsisPackageattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SsisPackage }
			};
		}
		/// <summary>
		/// Attributes read for ssis_package_process. This is the same 13-name set used for
		/// spark_run_operation, with empty BrivitroField values and Default origins.
		/// </summary>
		static List<CatalogAttributesModel> SsisPackageProcessattributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default }
        };
        /// <summary>
        /// Attributes read for ssis_package, in alphabetical order, 9 entries. Compared with the
        /// 13-name spark_job set, it drops errorMessage, inputs, namespace, outputs and status, and
        /// adds lastRunTime: 13 - 5 + 1 = 9. Each entry has an empty BrivitroField and a Default
        /// origin, and the expression body rebuilds the list on every access.
        /// </summary>
        static List<CatalogAttributesModel> SsisPackageattributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "lastRunTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default }
        };
	}
}
