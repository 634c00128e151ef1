/*
 * Supplies a fixed description of fifteen Azure Data Factory entity types, each as a CatalogModel
 * with an external GUID, an external name, a service label, an import flag, an ObjectTypeValue and
 * a list of attribute entries. GetModel assembles every record in one collection initializer, and
 * each record reads one of the fifteen private static attribute properties below it, each property
 * exactly once. Every property is expression-bodied, so each read builds a new list of new
 * objects. The class therefore holds no state, needs no call order, and separate calls never share
 * instances.
 */
using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Model.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. It has no fields and no
    /// constructor logic, so every instance gives identical results and creating or discarding one
    /// has no side effects. The fifteen records in GetModel and the fifteen attribute properties
    /// match one to one. Renaming or removing a property therefore means editing the record that
    /// reads it, and the compiler reports any reference left behind.
    /// </summary>
    class AzureDataFactoryModel : ICatalogServiceModel
    {
        /// <summary>
        /// Expression-bodied getter with no backing field, so it has no setter and evaluates
        /// string.Empty again on each read. Its result does not depend on the records built in
        /// GetModel, and GetModel does not read it. Adding, removing or reordering catalog types
        /// leaves it unchanged.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds and returns the whole record list on every call, with nothing cached. One call
        /// allocates fifteen CatalogModel objects, fifteen attribute lists and 211
        /// CatalogAttributesModel objects. That total is the sum of the list sizes in record order:
        /// 13+13+13+17+13+14+16+13+12+12+13+14+18+13+17. A caller may edit the returned records or
        /// lists without affecting later calls. Results of two calls never compare equal by
        /// reference, so match records on ExternalName or ExternalTypeGuid instead; both differ in
        /// all fifteen records.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each record sits inside an extra pair of braces. A collection initializer treats
            // that as one Add call with a single argument, exactly as if the record were listed
            // bare. Records are added in source order, from adf_executeSsisPackage_operation to
            // adf_copy_activity_run, and the caller receives them in that order. No entry is
            // conditional, so the list always has fifteen elements and is never empty.
            var catalogModel = new List<CatalogModel>
            {
                // ADF_EXECUTESSISPACKAGE_OPERATION
                {
                    new CatalogModel
                    {
                        // ExternalTypeGuid and ExternalName are the only values that differ in
                        // every record. ExternalServiceType holds the same literal in all fifteen
                        // records and IsImported is true in all fifteen, so neither tells records
                        // apart. The GUID is a plain string here and is not parsed or checked by
                        // this class. This record's ObjectTypeValue, AdfExecuteSsisPackage, is
                        // shared with five other records, so code that needs this particular
                        // record must pick it by name or GUID.
                        ExternalTypeGuid = "39354631-a72e-34d4-2ff2-af6806a52ccd",
                        ExternalName = "adf_executeSsisPackage_operation",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfExecutessispackageOperationattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfExecuteSsisPackage
                    }
                },
                // AZURE_DATA_FACTORY
                {
                    new CatalogModel
                    {
                        // This is the one record whose attribute list lacks errorMessage, inputs,
                        // outputs and status. Instead it carries createTime, location,
                        // resourceGroupName, subscriptionId and version. Its ObjectTypeValue,
                        // AzureDataFactory, is also set on adf_dataflow_activity,
                        // adf_activity_run, adf_dataflow_activity_run and adf_copy_activity_run,
                        // which makes five records with that value. Filtering on ObjectTypeValue
                        // alone returns all five of them, not just this one.
                        ExternalTypeGuid = "ca06e0e8-b430-fca4-e951-6cebc7f8b361",
                        ExternalName = "azure_data_factory",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AzureDataFactoryattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureDataFactory
                    }
                },
                // ADF_ACTIVITY
                {
                    new CatalogModel
                    {
                        // This is the only record with ObjectTypeValue AdfActivity, so it is the
                        // one object type value here that identifies exactly one record. Its
                        // thirteen attribute names are the twelve core names plus lastRunTime, the
                        // same set as the adf_executeSsisPackage_activity list. The two lists come
                        // from separate properties, so a change to one does not carry over to the
                        // other.
                        ExternalTypeGuid = "64403d3d-6df4-692d-f729-ca46f9d82f96",
                        ExternalName = "adf_activity",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfActivityattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfActivity
                    }
                },
                // ADF_DATAFLOW_ACTIVITY
                {
                    new CatalogModel
                    {
                        // Uses ObjectTypeValue AzureDataFactory, the same value as the
                        // azure_data_factory record, yet their attribute lists share only the
                        // eight names common to all fifteen lists. Its list has seventeen names:
                        // the twelve core names, columnMapping and lastRunTime, plus DSL, sink and
                        // source (12+2+3=17). Only this list and the adf_dataflow_activity_run
                        // list contain DSL, sink and source.
                        ExternalTypeGuid = "7d4d248f-8193-d292-f60e-5b9002af75fa",
                        ExternalName = "adf_dataflow_activity",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfDataflowActivityattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureDataFactory
                    }
                },
                // ADF_EXECUTESSISPACKAGE_ACTIVITY
                {
                    new CatalogModel
                    {
                        // This is one of six records with ObjectTypeValue AdfExecuteSsisPackage.
                        // The other five are adf_executeSsisPackage_operation,
                        // adf_executeSsisPackage_activity_run, adf_copy_operation,
                        // adf_activity_operation and adf_dataflow_operation. That makes it the
                        // most frequent value in the list, ahead of AzureDataFactory with five
                        // records, AdfCopyActivity with three and AdfActivity with one
                        // (6+5+3+1=15). Any grouping on ObjectTypeValue puts all six of these
                        // records together.
                        ExternalTypeGuid = "20788b46-ef1b-bdf1-6745-2b7d553cb2a1",
                        ExternalName = "adf_executeSsisPackage_activity",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfExecutessispackageActivityattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfExecuteSsisPackage
                    }
                },
                // ADF_EXECUTESSISPACKAGE_ACTIVITY_RUN
                {
                    new CatalogModel
                    {
                        // Its list drops the lastRunTime of the adf_executeSsisPackage_activity
                        // list and adds runId and runTime, giving fourteen names (13-1+2=14).
                        // Those two run fields appear only in the four records whose ExternalName
                        // ends in _run, and none of those four lists carries lastRunTime. The
                        // adf_activity_run record gets a list with the same fourteen names from a
                        // separate property.
                        ExternalTypeGuid = "618e0397-61ba-801f-bf3a-12d61bde6208",
                        ExternalName = "adf_executeSsisPackage_activity_run",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfExecutessispackageActivityRunattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfExecuteSsisPackage
                    }
                },
                // ADF_COPY_ACTIVITY
                {
                    new CatalogModel
                    {
                        // This is one of three records with ObjectTypeValue AdfCopyActivity; the
                        // other two are adf_process and adf_pipeline. Its sixteen attribute names
                        // are the twelve core names plus columnMapping, lastRunTime, dataSize and
                        // rowCount (12+4=16). dataSize and rowCount occur only in this list and in
                        // the adf_copy_activity_run list.
                        ExternalTypeGuid = "2a9473a2-ca42-1196-7a0d-94f0862782ec",
                        ExternalName = "adf_copy_activity",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfCopyActivityattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfCopyActivity
                    }
                },
                // ADF_COPY_OPERATION
                {
                    new CatalogModel
                    {
                        // Its ObjectTypeValue is AdfExecuteSsisPackage. Grouping on that field
                        // therefore puts it with the SSIS package and other operation records,
                        // apart from adf_copy_activity, which uses AdfCopyActivity. Its list holds
                        // the same thirteen names as the adf_executeSsisPackage_operation,
                        // adf_activity_operation and adf_dataflow_operation lists: the twelve core
                        // names plus columnMapping. It has none of the dataSize, rowCount or
                        // lastRunTime entries of the adf_copy_activity list.
                        ExternalTypeGuid = "d7f98645-43c2-e131-d4a1-056a2059d735",
                        ExternalName = "adf_copy_operation",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfCopyOperationattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfExecuteSsisPackage
                    }
                },
                // ADF_PROCESS
                {
                    new CatalogModel
                    {
                        // Set to ObjectTypeValue AdfCopyActivity, like adf_copy_activity and
                        // adf_pipeline. Its list is one of the two shortest, at twelve names:
                        // exactly the core set, with no columnMapping, no lastRunTime and no run
                        // fields. The core set is what every list except the azure_data_factory
                        // one has in common, so this list shows what every other record is sure to
                        // include.
                        ExternalTypeGuid = "03fd0e67-2eeb-da0d-fb78-dcf98b8351d0",
                        ExternalName = "adf_process",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfProcessattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfCopyActivity
                    }
                },
                // ADF_PIPELINE
                {
                    new CatalogModel
                    {
                        // Also AdfCopyActivity. Its twelve names match the adf_process list entry
                        // for entry and in the same order. The two lists are built by different
                        // properties, so an attribute meant for both must be added to both.
                        // Nothing in the class compares them, so they can drift apart without any
                        // error.
                        ExternalTypeGuid = "a73ba774-0788-9de5-01c3-4783c227448c",
                        ExternalName = "adf_pipeline",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfPipelineattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfCopyActivity
                    }
                },
                // ADF_ACTIVITYOPERATION
                {
                    new CatalogModel
                    {
                        // The stored name is the ExternalName literal adf_activity_operation; the
                        // label comment above the record is not part of the data. ObjectTypeValue
                        // is AdfExecuteSsisPackage, the value shared by all four records whose
                        // ExternalName ends in _operation. Its thirteen-name list matches the
                        // lists of those records exactly: the core names plus columnMapping.
                        ExternalTypeGuid = "1edd3971-2b57-e542-91f5-067a94f3c941",
                        ExternalName = "adf_activity_operation",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfActivityOperationattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfExecuteSsisPackage
                    }
                },
                // ADF_ACITITY_RUN
                {
                    new CatalogModel
                    {
                        // Uses ObjectTypeValue AzureDataFactory and a fourteen-name run list: the
                        // core names plus runId and runTime. Unlike the dataflow and copy run
                        // lists, it has no columnMapping. Three of the four _run records use
                        // AzureDataFactory: this one, adf_dataflow_activity_run and
                        // adf_copy_activity_run. The fourth, adf_executeSsisPackage_activity_run,
                        // uses AdfExecuteSsisPackage, so grouping on that field splits the run
                        // records three to one.
                        ExternalTypeGuid = "b54ebaa6-8f1b-75e8-9f65-0575b78e0cc0",
                        ExternalName = "adf_activity_run",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfActivityRunattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureDataFactory
                    }
                },
                // ADF_DATAFLOW_ACTIVITY_RUN
                {
                    new CatalogModel
                    {
                        // Gets the longest list, at eighteen names. It is the
                        // adf_dataflow_activity list with lastRunTime removed and runId and
                        // runTime added: 17-1+2=18. Both dataflow activity records therefore carry
                        // DSL, sink and source, but only this one carries the run fields. Its
                        // ObjectTypeValue, AzureDataFactory, matches that of
                        // adf_dataflow_activity, so the two stay in the same group on that field.
                        ExternalTypeGuid = "f8caef70-1219-dc51-e429-24709d3b73a4",
                        ExternalName = "adf_dataflow_activity_run",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfDataflowActivityRunattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureDataFactory
                    }
                },
                // ADF_DATAFLOW_OPERATION
                {
                    new CatalogModel
                    {
                        // Although its ExternalName contains dataflow, its list has no DSL, sink
                        // or source; those stay with the two dataflow activity records. It uses
                        // ObjectTypeValue AdfExecuteSsisPackage, as every _operation record does.
                        // adf_dataflow_activity and adf_dataflow_activity_run use
                        // AzureDataFactory, so the three dataflow records do not share one object
                        // type value.
                        ExternalTypeGuid = "9d2829ca-75a7-8a1d-9eae-6348668a87bd",
                        ExternalName = "adf_dataflow_operation",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfDataflowOperationattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AdfExecuteSsisPackage
                    }
                },
                // ADF_COPY_ACTIVITYRUN
                {
                    new CatalogModel
                    {
                        // Added last, so it is the final element of the returned list. Its
                        // seventeen names are the adf_copy_activity list without lastRunTime and
                        // with runId and runTime: 16-1+2=17. Its ObjectTypeValue is
                        // AzureDataFactory, while adf_copy_activity uses AdfCopyActivity, so the
                        // copy activity and its run record fall into different groups on that
                        // field.
                        ExternalTypeGuid = "53b19f63-cd2d-54ed-7b57-5eeb831b2878",
                        ExternalName = "adf_copy_activity_run",
                        ExternalServiceType = "Azure Data Factory",
                        IsImported = true,
                        AttributesMapping = AdfCopyActivityRunattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureDataFactory
                    }
                }
            };
            // Returns the local list directly. The method keeps no other reference to it, so the
            // caller alone holds the list and the objects in it, and any change the caller makes
            // stays with that one result.
            return catalogModel;
        }

        /// <summary>
        /// Static and private, since no access modifier is given. Being expression-bodied, its body
        /// runs again on every read and returns a new list of new objects rather than a stored one.
        /// Only the adf_executeSsisPackage_operation record reads it, once per GetModel call. Its
        /// thirteen names are the twelve core names plus columnMapping, the same set produced by
        /// the copy, activity and dataflow operation properties.
        /// </summary>
        static List<CatalogAttributesModel> AdfExecutessispackageOperationattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // In every list of this class, BrivitroField has the same empty value and
                    // AttributeOrigin is always Description. An entry is defined by its
                    // ExternalAttribute alone. No name appears twice within one list.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the azure_data_factory record reads this property. Its thirteen
                        /// names split into eight that all fifteen lists contain and five that no
                        /// other list contains (8+5=13). The eight are description, displayName,
                        /// name, owner, qualifiedName, replicatedFrom, replicatedTo and
                        /// userDescription. Adding one of the five elsewhere, or removing one of
                        /// the eight here, changes that split.
                        /// </summary>
                        static List<CatalogAttributesModel> AzureDataFactoryattributes => new List<CatalogAttributesModel>()
            {
                // createTime
                new CatalogAttributesModel
                {
                    // Entries within every list are sorted alphabetically without regard to case.
                    // So createTime comes before description here, and resourceGroupName follows
                    // replicatedTo because p precedes s at the third letter. Nothing in this class
                    // depends on that order; it is a layout convention. Putting a new name at its
                    // sorted position keeps the lists easy to compare with each other.
                    ExternalAttribute = "createTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // location
                new CatalogAttributesModel
                {
                    ExternalAttribute = "location",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // resourceGroupName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "resourceGroupName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // subscriptionId
                new CatalogAttributesModel
                {
                    ExternalAttribute = "subscriptionId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // version
                new CatalogAttributesModel
                {
                    ExternalAttribute = "version",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_activity record reads this property. Its thirteen names are
                        /// the twelve core names and lastRunTime. It produces the same names as
                        /// AdfExecutessispackageActivityattributes, but each property builds its
                        /// own objects, so the two records never share an attribute instance, even
                        /// within one GetModel call.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfActivityattributes => new List<CatalogAttributesModel>()
            {
                // description
                new CatalogAttributesModel
                {
                    // lastRunTime, further down this list, occurs in exactly four lists: this one
                    // and those of adf_dataflow_activity, adf_executeSsisPackage_activity and
                    // adf_copy_activity. It is absent from every operation, process, pipeline and
                    // run list, and from the azure_data_factory list. Without columnMapping, this
                    // list starts at description.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // lastRunTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "lastRunTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_dataflow_activity record reads this property. Its seventeen
                        /// names are the core twelve, columnMapping, lastRunTime, and the dataflow
                        /// trio DSL, sink and source. Unlike the copy activity list it has no
                        /// dataSize or rowCount, and unlike the run lists it has no runId or
                        /// runTime. Only the dataflow run list is longer.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfDataflowActivityattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // DSL sits between displayName and errorMessage because the sort ignores case.
                    // displayname comes before dsl since i precedes s, and dsl comes before
                    // errormessage since d precedes e. A case-sensitive ordinal sort would have
                    // put DSL ahead of every lower-case name, so the order shown keeps to the
                    // case-insensitive convention.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // DSL
                new CatalogAttributesModel
                {
                    ExternalAttribute = "DSL",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // lastRunTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "lastRunTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // sink
                new CatalogAttributesModel
                {
                    ExternalAttribute = "sink",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // source
                new CatalogAttributesModel
                {
                    ExternalAttribute = "source",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_executeSsisPackage_activity record reads this property. It
                        /// has the same thirteen names as the adf_activity list: the core twelve
                        /// plus lastRunTime. The record using it has ObjectTypeValue
                        /// AdfExecuteSsisPackage while adf_activity uses AdfActivity. The two
                        /// records therefore share their attribute names but not their object type
                        /// value.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfExecutessispackageActivityattributes => new List<CatalogAttributesModel>()
            {
                // description
                new CatalogAttributesModel
                {
                    // Of the four lists that include lastRunTime, only the dataflow and copy
                    // activity lists also carry columnMapping. This one and the adf_activity list
                    // do not, so both start at description.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // lastRunTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "lastRunTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_executeSsisPackage_activity_run record reads this property.
                        /// Its fourteen names are the core twelve plus runId and runTime. It is a
                        /// separate property from AdfActivityRunattributes even though the names
                        /// match, so an edit here does not reach adf_activity_run. Like that list,
                        /// it has no columnMapping.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfExecutessispackageActivityRunattributes => new List<CatalogAttributesModel>()
            {
                // description
                new CatalogAttributesModel
                {
                    // Between replicatedTo and status this list holds runId, then runTime.
                    // Compared without case these are runid and runtime, and i precedes t. There
                    // is no lastRunTime and no columnMapping, so these two are the only names
                    // beyond the core set.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runId
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_copy_activity record reads this property. Its sixteen names
                        /// are the core twelve plus columnMapping, lastRunTime, dataSize and
                        /// rowCount. This property and AdfCopyActivityRunattributes are the only
                        /// ones that produce dataSize and rowCount entries.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfCopyActivityattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // columnMapping, dataSize and description open the list in sorted order.
                    // columnmapping precedes datasize because c precedes d, and datasize precedes
                    // description because a precedes e at the second letter. rowCount later sits
                    // between replicatedTo and status.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // dataSize
                new CatalogAttributesModel
                {
                    ExternalAttribute = "dataSize",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // lastRunTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "lastRunTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // rowCount
                new CatalogAttributesModel
                {
                    ExternalAttribute = "rowCount",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_copy_operation record reads this property. Its thirteen
                        /// names, the core set plus columnMapping, are identical to those of the
                        /// other three _operation lists. It lacks the dataSize, rowCount and
                        /// lastRunTime entries of the adf_copy_activity list, so those copy
                        /// attributes are not carried over to the operation record.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfCopyOperationattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // Eight of the fifteen lists include columnMapping: the four _operation lists,
                    // the two dataflow activity lists and the two copy lists. In each of them it
                    // is the first entry, because no other name in those lists sorts before it.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_process record reads this property. Its twelve names are
                        /// exactly the core set with no extras, which makes it, together with
                        /// AdfPipelineattributes, the smallest list here. A name added to the core
                        /// set of the fourteen lists other than azure_data_factory's would need
                        /// adding here too, since this list is that core set and nothing more.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfProcessattributes => new List<CatalogAttributesModel>()
            {
                // description
                new CatalogAttributesModel
                {
                    // The twelve core names run description, displayName, errorMessage, inputs,
                    // name, outputs, owner, qualifiedName, replicatedFrom, replicatedTo, status,
                    // userDescription. Every list except the azure_data_factory one contains all
                    // of them in this relative order, with any extra names slotted in
                    // alphabetically.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_pipeline record reads this property. Its body repeats the
                        /// twelve entries of AdfProcessattributes written out separately, so each
                        /// getter builds its own twelve objects on every read. The two lists stay
                        /// equal only as long as both bodies are edited together.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfPipelineattributes => new List<CatalogAttributesModel>()
            {
                // description
                new CatalogAttributesModel
                {
                    // No name in the pipeline or process lists is unique to them. Each of their
                    // twelve names also occurs in the other thirteen lists outside
                    // azure_data_factory, so these two lists carry no attribute that sets pipeline
                    // or process records apart from the rest.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_activity_operation record reads this property. Its thirteen
                        /// names are the core set plus columnMapping. It has no lastRunTime, so the
                        /// adf_activity and adf_activity_operation lists differ by exactly two
                        /// names: this one has columnMapping and that one has lastRunTime.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfActivityOperationattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // columnMapping opens the list, as in the other operation lists. description
                    // follows directly, because this list has no dataSize entry to fall between
                    // them.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_activity_run record reads this property. Its fourteen names
                        /// are the core twelve plus runId and runTime. Compared with the
                        /// adf_activity list it drops lastRunTime and adds the two run fields
                        /// (13-1+2=14). Every _run list makes the same trade against its activity
                        /// list: 13 to 14, 17 to 18 and 16 to 17.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfActivityRunattributes => new List<CatalogAttributesModel>()
            {
                // description
                new CatalogAttributesModel
                {
                    // Like the adf_activity list it pairs with, this list has no columnMapping, so
                    // it starts at description. The dataflow and copy run lists do include
                    // columnMapping.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runId
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_dataflow_activity_run record reads this property. At
                        /// eighteen entries it is the longest list. It is the only list that
                        /// contains DSL, sink, source, runId and runTime together: the other
                        /// dataflow list has no run fields, and the other run lists have no
                        /// dataflow fields.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfDataflowActivityRunattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // Sorting puts the run and dataflow names late in this list: runId and runTime
                    // after replicatedTo, then sink and source, then status. runtime precedes sink
                    // because r precedes s, and sink precedes source because i precedes o at the
                    // second letter.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // DSL
                new CatalogAttributesModel
                {
                    ExternalAttribute = "DSL",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runId
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // sink
                new CatalogAttributesModel
                {
                    ExternalAttribute = "sink",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // source
                new CatalogAttributesModel
                {
                    ExternalAttribute = "source",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_dataflow_operation record reads this property. Its thirteen
                        /// names are the core set plus columnMapping, the same as every _operation
                        /// list. Of the three dataflow records, this is the only one whose list
                        /// matches non-dataflow lists name for name. It carries no DSL, sink or
                        /// source.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfDataflowOperationattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // columnMapping is the only name beyond the core set here. Removing it would
                    // leave this list equal to the process and pipeline lists, and adding DSL,
                    // sink and source would bring it toward the dataflow activity list.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
                        /// <summary>
                        /// Only the adf_copy_activity_run record, the last one in GetModel, reads
                        /// this property. Its seventeen names are the core twelve, columnMapping,
                        /// dataSize, rowCount, runId and runTime (12+5=17). It and the dataflow run
                        /// list are the two run lists that keep columnMapping; the activity and
                        /// SSIS package run lists do not.
                        /// </summary>
                        static List<CatalogAttributesModel> AdfCopyActivityRunattributes => new List<CatalogAttributesModel>()
            {
                // columnMapping
                new CatalogAttributesModel
                {
                    // columnMapping and dataSize open the list. Later, rowCount, runId and runTime
                    // sit between replicatedTo and status. rowCount precedes runId because o
                    // precedes u at the second letter, and runId precedes runTime because i
                    // precedes t.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // dataSize
                new CatalogAttributesModel
                {
                    ExternalAttribute = "dataSize",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // description
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // displayName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // errorMessage
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // inputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // name
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // outputs
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // owner
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // qualifiedName
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedFrom
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // replicatedTo
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // rowCount
                new CatalogAttributesModel
                {
                    ExternalAttribute = "rowCount",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runId
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // runTime
                new CatalogAttributesModel
                {
                    ExternalAttribute = "runTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // status
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                },
                // userDescription
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Description
                }
        };
            
    }
}
