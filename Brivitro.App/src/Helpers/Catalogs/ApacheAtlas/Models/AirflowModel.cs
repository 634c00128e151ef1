/*
 * Describes four fixed Airflow entity types (DAG, task, run operation and workspace) as catalog
 * models without contacting a catalog server. GetModel pairs each type with its own attribute list
 * and a fixed object type, and marks every model as imported. Each attribute list is a property
 * that builds new CatalogAttributesModel objects on every read, so each GetModel call returns
 * objects that share no state with earlier calls. Every attribute starts with an empty
 * BrivitroField and the standard-or-business-metadata origin, so a model's attribute names are
 * fixed here while their targets are set later.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using System.Collections.Generic;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Predefined workflow-orchestrator object types, each with a fixed set of attribute names to
    /// map.
    /// </summary>
    internal class AirflowModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns an empty string, so no Airflow entity type is marked as the main object type.
        /// </summary>
        public string MainObjectTypeCode { 
            // The getter holds no state and returns the same literal on every call, so no caller
            // can change the main object type through this class.
            get {
				return "";
			} }

        /// <summary>
        /// Expression-bodied properties build a fresh list on every access, so edits to one model's
        /// mappings never leak into another model or a later call.
        /// </summary>
        private static List<CatalogAttributesModel> AirflowDagAttributes => [
              new CatalogAttributesModel {
// BrivitroField starts empty and is filled later by the user's mapping; UpdateCustomFieldsIds
// matches custom field titles against this value.
ExternalAttribute = "description",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "displayName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "name",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "owner",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "qualifiedName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedFrom",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedTo",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "userDescription",
BrivitroField = ""

, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
];

        /// <summary>
        /// The task list has fourteen entries. It keeps all eight DAG attribute names and adds
        /// errorMessage, inputs, namespace, outputs, query and status, which describe a single
        /// step's execution and data flow.
        /// </summary>
        private static List<CatalogAttributesModel> AirflowTaskAttributes => [
				new CatalogAttributesModel {
// Entries in each list are sorted alphabetically by ExternalAttribute. UpdateCustomFieldsIds sets
// each entry's index from that entry's own BrivitroField only, so reordering entries does not
// change which custom field an entry receives.
ExternalAttribute = "description",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "displayName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "errorMessage",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "inputs",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "name",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "namespace",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "outputs",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "owner",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "qualifiedName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "query",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedFrom",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedTo",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "status",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "userDescription",
BrivitroField = ""

, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
];
        /// <summary>
        /// The run-operation list has thirteen entries. Compared with the task list it adds
        /// columnMapping and drops namespace and query; errorMessage, inputs, outputs and status
        /// stay. Adding or removing a name here changes only this type's mappings, because each
        /// list is built separately.
        /// </summary>
        private static List<CatalogAttributesModel> AirflowRunOperationAttributes => [
				new CatalogAttributesModel {
// columnMapping appears in no other Airflow list, so it can be mapped only on run-operation
// models.
ExternalAttribute = "columnMapping",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "description",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "displayName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "errorMessage",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "inputs",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "name",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "outputs",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "owner",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "qualifiedName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedFrom",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedTo",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "status",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "userDescription",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}];
		/// <summary>
		/// The workspace list uses the same eight attribute names as the DAG list, but builds its
		/// own objects. A mapping set on a workspace attribute therefore never shows up on a DAG
		/// attribute of the same name.
		/// </summary>
		private static List<CatalogAttributesModel> AirflowWorkspaceAttributes => [
				new CatalogAttributesModel {
// Worked example for the mapping step: if the user sets this entry's BrivitroField to "Steward"
// and the custom field dictionary is {4: "Steward", 7: "Steward"}, UpdateCustomFieldsIds gives it
// index 4. That is the first match in the dictionary's enumeration. If no title matches, the index
// is null.
ExternalAttribute = "description",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "displayName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "name",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "owner",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "qualifiedName",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedFrom",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "replicatedTo",
BrivitroField = ""
, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
,new CatalogAttributesModel {
ExternalAttribute = "userDescription",
BrivitroField = ""

, AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogStandardOrBusinessMetadataAttribute
}
];

        /// <summary>
        /// Returns four models, one per Airflow type, with ExternalServiceType "Airflow" on each.
        /// The DAG maps to Process and the task to ProcessChild, so tasks sit under DAGs in the
        /// object hierarchy. Run operation and workspace get their own catalog-specific object
        /// types. ObjectTypeValue is assigned here directly, not derived from the entity name as in
        /// the live import path. Because the expression body runs on every call, callers may change
        /// the returned models and their attribute lists without affecting later calls.
        /// </summary>
        public List<CatalogModel> GetModel() => [
        new CatalogModel
        {
            // ExternalTypeGuid and ExternalName identify the catalog type; changing either may
            // break matching with models that are already stored.
            ExternalTypeGuid = "58a552eb-8dae-7860-f658-af09e1640306",
            ExternalName = "airflow_dag",
            ExternalServiceType = "Airflow",
            AttributesMapping = AirflowDagAttributes,
            IsImported = true,
            ObjectTypeValue = ObjectType.Process,
        },
new CatalogModel
{
    ExternalTypeGuid = "6398c302-e0d5-b2a0-7404-543bd9d62b8c",
    ExternalName = "airflow_task",
    ExternalServiceType = "Airflow",
    AttributesMapping = AirflowTaskAttributes,
    IsImported = true,
    ObjectTypeValue = ObjectType.ProcessChild,
},
new CatalogModel
{
    ExternalTypeGuid = "1833d6fb-e3ee-07d9-1372-0559dd28b382",
    ExternalName = "airflow_run_operation",
    ExternalServiceType = "Airflow",
    AttributesMapping = AirflowRunOperationAttributes,
    IsImported = true,
    ObjectTypeValue = ObjectType.CatalogAirflowRunOperation,
},
new CatalogModel
{
    ExternalTypeGuid = "23e26ab4-b00a-39f3-926c-37bd861a65c0", 
    ExternalName = "airflow_workspace", 
    ExternalServiceType = "Airflow",
    AttributesMapping = AirflowWorkspaceAttributes,
    IsImported = true,
    ObjectTypeValue = ObjectType.CatalogAirflowWorkspace,
},
];

	}
}
