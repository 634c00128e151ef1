/*
 * Declares a fixed set of Spark object types for catalog mapping, as data with no logic. GetModel
 * returns ten CatalogModel entries, each tying an external name and GUID to an internal ObjectType
 * and to a list of attribute mappings. Each attribute list comes from its own private static
 * expression-bodied property, so every read, and therefore every GetModel call, builds fresh
 * objects that a caller may change without affecting later calls. The class holds no fields and no
 * state, so its members can be called in any order and any number of times. Every attribute entry
 * uses the ATTRIBUTES origin, and every type entry is tagged spark and flagged IsImported.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with no constructor and no instance state, so every instance
    /// yields the same content. With no access modifier, a top-level class is internal and visible
    /// only inside its own assembly.
    /// </summary>
    class SparkModel : ICatalogServiceModel
    {
        /// <summary>
        /// Has no setter and no backing field; each read returns string.Empty, the same for every
        /// instance and every call.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds the list anew on each call, with ten entries in a fixed order that callers
        /// receive as is. Each entry reads its AttributesMapping property at that moment, and that
        /// read constructs a new attribute list, so two calls never share CatalogAttributesModel
        /// objects. ExternalName values are all distinct, as are the GUIDs, but ObjectTypeValue
        /// repeats: spark_column_lineage, spark_ml_model and spark_ml_pipeline all map to
        /// ETL_LINEAGE, so only the name or GUID tells those three apart.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Target-typed new() creates each CatalogModel. All ten set ExternalServiceType to
            // spark and IsImported to true, so entries differ only in GUID, name, attribute list
            // and ObjectTypeValue. A new type needs its own GUID, since all ten here differ, and
            // its own attribute property. Follow the existing pairing, for example spark_table
            // with SparkTableAttributes and ObjectType.Table.
            return new List<CatalogModel>()
            {
                new(){ExternalTypeGuid = "7e56a37f-de72-400b-9395-0a50930ec259", ExternalName = "spark_column", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkColumnAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
                new(){ExternalTypeGuid = "c67fd17b-abd7-4219-8d67-b74887a18223", ExternalName = "spark_table", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkTableAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table },
                new(){ExternalTypeGuid = "f684d0bf-8af6-4091-964e-72e3c0bc6e4d", ExternalName = "spark_column_lineage", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkColumnLineageAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ETL_LINEAGE },
                new(){ExternalTypeGuid = "3f24f3b4-a7cc-4ac8-af35-621f91e0e561", ExternalName = "spark_ml_model", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkMlModelAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ETL_LINEAGE },
                new(){ExternalTypeGuid = "e7ea6b67-8f45-4779-bc97-f31f9827f557", ExternalName = "spark_storagedesc", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkStoragedescAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View },
                new(){ExternalTypeGuid = "e467a648-29c4-46f4-a18e-876b9f49538e", ExternalName = "spark_process", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkProcessAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ETL_PACKAGE },
                new(){ExternalTypeGuid = "4796ba79-17ab-4886-8d72-238081b9182d", ExternalName = "spark_ml_pipeline", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkMlPipelineAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ETL_LINEAGE },
                new(){ExternalTypeGuid = "a5ad024b-948b-4d70-8972-3d54e6e95b8e", ExternalName = "spark_application", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkApplicationAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Function},
                new(){ExternalTypeGuid = "83ed3f9b-ce24-432b-95ea-805d35ae3f42", ExternalName = "spark_ml_directory", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkMlDirectoryAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PROJECT },
                new(){ExternalTypeGuid = "158fd42b-7ada-479b-a608-5adf7dccbb59", ExternalName = "spark_db", ExternalServiceType = "spark", IsImported = true, AttributesMapping = SparkDbAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ROLE}
            };
        }

        /// <summary>
        /// Eleven keys for spark_column. The four column-specific keys, type, nullable, metadata
        /// and comment, come first. They are followed by the seven keys that close nine of the ten
        /// lists here, always in this order: description, owner, displayName, userDescription,
        /// qualifiedName, replicatedFrom, replicatedTo. Because the property body is new(), each
        /// read allocates a new list and new entries, so changes made through one read are not seen
        /// by the next.
        /// </summary>
        private static List<CatalogAttributesModel> SparkColumnAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "nullable", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "metadata", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Nineteen keys for spark_table, the longest list in the class. Twelve table-specific keys
        /// come before the shared seven, and comment sits among them rather than just before
        /// description as in the column list. A List keeps insertion order, so anyone iterating
        /// sees tableType first and replicatedTo last. ownerType and parameters also appear in the
        /// database list, and parameters in the storage list, each as separate objects.
        /// </summary>
        private static List<CatalogAttributesModel> SparkTableAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "tableType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "provider", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "partitionColumnNames", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "bucketSpec", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "ownerType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "parameters", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "unsupportedFeatures", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "viewOriginalText", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "schemaDesc", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "partitionProvider", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Nine keys for spark_column_lineage: inputs and outputs, then the shared seven. The same
        /// inputs and outputs pair, in the same order, also opens the tail of the process and
        /// application lists. Those are separate objects, so editing one list never alters another.
        /// </summary>
        private static List<CatalogAttributesModel> SparkColumnLineageAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Eight keys for spark_ml_model: extra, then the shared seven. The content matches
        /// SparkMlPipelineAttributes key for key. The two lists are still built independently, so a
        /// change here must be repeated there if both types are meant to stay alike.
        /// </summary>
        private static List<CatalogAttributesModel> SparkMlModelAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "extra", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Nine keys for spark_storagedesc. It is the one list that lacks description, owner,
        /// displayName and userDescription, and it ends with only qualifiedName, replicatedFrom and
        /// replicatedTo. The six leading keys describe storage: location, inputFormat,
        /// outputFormat, serde, compressed and parameters. location is also in the database list
        /// and parameters in the table and database lists.
        /// </summary>
        private static List<CatalogAttributesModel> SparkStoragedescAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "location", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "inputFormat", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "outputFormat", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "serde", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "compressed", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "parameters", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Fifteen keys for spark_process: six process-specific keys, then inputs and outputs, then
        /// the shared seven. The user key here is spelled currUser, while the application list uses
        /// currentUser. Both are plain string literals, so renaming one leaves the other untouched.
        /// Count check: 6 + 2 + 7 = 15.
        /// </summary>
        private static List<CatalogAttributesModel> SparkProcessAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "executionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "currUser", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "remoteUser", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "details", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "sparkPlanDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "queryText", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Eight keys for spark_ml_pipeline: extra, then the shared seven. It is identical in
        /// content to SparkMlModelAttributes but built separately. GetModel maps this type to
        /// ETL_LINEAGE, the same ObjectType as the model and column-lineage types.
        /// </summary>
        private static List<CatalogAttributesModel> SparkMlPipelineAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "extra", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Eleven keys for spark_application: currentUser, remoteUser, inputs and outputs, then the
        /// shared seven. remoteUser also appears in the process list, with the same spelling there.
        /// Count check: 4 + 7 = 11.
        /// </summary>
        private static List<CatalogAttributesModel> SparkApplicationAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "currentUser", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "remoteUser", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Nine keys for spark_ml_directory: uri and directory, then the shared seven. GetModel
        /// pairs this list with ObjectType.PROJECT, the only entry using that value.
        /// </summary>
        private static List<CatalogAttributesModel> SparkMlDirectoryAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "uri", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "directory", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };

        /// <summary>
        /// Eleven keys for spark_db: location, clusterName, parameters and ownerType, then the
        /// shared seven. clusterName appears in no other list here. GetModel pairs this list with
        /// ObjectType.ROLE, the last of the ten entries. Count check: 4 + 7 = 11.
        /// </summary>
        private static List<CatalogAttributesModel> SparkDbAttributes => new()
        {
            new CatalogAttributesModel() {ExternalAttribute = "location", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "clusterName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "parameters", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "ownerType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
            new CatalogAttributesModel() {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ATTRIBUTES},
        };
    }
}
