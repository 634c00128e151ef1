/*
 * Supplies a fixed description of three external catalog types whose service type is impala,
 * through the ICatalogServiceModel contract. GetModel builds one CatalogModel per type, marks each
 * as imported, assigns each a SharedObjectTypeEnum object type and attaches an attribute list read
 * from one of three private static properties. Those properties are expression-bodied, so each
 * call to GetModel returns brand-new lists and objects, and a caller can change them without
 * affecting later calls. The class keeps no state and needs no particular order of calls.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Has no fields or constructor logic, so every instance behaves the same. All of its output
    /// comes from literals written in this class, and nothing is read from outside it.
    /// </summary>
    internal class ImpalaModel : Brivitro.App.Helpers.Catalogs.Interfaces.ICatalogServiceModel
    {
        /// <summary>
        /// Returns an empty string on every access. It is not equal to any of the ExternalName
        /// values produced by GetModel, so it does not select one of the three types below.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns three entries in a fixed order: process, column lineage, then process execution.
        /// Each entry pairs an ExternalTypeGuid and ExternalName with one attribute property and
        /// one object type. Adding a fourth type means adding both an entry here and a matching
        /// attribute property below, because the two are linked only by the AttributesMapping
        /// assignment.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // A new list is built on every call, and each AttributesMapping read constructs its
            // own list as well. One call therefore creates 3 CatalogModel objects and 22 + 13 + 16
            // = 51 CatalogAttributesModel objects. Two results share no objects, so clearing the
            // first entry's attributes in one result leaves the 22 process attributes of the next
            // call intact.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The GUID, name and service type are literals copied as written. The three
                    // entries share the service type impala and the IsImported value, but each has
                    // its own GUID and name. They also differ in ObjectTypeValue: process maps to
                    // CatalogObjectLineage, column lineage to CatalogColumnLineage and process
                    // execution to CatalogIntermediate. A mistyped GUID or name here is not
                    // checked anywhere in this class.
                    ExternalTypeGuid = "ff1dfebe-6f5a-7234-3e49-3e5353ae6e8d",
                    ExternalName = "impala_process",
                    ExternalServiceType = "impala",
                    IsImported = true,
                    AttributesMapping = ImpalaProcessattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CatalogObjectLineage
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4cfcd7b9-4847-d88c-dd4d-eb010b374222",
                    ExternalName = "impala_column_lineage",
                    ExternalServiceType = "impala",
                    IsImported = true,
                    AttributesMapping = ImpalaColumnLineageattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CatalogColumnLineage
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f7d4f75c-816a-3163-6aef-61814572c4a9",
                    ExternalName = "impala_process_execution",
                    ExternalServiceType = "impala",
                    IsImported = true,
                    AttributesMapping = ImpalaProcessExecutionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CatalogIntermediate
                }
            };
        }

        /// <summary>
        /// Attribute list for impala_process, with 22 entries. As an expression-bodied static
        /// property, it constructs a new list of new CatalogAttributesModel objects on each read
        /// instead of caching one. It is the widest of the three lists: clusterName, operationType
        /// and recentQueries appear only here, while hostName and dependencyType are absent. It
        /// holds the time and query attributes together with inputs, outputs, status and
        /// errorMessage.
        /// </summary>
        private static List<CatalogAttributesModel> ImpalaProcessattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // Entries are kept in alphabetical order of ExternalAttribute. Every entry
                    // uses the Generic origin and the same BrivitroField value, so entries differ
                    // only by their external attribute name. When adding one, keep the name unique
                    // within this list and put it in its alphabetical slot.
                    ExternalAttribute = "clusterName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "endTime", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "operationType", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryGraph", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryId", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryPlan", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryText", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "recentQueries", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "startTime", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                }
            };

        /// <summary>
        /// Attribute list for impala_column_lineage, with 13 entries, built anew on each read like
        /// the other two lists. Only this list has dependencyType. Like the process list, it keeps
        /// inputs, outputs, status and errorMessage, but it has none of startTime, endTime,
        /// queryGraph, queryId, queryPlan, queryText or userName. Every name it holds, apart from
        /// dependencyType, also appears in the process list.
        /// </summary>
        private static List<CatalogAttributesModel> ImpalaColumnLineageattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // The ordering and uniqueness rules noted in the process list hold here too,
                    // which is why dependencyType comes first, ahead of description. A new
                    // attribute such as duration would go between displayName and errorMessage.
                    ExternalAttribute = "dependencyType", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                }
            };

        /// <summary>
        /// Attribute list for impala_process_execution, with 16 entries, rebuilt on each read. It
        /// shares startTime, endTime, userName and the four query attributes with the process list.
        /// It adds hostName, which appears in no other list, but it has no inputs, outputs, status,
        /// errorMessage or clusterName.
        /// </summary>
        private static List<CatalogAttributesModel> ImpalaProcessExecutionattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // The sorted, Generic-only pattern of the other two lists holds here as well.
                    // For example, a new attribute named host would sort between endTime and
                    // hostName, because the shorter prefix sorts first under ordinal comparison. A
                    // duplicate of any name already in the list would break the rule that each
                    // name is unique.
                    ExternalAttribute = "description", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "endTime", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "hostName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryGraph", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryId", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryPlan", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "queryText", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "startTime", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userName", BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Generic
                }
            };
    }
}
