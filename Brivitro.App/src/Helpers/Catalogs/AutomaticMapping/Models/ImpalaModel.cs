/*
 * Holds fixed data describing three Impala catalog object kinds: which object type each one maps
 * to in this application, and which external attribute names it carries. GetModel returns one
 * CatalogModel per kind, and fills each entry's AttributesMapping from one of three private static
 * attribute-list properties. No member keeps state. Each collection is built inside an
 * expression-bodied member, so every call to GetModel yields new lists and new entry objects. A
 * caller can therefore change what it receives without affecting later calls.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Has no fields and no constructor logic, so instances are interchangeable. Everything it
    /// returns comes from the expression-bodied members below.
    /// </summary>
    internal class ImpalaModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same fixed value on every read. Nothing in this class sets it or refers to
        /// it.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds three entries in this order: process execution, process, column lineage. All
        /// three set IsImported to true and ExternalServiceType to "impala", so only
        /// ExternalTypeGuid, ExternalName, the attribute list and ObjectTypeValue tell them apart.
        /// The list is created inside the member body, so two calls return two distinct lists
        /// holding distinct CatalogModel objects.
        /// </summary>
        public List<CatalogModel> GetModel() => new()
        {
            new()
            {
                // The three ExternalTypeGuid strings in this file differ from one another, so each
                // entry can be identified by its GUID or by its ExternalName. The name and the
                // object type do not match word for word: impala_process_execution maps to
                // QUERY_EXECUTION, while impala_process maps to INGESTION_PROCESS_EXECUTION. Keep
                // these pairings exactly as listed when editing.
                ExternalTypeGuid = "c7cb5ab6-e3a5-4793-9975-b8568487c0d0",
                ExternalName = "impala_process_execution",
                ExternalServiceType = "impala",
                IsImported = true,
                AttributesMapping = ImpalaProcessExecutionAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.QUERY_EXECUTION
            },
            new()
            {
                ExternalTypeGuid = "c6072f98-2e18-4b54-bd3e-a334e32b02d6",
                ExternalName = "impala_process",
                ExternalServiceType = "impala",
                IsImported = true,
                AttributesMapping = ImpalaProcessAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.INGESTION_PROCESS_EXECUTION
            },
            new()
            {
                ExternalTypeGuid = "b54be2d1-282a-4fea-b2a9-2cddbcf869ce",
                ExternalName = "impala_column_lineage",
                ExternalServiceType = "impala",
                IsImported = true,
                AttributesMapping = ImpalaColumnLineageAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ColumnLineage
            }
        };

        /// <summary>
        /// Holds 15 names. The first eight are execution fields: start and end time, user, query
        /// text, graph, id, plan and host name. They are followed by the seven names, description
        /// through replicatedTo, that end every attribute list in this file. Each entry sets
        /// AttributeOrigin to default(CatalogAttributeOriginEnum), the enum's zero value, and
        /// BrivitroField to the same literal. The getter runs on each access, so every CatalogModel
        /// built by GetModel gets its own copy of the list.
        /// </summary>
        private static List<CatalogAttributesModel> ImpalaProcessExecutionAttributes => new()
        {
            new() { ExternalAttribute = "startTime", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "endTime", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "queryText", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "queryGraph", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "queryId", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "queryPlan", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "hostName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) }
        };

        /// <summary>
        /// Holds 19 names. It repeats seven of the execution list's eight query fields in a
        /// different order and omits hostName. It adds operationType, recentQueries, clusterName,
        /// inputs and outputs, then ends with the same shared seven. The lists are written out
        /// separately, so editing a name here does not change the matching name in the other lists.
        /// </summary>
        private static List<CatalogAttributesModel> ImpalaProcessAttributes => new()
        {
             new() { ExternalAttribute = "startTime", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "endTime", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "operationType", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "queryText", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "queryPlan", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "queryId", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "recentQueries", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "clusterName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "queryGraph", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) }
        };

        /// <summary>
        /// Holds 10 names: dependencyType, inputs and outputs, then the shared seven. inputs and
        /// outputs also appear in ImpalaProcessAttributes as separate literals, so a rename must be
        /// made in both lists to keep them consistent.
        /// </summary>
        private static List<CatalogAttributesModel> ImpalaColumnLineageAttributes => new()
        {
             new() { ExternalAttribute = "dependencyType", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
             new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) }
        };
    }
}
