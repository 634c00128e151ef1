/*
 * Builds, on each call, a fixed table that ties 31 SAP BW catalog type names to an object kind and
 * to the attribute keys listed for each type. GetModel creates one CatalogModel per type and fills
 * its AttributesMapping by reading one of the private static list properties further down, so data
 * flows only from those properties into the list GetModel returns. Nothing is cached or kept
 * between calls, and every property read allocates new objects. Calls may therefore come in any
 * order, and two callers never receive the same list instance. MainObjectTypeCode stands apart: it
 * neither reads from nor feeds the table.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models {
    /// <summary>
    /// Static description of the SAP BW object types this model lists for catalog import. Each of
    /// the 31 entries pairs an external type name and a fixed identifier with a target object kind
    /// and the list of source attributes to bring across. The class holds no fields: every member
    /// builds its result from literals on each call, so nothing returned by one call is shared with
    /// another, and a caller may change what it receives.
    /// </summary>
    internal class SapBwModel : ICatalogServiceModel {
        /// <summary>
        /// Returns the same empty string on every read. It is not derived from the entries in
        /// GetModel, so adding, renaming or removing an entry there leaves it unchanged.
        /// </summary>
        public string MainObjectTypeCode
        {
            // The property has a getter, no setter and no backing field, so its value cannot be
            // changed through this class. Unlike the list properties, a read allocates nothing. It
            // is an instance member, while every attribute list property below is static, so
            // reading it needs a SapBwModel instance. GetModel does not read it, and it does not
            // read GetModel, so the two public members can be called in either order and as often
            // as needed without affecting each other.
            get
            {
                // string.Empty is a non-null, zero-length string, so a caller can use Length,
                // Equals or other string members on the result without a null check. It is a
                // static readonly field, so every read hands back the same instance and a
                // reference comparison with string.Empty holds. None of the 31 ExternalName values
                // set in GetModel equals it, because each of those begins with sap_bw_. Comparing
                // this value with ExternalName therefore matches no entry in the returned list.
                // Changing this literal touches nothing else in the class.
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns a new list of 31 CatalogModel entries on every call, in the order written here;
        /// nothing sorts or filters them. Across the entries, ExternalName and ExternalTypeGuid are
        /// each unique, ExternalServiceType is "SAP BW" on all of them and IsImported is true on
        /// all of them. A new entry has to keep both its name and its identifier distinct from the
        /// other 31 and takes its attribute list from one of the private properties below.
        /// </summary>
        public List<CatalogModel> GetModel() {
            // ObjectTypeValue is not a key, because several catalog types share one kind. The
            // counts as written are Transformation 6, Report 5, Field 4, Unknown 4, Index 3,
            // Dimension 3, Stored_Procedure 2, and Measure, Data_File, Function and OLAP once
            // each, 31 in all. Going from an object kind back to a catalog type therefore needs
            // ExternalName or ExternalTypeGuid.
            return new List<CatalogModel> { new CatalogModel{
                // Each identifier is a literal, not generated, so it is the same on every call and
                // in every process. Of the values set on an entry, only this one and ExternalName
                // are unique per entry; the other 30 identifiers differ from this one and from
                // each other.
                ExternalTypeGuid = "c7485781-d096-afb6-8a1e-35da9cd5caec",
                ExternalName = "sap_bw_hybrid_provider",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwHybridProviderattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Transformation,
},
new CatalogModel{
                ExternalTypeGuid = "b01a50e1-d879-a29a-2add-3a2df82f1134",
                ExternalName = "sap_bw_key_figure",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwKeyFigureattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Measure,
},
new CatalogModel{
                ExternalTypeGuid = "6781ffd7-d785-3733-d4c8-5b86de833b35",
                ExternalName = "sap_bw_field",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwFieldattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Field,
},
new CatalogModel{
                ExternalTypeGuid = "386b9ae5-7bd3-2d74-733b-e81036093fbb",
                ExternalName = "sap_bw_characteristic",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwCharacteristicattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Field,
},
new CatalogModel{
                ExternalTypeGuid = "d1c5c272-7aef-8d30-c06b-848f2153a9a5",
                ExternalName = "sap_bw_data_store_object",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwDataStoreObjectattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Data_File,
},
new CatalogModel{
                ExternalTypeGuid = "10565eed-dc8f-2832-4518-4f73a322fa9a",
                ExternalName = "sap_bw_query",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwQueryattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Report,
},
new CatalogModel{
                ExternalTypeGuid = "3589c656-0b77-acdd-b946-e8b05d765207",
                ExternalName = "sap_bw_unit_of_measurement",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwUnitOfMeasurementattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Dimension,
},
new CatalogModel{
                ExternalTypeGuid = "98e7a02f-c8df-7455-3be2-47c6de86d2eb",
                ExternalName = "sap_bw_advanced_data_store_object",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwAdvancedDataStoreObjectattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Unknown,
},
new CatalogModel{
                ExternalTypeGuid = "115607c8-2030-8c04-b459-58eebde1237c",
                ExternalName = "sap_bw_info_object_attribute",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwInfoObjectAttributeattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Unknown,
},
new CatalogModel{
                ExternalTypeGuid = "3ac2ded9-e4bd-3dd3-651b-b70d83d29603",
                ExternalName = "sap_bw_open_hub_destination",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwOpenHubDestinationattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.StoredProcedure,
},
new CatalogModel{
                ExternalTypeGuid = "68800304-2f3c-8e35-2b2f-3cb7c2741591",
                ExternalName = "sap_bw_time_dimension",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwTimeDimensionattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Index,
},
new CatalogModel{
                ExternalTypeGuid = "436c7b78-9f8a-5c29-9f64-e2ec798443e1",
                ExternalName = "sap_bw_info_set",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwInfoSetattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Transformation,
},
new CatalogModel{
                ExternalTypeGuid = "9615017a-8fbe-80e7-31ce-773bf4431fbc",
                ExternalName = "sap_bw_aggregation_level",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwAggregationLevelattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Function,
},
new CatalogModel{
                ExternalTypeGuid = "6dcc0371-01b7-d9fa-ca0c-87a27815a911",
                ExternalName = "sap_bw_dimension",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwDimensionattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Index,
},
new CatalogModel{
                ExternalTypeGuid = "bb2c32f9-1f49-4e00-9894-19f4f25caf63",
                ExternalName = "sap_bw_provider_dimension",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwProviderDimensionattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Index,
},
new CatalogModel{
                ExternalTypeGuid = "71a09aba-78f7-bd4f-c946-dc70e48fbe50",
                ExternalName = "sap_bw_query_condition",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwQueryConditionattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Report,
},
new CatalogModel{
                ExternalTypeGuid = "65b340ce-f9a8-9687-5cbb-fd3eb021d771",
                ExternalName = "sap_bw_info_area",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwInfoAreaattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Transformation,
},
new CatalogModel{
                ExternalTypeGuid = "520fd38d-3755-665a-4a53-fbfba39af88e",
                ExternalName = "sap_bw_aggregate_cube",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwAggregateCubeattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Dimension,
},
new CatalogModel{
                ExternalTypeGuid = "f1e2a44b-b6c5-bb0f-a61e-0f97f7abc81b",
                ExternalName = "sap_bw_query_view",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwQueryViewattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Report,
},
new CatalogModel{
                ExternalTypeGuid = "68256974-323c-638e-ab25-1f93409b5037",
                ExternalName = "sap_bw_data_packet_characteristic",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwDataPacketCharacteristicattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Unknown,
},
new CatalogModel{
                ExternalTypeGuid = "0d9141c4-5e04-516c-66a2-a7914e0bbc3b",
                ExternalName = "sap_bw_info_set_query",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwInfoSetQueryattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Report,
},
new CatalogModel{
                ExternalTypeGuid = "53aa0497-4dbd-dbe9-4717-3af380783efc",
                ExternalName = "sap_bw_provider_cube",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwProviderCubeattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Transformation,
},
new CatalogModel{
                ExternalTypeGuid = "2594104e-270d-c337-d964-33d73bdf1577",
                ExternalName = "sap_bw_navigation_attribute",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwNavigationAttributeattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.StoredProcedure,
},
new CatalogModel{
                ExternalTypeGuid = "975f97eb-d068-f6e4-68de-10fc684abd94",
                ExternalName = "sap_bw_multi_provider",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwMultiProviderattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Dimension,
},
new CatalogModel{
                ExternalTypeGuid = "1c718aa9-1eb5-3a35-6947-a0df03e3cb4f",
                ExternalName = "sap_bw_classic_info_set",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwClassicInfoSetattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Field,
},
new CatalogModel{
                ExternalTypeGuid = "d829e0bb-8f0e-fbad-d55f-951b6be86b13",
                ExternalName = "sap_bw_time_characteristic",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwTimeCharacteristicattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Unknown,
},
new CatalogModel{
                ExternalTypeGuid = "1bfd12dc-532d-9d03-b603-cdeb7ed8c6b0",
                ExternalName = "sap_bw_instance",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwInstanceattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Field,
},
new CatalogModel{
                ExternalTypeGuid = "d8976197-0184-12e1-f05a-38ed589004e2",
                ExternalName = "sap_bw_info_object",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwInfoObjectattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Transformation,
},
new CatalogModel{
                ExternalTypeGuid = "ce45b22e-acb7-2dfc-ac28-fe47c3aaf589",
                ExternalName = "sap_bw_info_cube",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwInfoCubeattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Transformation,
},
new CatalogModel{
                ExternalTypeGuid = "b12ccd38-d1cc-9770-3e28-64200ebbd392",
                ExternalName = "sap_bw_currency",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwCurrencyattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Report,
},
new CatalogModel{
                ExternalTypeGuid = "8094417b-2eac-dabf-785c-6add618fadd5",
                ExternalName = "sap_bw_object_type",
                ExternalServiceType = "SAP BW",
                IsImported = true,
                AttributesMapping = SapBwObjectTypeattributes,
                ObjectTypeValue = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.OLAP,
},

            };
        }
        /// <summary>
        /// Mapping list for sap_bw_hybrid_provider, with 19 attributes. It is the widest set in
        /// this class and is repeated key for key in SapBwMultiProviderattributes and
        /// SapBwInfoCubeattributes. It consists of the 15 object-level keys plus
        /// classforWriteInterface, functionModule, infoCubeSubtype and infoCubeType. The three
        /// copies are separate literals, so an edit to one does not reach the others.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwHybridProviderattributes {
            // This is a property getter rather than a static field. Each read allocates a new list
            // and new entries, so each CatalogModel that GetModel builds owns its own list, and
            // changing that list cannot alter a later call.
            get {
                // Every entry leaves BrivitroField empty and uses the Internal origin; only
                // ExternalAttribute differs. Entries run in ascending order of ExternalAttribute,
                // for example modificationTime before modifier and replicatedFrom before
                // replicatedTo. New keys go in their sorted place so the list stays comparable
                // with its two twins.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "classforWriteInterface", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "functionModule", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "infoCubeSubtype", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "infoCubeType", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Key figure mapping, with 17 attributes. It has the field-level shape (fieldName,
        /// initialValue, optional, position, typeLength, typeName, typeScale and the shared naming
        /// keys) with defaultAggregation added and with neither originalName nor transferRoutine.
        /// It is the only list here that carries defaultAggregation, and its entry is the only one
        /// mapped to Measure.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwKeyFigureattributes {
            // Key figure is the entry at zero-based index 1 of the list GetModel returns. Its keys
            // can be derived from the 18-key field list: remove originalName and transferRoutine,
            // then add defaultAggregation, which gives 18 − 2 + 1 = 17. Like the other field-level
            // lists it has typeName, typeLength and typeScale but no plain type key. It also has
            // none of author, creationTime, expression, modificationTime or modifier. Of the 30
            // distinct keys used in this class, defaultAggregation and lastModificationTime are
            // the only two that occur in a single list.
            get {
                // defaultAggregation sorts first because "def" precedes "des"; the list keeps
                // ascending key order like the others.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "defaultAggregation", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Field mapping, with 18 attributes: the full field-level set, including originalName and
        /// transferRoutine. SapBwCharacteristicattributes, SapBwNavigationAttributeattributes and
        /// SapBwTimeCharacteristicattributes hold the same 18 keys in the same order. Their entries
        /// map to Field, Stored_Procedure and Unknown respectively, so the object kind cannot be
        /// read off the attribute list.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwFieldattributes {
            // Field is the entry at index 2. Its 18 keys split into three groups. The first is the
            // eight keys found in every list with more than one key: description, displayName,
            // name, owner, qualifiedName, replicatedFrom, replicatedTo and userDescription. The
            // second is physicalName alone. The third is nine field keys: fieldName, initialValue,
            // optional, originalName, position, transferRoutine, typeLength, typeName and
            // typeScale. That gives 8 + 1 + 9 = 18. It has no plain type key even though it
            // carries typeName, typeLength and typeScale. transferRoutine occurs in exactly four
            // lists, all of them 18-key field-level ones.
            get {
                // In ascending order, transferRoutine sits between replicatedTo and typeLength.
                // The unit of measurement, currency and data packet characteristic lists match
                // this one except that they lack transferRoutine, giving 17 keys.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "originalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "transferRoutine", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Characteristic mapping, identical in keys and order to SapBwFieldattributes, with 18
        /// keys. Both sap_bw_field and sap_bw_characteristic map to Field, so they share an object
        /// kind and are told apart only by ExternalName and ExternalTypeGuid.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwCharacteristicattributes {
            // Characteristic is the entry at index 3, right after field at index 2, and both map
            // to Field. The Field kind is also given to classic info set at index 24 and instance
            // at index 26, so the four Field entries carry lists of 18, 18, 15 and 8 keys. Code
            // that groups entries by ObjectTypeValue cannot assume one list shape per kind. A read
            // builds 18 CatalogAttributesModel objects, the same number as a read of
            // SapBwFieldattributes, and the two results share no object. The name
            // sap_bw_characteristic is also the tail of two other ExternalName values, so a suffix
            // match would select three entries.
            get {
                // This is its own literal rather than a reference to SapBwFieldattributes, so
                // editing either list leaves the other as it is.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "originalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "transferRoutine", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Data store object mapping, with the 15 object-level keys: author, creationTime,
        /// description, displayName, expression, modificationTime, modifier, name, owner,
        /// physicalName, qualifiedName, replicatedFrom, replicatedTo, type and userDescription.
        /// Eleven lists in this class hold exactly these keys: this one, plus those for query,
        /// advanced data store object, open hub destination, info set, aggregation level, aggregate
        /// cube, query view, info set query, classic info set and info object.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwDataStoreObjectattributes {
            // Data store object is the entry at index 4 and the only one mapped to Data_File. Its
            // 15 keys are the 10 keys of the dimension lists plus author, creationTime,
            // expression, modificationTime and modifier, so 10 + 5 = 15. Eleven lists carry this
            // shape, and one GetModel call builds 11 × 15 = 165 of its 416 attribute objects from
            // it. Those eleven entries span eight object kinds: Data_File, Report, Unknown,
            // StoredProcedure, Transformation, Function, Dimension and Field. The kind has to be
            // set on each entry, because it cannot be worked out from the keys.
            get {
                // This shape has no fieldName, typeName, typeLength or typeScale. typeName,
                // typeLength and typeScale appear only in the 17- and 18-key field-level lists.
                // fieldName appears in those lists and in the one-key info object attribute list.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Query mapping, with the same 15 object-level keys as SapBwDataStoreObjectattributes. Its
        /// entry maps to Report, a kind also given to query condition, query view, info set query
        /// and currency. Query view and info set query reuse these 15 keys, while query condition
        /// has 13 and currency has 17.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwQueryattributes {
            // Query is the entry at index 5. The five Report entries sit at indices 5, 15, 18, 20
            // and 29 and carry 15, 13, 15, 15 and 17 keys, which is 75 attribute objects per
            // GetModel call. Three of them, at 5, 18 and 20, have identical key lists, so only
            // ExternalName and ExternalTypeGuid separate those three. Query and query condition
            // share 10 keys. Query adds author, creationTime, modificationTime, modifier and type
            // (15 − 10 = 5). Query condition adds initialValue, optional and position instead (13
            // − 10 = 3).
            get {
                // Like every property here, this returns a separate list instance on each read.
                // The 15 entries are rebuilt even though the keys match ten other lists.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Unit of measurement mapping, with 17 attributes: the field-level set without
        /// transferRoutine. SapBwCurrencyattributes and SapBwDataPacketCharacteristicattributes
        /// hold the same 17 keys. The three entries map to Dimension, Report and Unknown
        /// respectively.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwUnitOfMeasurementattributes {
            // Unit of measurement is the entry at index 6 and maps to Dimension. The Dimension
            // entries sit at indices 6, 17 and 23 and hold 17, 15 and 19 keys. The two properties
            // whose names contain Dimension, SapBwTimeDimensionattributes and
            // SapBwDimensionattributes, back entries mapped to Index. So the kind has to be read
            // from ObjectTypeValue and cannot be taken from a property name. originalName, present
            // here, occurs in seven lists: the four 18-key ones and the three 17-key ones other
            // than key figure. This list and currency are element-for-element the same.
            get {
                // Compared with the key figure list, this one has originalName where that one has
                // defaultAggregation; both have 17 keys.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "originalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Advanced data store object mapping, with the same 15 object-level keys as the data store
        /// object list. The two entries differ in object kind: sap_bw_data_store_object maps to
        /// Data_File, while this list's entry maps to Unknown.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwAdvancedDataStoreObjectattributes {
            // Advanced data store object is the entry at index 7. It is one of four entries mapped
            // to Unknown, at indices 7, 8, 19 and 25, whose lists hold 15, 1, 17 and 18 keys.
            // Together those four lists account for 15 + 1 + 17 + 18 = 51 attribute objects per
            // GetModel call. Unknown therefore groups entries with no common attribute set: the
            // one-key list at index 8 holds only fieldName, which this list lacks, so the two
            // share no key at all.
            get {
                // Each element sets only ExternalAttribute, BrivitroField and AttributeOrigin. Any
                // other member of CatalogAttributesModel keeps whatever its own declaration gives
                // it. The keys run in ascending order and match the other ten 15-key lists
                // position by position, so element i holds the same key in all eleven. For
                // example, element 7 is name and element 13 is type in each of them.
                // AttributeOrigin is Internal here, as it is on every one of the 416 attribute
                // objects a GetModel call builds.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Info object attribute mapping, with a single key, fieldName. It is the shortest
        /// non-empty list here. None of the naming keys such as name, qualifiedName or displayName
        /// are included, so this list names only fieldName for that type.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwInfoObjectAttributeattributes {
            // Info object attribute is the entry at index 8 and maps to Unknown. fieldName occurs
            // in nine lists: the eight field-level ones with 17 or 18 keys, and this one.
            // qualifiedName is present in the other 27 non-empty lists but absent here. Count is
            // 1, so the only element sits at index 0, and indexing at 1 throws
            // ArgumentOutOfRangeException. Its ExternalName, sap_bw_info_object_attribute, begins
            // with sap_bw_info_object, the name at index 27. A prefix match on ExternalName would
            // hit both entries, so the two are told apart only by exact comparison.
            get {
                // The trailing comma after the only element is allowed in a C# collection
                // initializer and adds no element; Count is 1.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Open hub destination mapping, with the 15 object-level keys. Its entry maps to
        /// Stored_Procedure, which it shares with sap_bw_navigation_attribute, whose list is the
        /// 18-key field-level one.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwOpenHubDestinationattributes {
            // Open hub destination is the entry at index 9 and one of the two StoredProcedure
            // entries. The other is navigation attribute at index 22. Their lists share nine keys:
            // the eight common ones plus physicalName. Together they cover 15 + 18 − 9 = 24
            // distinct keys. This list has six keys the navigation list lacks: author,
            // creationTime, expression, modificationTime, modifier and type. That list has nine
            // field keys this one lacks. An entry's attributes cannot be predicted from its
            // StoredProcedure kind.
            get {
                // No using directive above imports Brivitro.Model.Enums or Brivitro.Shared.Enums,
                // and the enum values are written out by full path, both here and in GetModel. A
                // read allocates one list and 15 elements, none of them shared with any other read
                // or with the ten other 15-key lists. Editing a key here changes only what
                // sap_bw_open_hub_destination receives. The same key written in the other ten
                // lists keeps its value until edited there as well.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Time dimension mapping, with 10 attributes: description, displayName, name, owner,
        /// physicalName, qualifiedName, replicatedFrom, replicatedTo, type and userDescription.
        /// SapBwDimensionattributes has the same 10. There are no author, creationTime, modifier or
        /// modificationTime keys here.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwTimeDimensionattributes {
            // Time dimension is the entry at index 10. Its 10 keys are the eight common keys plus
            // physicalName and type, so 8 + 2 = 10. Compared with the 15-key object-level shape it
            // lacks five keys: author, creationTime, expression, modificationTime and modifier, so
            // 15 − 5 = 10. expression is therefore missing here along with the four author and
            // time keys. The three Index entries, at indices 10, 13 and 14, contribute 10 + 10 + 0
            // = 20 attribute objects per GetModel call.
            get {
                // Both dimension lists map to Index. Provider dimension is the third Index entry,
                // and its list is empty.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Info set mapping, with the 15 object-level keys. Info set, classic info set and info set
        /// query all use these same 15 keys, yet they map to Transformation, Field and Report
        /// respectively, so the kind varies while the attributes do not.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwInfoSetattributes {
            // Info set is the entry at index 11 and one of six Transformation entries, at indices
            // 0, 11, 16, 21, 27 and 28. Their lists hold 19, 15, 12, 0, 15 and 19 keys, which is
            // 80 attribute objects per GetModel call in four different shapes. Info set and info
            // object, at indices 11 and 27, are the two Transformation entries with identical
            // 15-key lists. The three entries whose ExternalName contains info_set sit at 11, 20
            // and 24.
            get {
                // Two reads of this property return lists that are not reference-equal, and their
                // elements are distinct objects as well. Comparing two mappings therefore means
                // comparing ExternalAttribute strings element by element, not references. The same
                // applies between this list and the ten other 15-key lists. Element 13 is type and
                // element 14 is userDescription, the same positions they hold in every other
                // 15-key list. Element 0 is author.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Aggregation level mapping, with the 15 object-level keys. Its entry is the only one
        /// mapped to Function.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwAggregationLevelattributes {
            // Aggregation level is the entry at index 12. Its key list equals those of ten other
            // entries. These include data store object at index 4, which maps to Data_File, and
            // advanced data store object at index 7, which maps to Unknown. Function comes only
            // from ObjectTypeValue on this entry; nothing in the attribute keys marks it. If this
            // entry were removed, no entry in the returned list would carry Function. Adding a
            // second Function entry needs only a new CatalogModel with its own name and
            // identifier.
            get {
                // The 15 elements run from author at index 0 to userDescription at index 14.
                // description at index 2 comes before displayName at index 3 because the strings
                // first differ at their second character, e against i. Each element is built new
                // on every read. Any change a caller makes to an element it received does not
                // reach later reads of this property or any other list.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Dimension mapping, identical to SapBwTimeDimensionattributes (10 keys in the same
        /// order). Both entries map to Index.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwDimensionattributes {
            // Dimension is the entry at index 13 and repeats the ten keys of time dimension at
            // index 10, in the same order. Neither list has expression, which every 15- and 19-key
            // list carries. type and physicalName are the two keys that lift these lists above the
            // eight-key instance list. Provider dimension at index 14 holds no keys, so two of the
            // three Index entries carry ten keys and one carries none. sap_bw_dimension is the
            // tail of sap_bw_time_dimension and sap_bw_provider_dimension, so a suffix match on it
            // would select all three Index entries.
            get {
                // Element 2 is name and element 8 is type. In the 15-key lists name sits at 7 and
                // type at 13, because there author, creationTime, expression, modificationTime and
                // modifier occupy earlier positions. Index-based access cannot be carried over
                // between these two shapes, while a lookup by ExternalAttribute works for both. A
                // read allocates the list and ten elements.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Provider dimension mapping returns an empty list, not null. A caller iterating
        /// AttributesMapping for sap_bw_provider_dimension sees zero entries and needs no null
        /// check. SapBwProviderCubeattributes and SapBwObjectTypeattributes are the other two empty
        /// lists, so 28 of the 31 entries carry at least one attribute.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwProviderDimensionattributes {
            // Provider dimension is the entry at index 14, the third of the three Index entries.
            // The three empty lists sit at indices 14, 21 and 30 and map to Index, Transformation
            // and OLAP, so no single kind goes with having no attributes. A foreach over this
            // entry's AttributesMapping runs zero times. Code that reads the first element must
            // check Count first, or use a method such as FirstOrDefault, which returns the element
            // type's default value here.
            get {
                // The initializer has no elements, so Count is 0 on every read, and each read
                // still returns a new list.
                return new List<CatalogAttributesModel> {

                };
            }
        }
        /// <summary>
        /// Query condition mapping, with 13 attributes: description, displayName, expression,
        /// initialValue, name, optional, owner, physicalName, position, qualifiedName,
        /// replicatedFrom, replicatedTo and userDescription. It combines expression from the
        /// object-level set with initialValue, optional and position from the field-level set. It
        /// has no author, type or fieldName.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwQueryConditionattributes {
            // Query condition is the entry at index 15 and maps to Report. Start from the 15
            // object-level keys, remove author, creationTime, modificationTime, modifier and type,
            // and add initialValue, optional and position: 15 − 5 + 3 = 13. It is the only list
            // that holds both expression and position. expression otherwise appears only in the
            // 15- and 19-key lists, and position only in the eight field-level lists.
            // sap_bw_query_condition begins with sap_bw_query, the name at index 5, so a prefix
            // match would hit both entries.
            get {
                // In ascending order, expression sits at index 2, between displayName and
                // initialValue. position sits at index 8, between physicalName and qualifiedName,
                // and optional at index 5 falls between name and owner. A read builds 13 elements,
                // the fewest among the five Report lists, whose sizes are 15, 13, 15, 15 and 17.
                // Each element again sets only the three members shown.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Info area mapping, 12 attributes. It uses lastModificationTime where the object-level
        /// lists use modificationTime, and the two keys are different strings. It also has no
        /// expression, physicalName or type, which every 15-key object-level list has.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwInfoAreaattributes {
            // Info area is the entry at index 16 and maps to Transformation. Compared with the 15
            // object-level keys it drops expression, modificationTime, physicalName and type and
            // adds lastModificationTime, so 15 − 4 + 1 = 12. author, creationTime and modifier
            // each occur in 15 lists: the eleven 15-key ones, the three 19-key ones and this one.
            // modificationTime occurs in 14, the same set less this list. It is the only list that
            // has author but no physicalName.
            get {
                // Ascending order places lastModificationTime between displayName and modifier.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "lastModificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Aggregate cube mapping, with the 15 object-level keys. Unlike the info cube and multi
        /// provider lists, it has none of classforWriteInterface, functionModule, infoCubeSubtype
        /// or infoCubeType. Its entry maps to Dimension, as does the multi provider entry, whose
        /// list is the 19-key one.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwAggregateCubeattributes {
            // Aggregate cube is the entry at index 17 and maps to Dimension. Its 15 keys are what
            // remains of the 19-key lists after removing classforWriteInterface, functionModule,
            // infoCubeSubtype and infoCubeType, so 19 − 4 = 15. Multi provider at index 23 has the
            // same kind and holds all of these keys plus those four. Every key here is therefore
            // also in that list, but not the other way round. Three ExternalName values end in
            // _cube: this one, info cube and provider cube.
            get {
                // Element 4 is expression and element 5 is modificationTime. In the 19-key lists
                // the same keys sit at 5 and 9, because classforWriteInterface, functionModule,
                // infoCubeSubtype and infoCubeType fall between them in ascending order. A read
                // allocates the list and 15 elements, none shared with the multi provider list.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Query view mapping, with 15 object-level keys identical to the query list; both entries
        /// map to Report.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwQueryViewattributes {
            // Query view is the entry at index 18. It is one of the three Report entries with the
            // 15-key list; the others are query at index 5 and info set query at index 20. A
            // GetModel call builds 3 × 15 = 45 attribute objects for these three, with the same
            // keys in the same order and no object shared. sap_bw_query_view begins with
            // sap_bw_query, so like query condition it matches a prefix search for the query
            // entry's name.
            get {
                // The keys are string literals. The runtime interns literals, so the text author
                // here and author in other lists may be the same string instance, but each
                // CatalogAttributesModel that holds it is new. The blank line before the closing
                // brace and the comma after the last element add no element, so Count is 15.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Data packet characteristic mapping, with the same 17 field-level keys as the unit of
        /// measurement and currency lists. Unlike SapBwCharacteristicattributes it has no
        /// transferRoutine, and its entry maps to Unknown rather than Field.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwDataPacketCharacteristicattributes {
            // Data packet characteristic is the entry at index 19 and maps to Unknown. The 17-key
            // and 18-key field-level lists agree position by position up to replicatedTo at index
            // 12. From there the 18-key lists place transferRoutine at 13, which moves typeLength
            // from 13 to 14. The key figure list is shifted by one from the start, because
            // defaultAggregation takes index 0. A read here allocates the list and 17 elements.
            get {
                // Elements 13 to 15 are typeLength, typeName and typeScale, and element 16 is
                // userDescription. There is no plain type element. Of the four Unknown entries,
                // this one and time characteristic at index 25 differ only by transferRoutine,
                // while the other two use the 15-key and one-key lists.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "originalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Info set query mapping, with the 15 object-level keys, the same as query and query view;
        /// all three entries map to Report.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwInfoSetQueryattributes {
            // Info set query is the entry at index 20 and maps to Report. sap_bw_info_set_query
            // begins with sap_bw_info_set, the name at index 11, so a prefix match on ExternalName
            // would return both entries; an exact comparison picks one. Its key list matches the
            // info set one, while the two entries carry different kinds, Report and
            // Transformation. It is the third of the three identical 15-key Report lists.
            get {
                // Reading this property twice in a row returns two lists, each with Count 15 and
                // equal keys at each index. Removing element 0, author, from the first leaves the
                // second at 15, and a later read also returns 15 elements. GetModel reads this
                // property once per call.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Provider cube mapping, an empty list like those for provider dimension and object type.
        /// Its entry maps to Transformation, the same kind as hybrid provider, info set, info area,
        /// info object and info cube, whose lists are not empty.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwProviderCubeattributes {
            // Provider cube is the entry at index 21 and the only empty list among the six
            // Transformation entries. sap_bw_provider_cube and sap_bw_provider_dimension both
            // begin with sap_bw_provider_ and both have empty lists, although they map to
            // Transformation and Index. Per GetModel call, 31 attribute lists are built and 28 of
            // them contain elements.
            get {
                // The braces hold no element, only a blank line, so nothing is added. Count is 0
                // and Capacity starts at 0, as for new List<CatalogAttributesModel>(). Each read
                // still allocates a separate empty list object.
                return new List<CatalogAttributesModel> {

                };
            }
        }
        /// <summary>
        /// Navigation attribute mapping, with the 18-key field-level set shared with field,
        /// characteristic and time characteristic. Its entry is one of two mapped to
        /// Stored_Procedure. The other, open hub destination, uses the 15 object-level keys
        /// instead.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwNavigationAttributeattributes {
            // Navigation attribute is the entry at index 22 and maps to StoredProcedure. Its 18
            // keys match, in order, those of field at index 2, characteristic at index 3 and time
            // characteristic at index 25. The four lists agree element by element; for example,
            // element 13 is transferRoutine in each. Per GetModel call, the four 18-key lists
            // account for 4 × 18 = 72 attribute objects. They map to Field, Field, StoredProcedure
            // and Unknown.
            get {
                // Element 6 is originalName. It sorts after optional because p precedes r at the
                // second character, and before owner because r precedes w. Element 2 is fieldName,
                // as in every field-level list except key figure, where defaultAggregation at
                // index 0 pushes it to 3.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "originalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "transferRoutine", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Multi provider mapping, with the 19-key set also used by hybrid provider and info cube.
        /// Those two map to Transformation, while this one maps to Dimension.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwMultiProviderattributes {
            // Multi provider is the entry at index 23. The three 19-key lists account for 3 × 19 =
            // 57 attribute objects per GetModel call, the largest per list.
            // classforWriteInterface, functionModule, infoCubeSubtype and infoCubeType occur only
            // in these three lists. Multi provider is a superset of aggregate cube, which shares
            // its kind. Together with unit of measurement, the Dimension entries build 17 + 15 +
            // 19 = 51 objects per call.
            get {
                // classforWriteInterface sits at index 1, between author and creationTime.
                // functionModule, infoCubeSubtype and infoCubeType take indices 6 to 8, between
                // expression and modificationTime. The list ends with userDescription at index 18.
                // infoCubeSubtype comes before infoCubeType because S precedes T.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "classforWriteInterface", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "functionModule", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "infoCubeSubtype", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "infoCubeType", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Classic info set mapping, with the 15 object-level keys, the same as info set. Classic
        /// info set maps to Field, while info set maps to Transformation.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwClassicInfoSetattributes {
            // Classic info set is the entry at index 24 and maps to Field. It is the only Field
            // entry with the object-level list. The other three Field entries, at indices 2, 3 and
            // 26, have 18, 18 and 8 keys, and none of them has author or expression. A substring
            // search for info_set over ExternalName hits indices 11, 20 and 24, three entries with
            // one key list and three different kinds.
            get {
                // The 15 elements are the eight common keys plus seven object-level additions:
                // author, creationTime, expression, modificationTime, modifier, physicalName and
                // type. That gives 8 + 7 = 15. A read allocates the list and all 15 elements anew.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Time characteristic mapping, with the 18-key field-level set. Its entry maps to Unknown,
        /// whereas sap_bw_characteristic, with the same keys, maps to Field.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwTimeCharacteristicattributes {
            // Time characteristic is the entry at index 25 and maps to Unknown.
            // sap_bw_time_characteristic, sap_bw_characteristic and
            // sap_bw_data_packet_characteristic all end in characteristic. They sit at indices 25,
            // 3 and 19, map to Unknown, Field and Unknown, and carry 18, 18 and 17 keys. Only
            // ExternalName or ExternalTypeGuid picks out this entry.
            get {
                // transferRoutine at element 13 is the one key that separates this list from the
                // 17-key data packet characteristic list. typeLength, typeName and typeScale
                // follow it at 14 to 16, so inserting a key before transferRoutine would shift all
                // four. A read allocates 18 elements.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "originalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "transferRoutine", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Instance mapping, 8 attributes: description, displayName, name, owner, qualifiedName,
        /// replicatedFrom, replicatedTo and userDescription. These eight keys appear in every
        /// non-empty list in this class except the one-key info object attribute list, so they are
        /// the common core of all the mappings.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwInstanceattributes {
            // Instance is the entry at index 26 and maps to Field. Adding physicalName and type
            // gives the ten-key dimension lists, 8 + 2 = 10. Further adding author, creationTime,
            // expression, modificationTime and modifier gives the 15-key lists, 10 + 5 = 15. So
            // the three smallest multi-key shapes nest inside one another, and the 15-key shape
            // sits inside the 19-key one.
            get {
                // With eight entries this is the smallest list that has more than one key. All
                // eight are also present in the 10-, 12-, 13-, 15-, 17-, 18- and 19-key lists.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Info object mapping, with the 15 object-level keys; its entry maps to Transformation.
        /// The info object attribute list shares no key with this one, since its only key is
        /// fieldName.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwInfoObjectattributes {
            // Info object is the entry at index 27 and maps to Transformation. Its ExternalName,
            // sap_bw_info_object, is a prefix of sap_bw_info_object_attribute at index 8, so a
            // prefix match selects both. That entry maps to Unknown and holds one key, against 15
            // here. Exact comparison on ExternalName, or ExternalTypeGuid, is what picks this
            // entry.
            get {
                // A read allocates the list and 15 elements. Info set at index 11 has the same
                // keys and the same kind, Transformation. The two entries therefore differ only in
                // ExternalName, ExternalTypeGuid and which property fills AttributesMapping.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Info cube mapping, with the 19-key set identical to hybrid provider and multi provider.
        /// It and hybrid provider map to Transformation.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwInfoCubeattributes {
            // Info cube is the entry at index 28 and maps to Transformation. The three
            // ExternalName values ending in _cube are info cube, aggregate cube and provider cube.
            // They carry 19, 15 and 0 keys and map to Transformation, Dimension and
            // Transformation. infoCubeSubtype and infoCubeType appear only in the three 19-key
            // lists, one of which is this list.
            get {
                // classforWriteInterface is spelled the same way in all three 19-key lists,
                // lower-case f included.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "author", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "classforWriteInterface", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "creationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "functionModule", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "infoCubeSubtype", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "infoCubeType", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modificationTime", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "modifier", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Currency mapping, with the same 17 field-level keys as unit of measurement. Currency
        /// maps to Report, while unit of measurement maps to Dimension.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwCurrencyattributes {
            // Currency is the entry at index 29, the last Report entry. Its 17-key list is the
            // largest among the Report lists, whose sizes are 15, 13, 15, 15 and 17. It is the
            // only Report entry with field-level keys such as fieldName, typeName and
            // originalName.
            get {
                // fieldName is element 2, originalName is element 6 and typeScale is element 15. A
                // read allocates the list and 17 elements. It matches the unit of measurement list
                // at every index.
                return new List<CatalogAttributesModel> {
                    new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "fieldName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "initialValue", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "optional", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "originalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "physicalName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeLength", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeName", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "typeScale", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},
new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "",
                        AttributeOrigin = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Internal,
},

                };
            }
        }
        /// <summary>
        /// Object type mapping, an empty list. Its entry is the only one mapped to OLAP.
        /// </summary>
        private static List<CatalogAttributesModel> SapBwObjectTypeattributes {
            // Object type is the entry at index 30, the last in the list GetModel returns. A
            // lookup by OLAP returns this entry, whose AttributesMapping has Count 0. A GetModel
            // call builds 416 attribute objects across all 31 entries, and this entry adds none of
            // them.
            get {
                // An empty initializer, so Count is 0 and iteration yields nothing.
                return new List<CatalogAttributesModel> {

                };
            }
        }
    }
}
