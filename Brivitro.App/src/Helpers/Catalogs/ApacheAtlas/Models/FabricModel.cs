/*
 * Builds a fixed description of 28 external types whose ExternalServiceType is "Fabric". Each type
 * gets a GUID, a name, an object kind, an import flag, an optional parent GUID and a list of
 * attribute names. GetModel assembles the result by reading one private static attribute property
 * per entry, so each entry's list comes from its own property. MainObjectTypeCode is a second,
 * separate string that must name one of those entries. Nothing is cached or stored between reads,
 * so GetModel and MainObjectTypeCode may be called in any order and any number of times, each time
 * with equal results.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Holds only literal data: no fields, no constructor logic, no I/O and no state kept between
    /// calls, so every instance returns an equal model. Every CatalogAttributesModel in this class
    /// has the same shape and the same AttributeOrigin, AtlasProperty; they differ only in
    /// ExternalAttribute. Being internal, the class is reachable only from its own assembly. No
    /// list here is built from another. An attribute name that several types share must therefore
    /// be changed in each list that carries it.
    /// </summary>
    internal class FabricModel : ICatalogServiceModel
    {
        /// <summary>
        /// Equals the ExternalName of the entry that uses FabricWorkspaceAttributes, which is
        /// imported as View and has no parent link. The two strings are separate literals. Renaming
        /// that entry's ExternalName without changing this value leaves MainObjectTypeCode naming a
        /// type that GetModel no longer returns.
        /// </summary>
        public string MainObjectTypeCode => "fabric_workspace";

        /// <summary>
        /// Every call builds a new list. Every attribute property below is expression-bodied, so
        /// each call also builds new attribute lists: 28 CatalogModel objects and 426
        /// CatalogAttributesModel objects in all. That total is the sum 15 + 21 + 17 + 16 + 14 + 4
        /// + 19 + 20 + 11 + 13 + 18 + 15 + 15 + 13 + 20 + 16 + 16 + 16 + 16 + 15 + 13 + 16 + 13 +
        /// 16 + 9 + 13 + 20 + 16 over the lists in entry order. A caller can change what it gets
        /// back without the change showing in the next call or for another caller. The result is
        /// never null or empty and always holds the same 28 entries in the same order. That order
        /// matches the order in which the attribute properties are declared below, so the list for
        /// the n-th entry is the n-th property.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // All 28 entries use ExternalServiceType "Fabric", and no ExternalTypeGuid or
            // ExternalName occurs twice. Five entries carry ParentExternalTypeGuid, and each value
            // is the ExternalTypeGuid of another entry in this same list. powerbi_table_process
            // points at powerbi_table, powerbi_dataset_process at powerbi_dataset,
            // powerbi_datamart_process at powerbi_datamart, powerbi_dashboard_process at
            // powerbi_dashboard, and powerbi_report_process at powerbi_report. Each link is a
            // second hand-typed copy of the parent's GUID string, and nothing in the types ties
            // the two together. Changing a parent's ExternalTypeGuid therefore means changing the
            // child's ParentExternalTypeGuid by hand as well. The list is not ordered
            // parents-first: powerbi_table_process comes before powerbi_table, so code walking it
            // in order meets that child before its parent. IsImported is true on both sides of all
            // five pairs.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // IsImported is true on 21 of the 28 entries. The seven set to false are this
                    // one, powerbi_tenant, fabric_kusto_database, fabric_ml_experiment,
                    // fabric_kusto_query_workbench, fabric_kusto_dashboard and fabric_ml_model.
                    // None of these seven is a parent or a child of another entry, so flipping one
                    // touches no ParentExternalTypeGuid link. ObjectTypeValue does not tell
                    // entries apart. View is used by 8 entries, PBI_Semantic_Model by 5 and
                    // Dataflow by 3. Table and DataTransfer are used by 2 each, and the remaining
                    // 8 kinds by one entry each, 28 in all. Picking out a single type takes its
                    // ExternalTypeGuid or ExternalName, because the object kind alone matches
                    // several entries.
                    ExternalTypeGuid = "c541f069-a08d-c7b8-5b1b-cecb36880082",
                    ExternalName = "fabric_artifact",
                    ExternalServiceType = "Fabric",
                    IsImported = false,
                    AttributesMapping = FabricArtifactAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d891bf9c-d697-2011-82b3-c3397ca39fba",
                    ExternalName = "fabric_spark_job_definition",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = FabricSparkJobDefinitionAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8870438f-82f9-1ec9-03b8-19488f412e20",
                    ExternalName = "powerbi_dataset",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDatasetAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PBI_Semantic_Model
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "37368fc2-fe18-47cf-3a11-7cd0c76c2224",
                    ExternalName = "powerbi_datamart",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDatamartAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PBI_Semantic_Model
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b5d46ded-d302-184c-7686-c06b4d4f61e9",
                    ExternalName = "powerbi_table_process",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiTableProcessAttributes,
                    ParentExternalTypeGuid = "006cc077-c455-7d0f-42c3-92952837b018",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d51be197-3414-66fa-9d33-759844f244be",
                    ExternalName = "powerbi_tenant",
                    ExternalServiceType = "Fabric",
                    IsImported = false,
                    AttributesMapping = PowerbiTenantAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "355c73f6-0b95-a717-9f46-8a5cd699f71f",
                    ExternalName = "powerbi_report",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiReportAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PBI_Semantic_Model
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "de9c92ea-0533-a2b7-2c2e-d2e574367664",
                    ExternalName = "fabric_kusto_database",
                    ExternalServiceType = "Fabric",
                    IsImported = false,
                    AttributesMapping = FabricKustoDatabaseAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "006cc077-c455-7d0f-42c3-92952837b018",
                    ExternalName = "powerbi_table",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "cb4b5fc2-d370-d32a-4c49-051171162ec8",
                    ExternalName = "powerbi_dataflow_process",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDataflowProcessAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataflow
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ec213fad-2b28-2f91-18a1-562c8c6392b1",
                    ExternalName = "powerbi_dataset_process",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDatasetProcessAttributes,
                    ParentExternalTypeGuid = "8870438f-82f9-1ec9-03b8-19488f412e20",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PBI_Semantic_Model
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "2d422ed4-9951-cae1-1f37-0612d6ea41b2",
                    ExternalName = "powerbi_dataflow",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDataflowAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataflow
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f95296b7-ed2b-3146-3d08-3bac9512b745",
                    ExternalName = "fabric_workspace",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = FabricWorkspaceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "77093b25-9148-8850-2321-87237712dfaf",
                    ExternalName = "powerbi_column",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1e21cf39-15e1-aabd-f84b-425ca60bb942",
                    ExternalName = "fabric_synapse_notebook",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = FabricSynapseNotebookAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Notebook
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "df277d65-bcd4-e43b-1e80-85aa96a3aaa3",
                    ExternalName = "fabric_ml_experiment",
                    ExternalServiceType = "Fabric",
                    IsImported = false,
                    AttributesMapping = FabricMlExperimentAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MgmtFunction_MLexperiment
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ee51e77e-26a5-e3ec-405d-26e19d8fca8d",
                    ExternalName = "fabric_kusto_query_workbench",
                    ExternalServiceType = "Fabric",
                    IsImported = false,
                    AttributesMapping = FabricKustoQueryWorkbenchAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SearchIndex_Area
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "282a0e85-a6ce-3d06-5f03-3d6adebb1e05",
                    ExternalName = "fabric_kusto_dashboard",
                    ExternalServiceType = "Fabric",
                    IsImported = false,
                    AttributesMapping = FabricKustoDashboardAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "39281f16-1efd-3133-00bc-ea5c02f465ec",
                    ExternalName = "fabric_lakehouse",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = FabricLakehouseAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "493e9d4b-3ba0-4d9e-9923-8bac7fbe63de",
                    ExternalName = "powerbi_dashboard",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDashboardAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataTransfer
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f10701ba-61df-003d-ee69-d7250adf689a",
                    ExternalName = "powerbi_dashboard_process",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDashboardProcessAttributes,
                    ParentExternalTypeGuid = "493e9d4b-3ba0-4d9e-9923-8bac7fbe63de",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataTransfer
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8e0a97b4-34de-9399-2adb-53c4f7070e5a",
                    ExternalName = "fabric_lake_warehouse",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = FabricLakeWarehouseAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "81981fd1-dd68-f313-f46b-7d635afced10",
                    ExternalName = "powerbi_report_process",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiReportProcessAttributes,
                    ParentExternalTypeGuid = "355c73f6-0b95-a717-9f46-8a5cd699f71f",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PBI_Semantic_Model
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fd681ad4-81a8-a16a-4f80-cf382152e104",
                    ExternalName = "fabric_ml_model",
                    ExternalServiceType = "Fabric",
                    IsImported = false,
                    AttributesMapping = FabricMlModelAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MlModel
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4c875c10-4f3b-a52d-0e3a-31b9a2d25ea6",
                    ExternalName = "powerbi_resource",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiResourceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataflow
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3c1aa701-8cac-e8db-84af-23db9c56e67e",
                    ExternalName = "powerbi_datamart_process",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = PowerbiDatamartProcessAttributes,
                    ParentExternalTypeGuid = "37368fc2-fe18-47cf-3a11-7cd0c76c2224",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure_Batch_BusinessRules
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "68a20109-3e3a-ca3c-4c92-f333942847fa",
                    ExternalName = "fabric_pipeline",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = FabricPipelineAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataPipeline
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8c9e9879-a51a-dfce-8eec-f1ac81661bb4",
                    ExternalName = "fabric_data_warehouse",
                    ExternalServiceType = "Fabric",
                    IsImported = true,
                    AttributesMapping = FabricDataWarehouseAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Warehouse
                }
            };
        }

        /// <summary>
        /// Attribute list for the fabric_artifact entry, which is not imported. Like every
        /// attribute property here, it is private and read only by GetModel. Its expression body
        /// creates a new list with new entries on each read, so no list object is shared between
        /// two CatalogModel instances or between two calls. It holds 15 names, artifactId through
        /// workspaceName.
        /// </summary>
        private static List<CatalogAttributesModel> FabricArtifactAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // In this list and in every other list in the class, entries are sorted by
                // ExternalAttribute in ascending alphabetical order, and no name appears twice.
                // Keeping new entries in that order keeps a missing or doubled name easy to spot
                // when two lists are compared side by side.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_spark_job_definition, imported as View. At 21 names it is the
        /// longest list in the class. It holds the 20 names of the notebook and pipeline lists plus
        /// oneLakeRootPath, which no other list carries.
        /// </summary>
        private static List<CatalogAttributesModel> FabricSparkJobDefinitionAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // errorMessage, inputs, outputs and status occur together in nine lists: this one,
                // the notebook and pipeline lists, and the six powerbi_*_process lists. No other
                // list carries any of the four. A type given inputs and outputs here therefore
                // always also has status and errorMessage.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "oneLakeRootPath",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_dataset, imported as PBI_Semantic_Model and parent of
        /// powerbi_dataset_process. It holds 17 names. Its creation time is under createdDate,
        /// while the report list and the fabric_ lists use createdDateTime. A search for a
        /// creation-time name across lists has to cover both spellings. It has no modifiedBy or
        /// modifiedDateTime, which the datamart and dataflow lists do carry.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDatasetAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // configuredBy occurs only in the dataset, datamart and dataflow lists. users
                // occurs in six lists: dataset, datamart, dataflow, report, dashboard and
                // workspace.
                ExternalAttribute = "configuredBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "contentProviderType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDate",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isRefreshable",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "targetStorageMode",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "users",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_datamart, imported as PBI_Semantic_Model and parent of
        /// powerbi_datamart_process. Its 16 names are the 15 of the dataflow list plus type. A name
        /// added to one of these two lists does not appear in the other unless written there too.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDatamartAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // type occurs only here and in the workspace list.
                ExternalAttribute = "configuredBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "users",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_table_process, the child of powerbi_table, imported as Table
        /// like its parent. Its 14 names are the 13 of the shared process set plus columnMapping.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiTableProcessAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // columnMapping occurs only here and in the dataset process list. Like the other
                // process lists, this one has no dedicatedCapacityName, no workspaceName, and none
                // of the created or modified names.
                ExternalAttribute = "columnMapping",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_tenant, not imported, View. At four names it is the shortest
        /// list. It is the only list without name, displayName, description, userDescription and
        /// owner, which the other 27 lists all carry.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiTenantAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // qualifiedName, replicatedFrom and replicatedTo occur in all 28 lists, and
                // tenantId occurs in 27. This list consists of exactly those four.
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_report, imported as PBI_Semantic_Model and parent of
        /// powerbi_report_process. It holds 19 names. pbidatasetId, reportType and webUrl occur
        /// only here, and embedUrl occurs only here and in the dashboard list.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiReportAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list has createdDateTime, modifiedBy and modifiedDateTime but no createdBy.
                // createdBy occurs only in the 12 lists that also carry artifactId.
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "embedUrl",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "pbidatasetId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "reportType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "users",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "webUrl",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_kusto_database, not imported, View. Its 20 names are the 16 of
        /// the shared fabric_ set plus ingestionServiceUri, kustoDatabaseType, queryServiceUri and
        /// region. None of those four occurs in any other list.
        /// </summary>
        private static List<CatalogAttributesModel> FabricKustoDatabaseAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // artifactId occurs in 12 lists, every fabric_ list except the workspace one. No
                // powerbi_ list carries it.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ingestionServiceUri",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "kustoDatabaseType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "queryServiceUri",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "region",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_table, imported as Table and parent of powerbi_table_process.
        /// It holds 11 names. The column list is this list plus expression and isMeasure. The
        /// resource list is this list minus dataType and isHidden.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiTableAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // dataType and isHidden occur only here and in the column list.
                ExternalAttribute = "dataType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isHidden",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_dataflow_process, imported as Dataflow. Its 13 names match
        /// the dashboard, report and datamart process lists entry for entry. The table and dataset
        /// process lists start from the same 13 and add more. The 13 are description, displayName,
        /// errorMessage, inputs, name, outputs, owner, qualifiedName, replicatedFrom, replicatedTo,
        /// status, tenantId and userDescription.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDataflowProcessAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // A name added to the shared process set has to go into all six process lists,
                // because each keeps its own copy. The table and dataset process lists then add
                // their own extra names on top.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_dataset_process, the child of powerbi_dataset, imported as
        /// PBI_Semantic_Model like its parent. Its 18 names are the 13 of the shared process set
        /// plus five more: addRowsApiEnabled, columnMapping, isEffectiveIdentityRequired,
        /// isEffectiveIdentityRolesRequired and isOnPremGatewayRequired.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDatasetProcessAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // addRowsApiEnabled and the three names ending in Required occur in no other list.
                ExternalAttribute = "addRowsApiEnabled",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "columnMapping",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isEffectiveIdentityRequired",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isEffectiveIdentityRolesRequired",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isOnPremGatewayRequired",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_dataflow, imported as Dataflow. Its 15 names are the datamart
        /// list without type.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDataflowAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This is one of the three lists carrying configuredBy, together with the dataset
                // and datamart lists.
                ExternalAttribute = "configuredBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "users",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_workspace, the type MainObjectTypeCode names, imported as
        /// View. It holds 15 names. Unlike the other fabric_ lists, it has no artifactId,
        /// createdBy, createdDateTime, modifiedBy, modifiedDateTime or workspaceName. It adds
        /// isOnDedicatedCapacity, isReadOnly, state, type and users.
        /// </summary>
        private static List<CatalogAttributesModel> FabricWorkspaceAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Every list with workspaceName also has dedicatedCapacityName, and this list has
                // dedicatedCapacityName without workspaceName. That gives 18 lists with
                // dedicatedCapacityName and 17 with workspaceName. This list also uses state,
                // while the nine lists with inputs and outputs use status. The two names are
                // different strings.
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isOnDedicatedCapacity",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isReadOnly",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "state",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "users",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_column, imported as Column. Its 13 names are the table list
        /// plus expression and isMeasure, which occur nowhere else.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiColumnAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // dataType is the first of the names this list shares with the table list, yet the
                // powerbi_column entry has no ParentExternalTypeGuid. Nothing in GetModel
                // therefore links a column type to powerbi_table, and the shared names are
                // separate literals in two lists. Renaming dataType or isHidden for one of the two
                // types leaves the other list on the old spelling until it is edited too. In sort
                // order the column list's extra names fall fourth and sixth of its 13: dataType,
                // description, displayName, expression, isHidden, isMeasure. This entry is also
                // the only one of the 28 whose object kind is Column.
                ExternalAttribute = "dataType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "expression",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isHidden",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isMeasure",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_synapse_notebook, imported as Notebook. Its 20 names match the
        /// pipeline list exactly, and match the Spark job definition list minus oneLakeRootPath.
        /// </summary>
        private static List<CatalogAttributesModel> FabricSynapseNotebookAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // These 20 are the 16 of the shared fabric_ set plus errorMessage, inputs, outputs
                // and status.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_ml_experiment, not imported, object kind
        /// MgmtFunction_MLexperiment. Its 16 names form the shared fabric_ set. Six other lists
        /// repeat that set unchanged: the Kusto query workbench, Kusto dashboard, lakehouse, lake
        /// warehouse, ML model and data warehouse lists. The Kusto database list adds four names of
        /// its own to the set. The notebook and pipeline lists add errorMessage, inputs, outputs
        /// and status, and the Spark job definition list adds oneLakeRootPath on top of those.
        /// </summary>
        private static List<CatalogAttributesModel> FabricMlExperimentAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The shared fabric_ set has four parts. It holds artifactId, createdBy,
                // createdDateTime, modifiedBy, modifiedDateTime, dedicatedCapacityName and
                // workspaceName, plus tenantId. It adds name, displayName, description,
                // userDescription and owner, which every list but the tenant one carries, and ends
                // with qualifiedName, replicatedFrom and replicatedTo. That makes 16.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_kusto_query_workbench, not imported, object kind
        /// SearchIndex_Area. Its 16 names are the shared fabric_ set, unchanged.
        /// </summary>
        private static List<CatalogAttributesModel> FabricKustoQueryWorkbenchAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 17 of the 28 in GetModel, the only entry mapped to
                // SearchIndex_Area, and its IsImported is false. Its 16 names match the ML
                // experiment list name for name and in the same order. Because every property
                // builds its own list, an edit to these lines changes only
                // fabric_kusto_query_workbench. The lists of the other six types that use the
                // shared fabric_ set keep their old contents until each is edited in turn.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_kusto_dashboard, not imported, View. Its 16 names are the
        /// shared fabric_ set. It carries none of the names that set the powerbi_dashboard list
        /// apart: embedUrl, isReadOnly, tileNames and users.
        /// </summary>
        private static List<CatalogAttributesModel> FabricKustoDashboardAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 18 of the 28, one of the eight entries mapped to
                // View, with IsImported false. Both this type and powerbi_dashboard have dashboard
                // in their names, but they share little else. This one is View and
                // powerbi_dashboard is DataTransfer. Only powerbi_dashboard has a child entry
                // pointing at its GUID. Of the names in this list, only the nine common to nearly
                // every list also appear in the powerbi_dashboard list, so matching the two types
                // by attribute names finds little overlap.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_lakehouse, imported as View. Its 16 names are the shared
        /// fabric_ set, unchanged.
        /// </summary>
        private static List<CatalogAttributesModel> FabricLakehouseAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 19, an imported View. Seven lists hold exactly the
                // shared 16 fabric_ names: ML experiment, Kusto query workbench, Kusto dashboard,
                // lakehouse, lake warehouse, ML model and data warehouse. Only three of those
                // entries have IsImported true: this one, fabric_lake_warehouse and
                // fabric_data_warehouse. The other four are false. Since all seven lists are
                // identical, the IsImported flag, the object kind and the GUID are what set these
                // types apart, not their attributes.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_dashboard, imported as DataTransfer and parent of
        /// powerbi_dashboard_process, which has the same object kind. It holds 15 names. tileNames
        /// occurs only here. embedUrl is shared with the report list, and isReadOnly with the
        /// workspace list.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDashboardAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The child entry's list is written out on its own. It shares with this one only
                // names that most lists carry, so dashboard-only names such as tileNames and
                // embedUrl do not appear there.
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "embedUrl",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isReadOnly",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tileNames",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "users",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_dashboard_process, the child of powerbi_dashboard, imported
        /// as DataTransfer. Its names are the 13 of the shared process set, unchanged.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDashboardProcessAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 21, which sits directly after its parent
                // powerbi_dashboard at entry 20. Of the five parent and child pairs,
                // powerbi_table_process is the only child placed before its parent (entry 5 before
                // entry 9). The other four parents come first. Set against the parent list, 9 of
                // these 13 names are shared: description, displayName, name, owner, qualifiedName,
                // replicatedFrom, replicatedTo, tenantId and userDescription. The child adds
                // errorMessage, inputs, outputs and status, 9 + 4 = 13. The parent adds six
                // others, 9 + 6 = 15.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_lake_warehouse, imported as View. Its 16 names are the shared
        /// fabric_ set, the same as the data warehouse list. The two entries still map to different
        /// object kinds: View here, Warehouse there.
        /// </summary>
        private static List<CatalogAttributesModel> FabricLakeWarehouseAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 22, an imported View. The lakehouse, lake warehouse
                // and data warehouse lists hold the same 16 names in the same order, and all three
                // entries are imported. The attribute list alone therefore cannot tell these three
                // types apart. Their ExternalTypeGuid, ExternalName or object kind must be used.
                // By object kind, fabric_lakehouse and fabric_lake_warehouse still share View, so
                // only GUID or name separates those two.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_report_process, the child of powerbi_report, imported as
        /// PBI_Semantic_Model like its parent. Its names are the 13 of the shared process set.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiReportProcessAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // None of the report-only names of the parent list appear here: embedUrl, webUrl,
                // reportType, pbidatasetId and users. A report attribute wanted on the process
                // type has to be added to this list by itself.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_ml_model, not imported, object kind ML_Model. Its 16 names are
        /// the shared fabric_ set, the same as the ML experiment list.
        /// </summary>
        private static List<CatalogAttributesModel> FabricMlModelAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 24, the only entry mapped to MlModel, with IsImported
                // false. fabric_ml_experiment at entry 16 has an identical 16-name list and is
                // also not imported. The two entries differ only in GUID, name and object kind:
                // MgmtFunction_MLexperiment there and MlModel here, and no other entry uses either
                // kind. Turning on import for one of them leaves the other unchanged, since each
                // flag and each list is written out separately.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_resource, imported as Dataflow. Its nine names are the table
        /// list without dataType and isHidden. After the tenant list, it is the shortest list. It
        /// has none of the created, modified, workspace or capacity names.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiResourceAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 25, one of the three entries mapped to Dataflow,
                // together with powerbi_dataflow_process at entry 10 and powerbi_dataflow at entry
                // 12. These nine names are exactly the ones all three Dataflow lists share. The
                // dataflow list adds six: configuredBy, dedicatedCapacityName, modifiedBy,
                // modifiedDateTime, users and workspaceName, so 9 + 6 = 15. The dataflow process
                // list adds errorMessage, inputs, outputs and status, so 9 + 4 = 13. None of the
                // three Dataflow entries links to another through ParentExternalTypeGuid.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for powerbi_datamart_process, the child of powerbi_datamart, imported as
        /// Procedure_Batch_BusinessRules. Its names are the 13 of the shared process set.
        /// </summary>
        private static List<CatalogAttributesModel> PowerbiDatamartProcessAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 26, the only entry mapped to
                // Procedure_Batch_BusinessRules. It is also the only child whose object kind
                // differs from its parent's, since powerbi_datamart at entry 4 is
                // PBI_Semantic_Model. The table, dataset, dashboard and report process entries
                // each share their parent's kind. Against the parent's 16 names, nine are shared,
                // the child adds errorMessage, inputs, outputs and status, and the parent adds
                // seven: configuredBy, dedicatedCapacityName, modifiedBy, modifiedDateTime, type,
                // users and workspaceName. So 9 + 4 = 13 and 9 + 7 = 16.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_pipeline, imported as DataPipeline. Its 20 names match the
        /// notebook list exactly.
        /// </summary>
        private static List<CatalogAttributesModel> FabricPipelineAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 27, the only entry mapped to DataPipeline. Three
                // fabric_ types carry inputs and outputs, all imported and all with different
                // object kinds. They are fabric_spark_job_definition (entry 2, View),
                // fabric_synapse_notebook (entry 15, Notebook) and this one. Their lists hold 21,
                // 20 and 20 names. A name added to the 20 shared by the three has to be written
                // into each of the three lists.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };

        /// <summary>
        /// Attribute list for fabric_data_warehouse, imported as Warehouse, the last entry returned
        /// by GetModel. Its 16 names are the shared fabric_ set, unchanged.
        /// </summary>
        private static List<CatalogAttributesModel> FabricDataWarehouseAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // This list belongs to entry 28, the last in GetModel and the only entry mapped to
                // Warehouse. As a worked check of the total in GetModel's summary, the attribute
                // entries of entries 1 to 27 add up to 410. These 16 bring the count to 426.
                // Adding or removing a name in any list changes that total by one, and the figure
                // quoted in GetModel's summary then no longer matches until it is updated.
                ExternalAttribute = "artifactId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createdDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dedicatedCapacityName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedBy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedDateTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tenantId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "workspaceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.AtlasProperty
            }
        };
    }
}
