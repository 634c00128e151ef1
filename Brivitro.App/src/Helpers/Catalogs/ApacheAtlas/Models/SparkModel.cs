/*
 * Describes three Spark catalog types so a caller can learn how each one is named externally,
 * identified, mapped to an internal object type and which attributes to read for it. GetModel
 * assembles the three CatalogModel entries, and each entry takes its AttributesMapping from one of
 * the static expression-bodied properties below. Nothing is cached or shared. Every GetModel call
 * builds fresh model objects and fresh attribute lists, so callers need no particular call order.
 * Each attribute entry carries only an external attribute name; the internal field binding is left
 * empty.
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
    /// Top-level class with no access modifier, so it is internal to its assembly. It holds no
    /// instance fields, which makes any two instances behave the same and lets each call stand
    /// alone.
    /// </summary>
    class SparkModel : ICatalogServiceModel
    {
        /// <summary>
        /// Expression-bodied, so every read yields string.Empty. No main object type code is chosen
        /// among the three types built by GetModel.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;
        /// <summary>
        /// Builds a new three-element list on each call, in this order: spark_job,
        /// spark_run_operation, openlineage_spark_application. AttributesMapping reads
        /// expression-bodied properties, so each call also gets newly built attribute lists. A
        /// caller that edits a returned mapping therefore does not change later results. The GUIDs
        /// and names are literals fixed in code, so changing a type's identity means editing the
        /// entries here.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // ExternalServiceType is the same "Spark" literal on all three entries, so a change to
            // it must be made three times. ObjectTypeValue maps spark_job to Job, but
            // spark_run_operation and openlineage_spark_application both map to Report. Code that
            // switches only on ObjectTypeValue cannot tell those two apart and must also check
            // ExternalName or ExternalTypeGuid. IsImported is true on all three entries.
            return new List<CatalogModel> {
                    new CatalogModel { ExternalTypeGuid = "edd67425-7a59-0c2a-2a27-a02354d59778", ExternalName = "spark_job", ExternalServiceType = "Spark", IsImported = true, AttributesMapping = SparkJobattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Job },
                    new CatalogModel { ExternalTypeGuid = "8a12b706-cfe7-7836-79af-8cdd9b93e7eb", ExternalName = "spark_run_operation", ExternalServiceType = "Spark", IsImported = true, AttributesMapping = SparkRunOperationattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Report },
                    new CatalogModel { ExternalTypeGuid = "28db7de3-4be2-01a6-e75a-986025d80853", ExternalName = "openlineage_spark_application", ExternalServiceType = "Spark", IsImported = true, AttributesMapping = OpenlineageSparkApplicationattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Report }
            };
        }
        /// <summary>
        /// Attributes read for spark_job, in alphabetical order. BrivitroField is empty on every
        /// entry and AttributeOrigin is always Default, so no attribute here is bound to a named
        /// field. The property has an expression body, so each read builds a new list rather than
        /// sharing one instance.
        /// </summary>
        static List<CatalogAttributesModel> SparkJobattributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "namespace", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default }
        };
        /// <summary>
        /// Attributes read for spark_run_operation. This is the spark_job set minus namespace and
        /// plus columnMapping, giving 13 entries in alphabetical order. Each entry has an empty
        /// BrivitroField and a Default origin. A new list is built on every access.
        /// </summary>
        static List<CatalogAttributesModel> SparkRunOperationattributes => new List<CatalogAttributesModel>()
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
        /// Attributes read for openlineage_spark_application. This is the spark_job set minus
        /// namespace and plus currentUser and remoteUser, giving 14 entries in alphabetical order.
        /// Each entry has an empty BrivitroField and a Default origin.
        /// </summary>
        static List<CatalogAttributesModel> OpenlineageSparkApplicationattributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel { ExternalAttribute = "currentUser", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "remoteUser", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default }
        };
    }
}
