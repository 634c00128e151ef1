/*
 * Declares, as fixed data, which entity types from an external catalog labelled "SAP ECC" are
 * imported and how they map to Brivitro object types. SapEccModel implements ICatalogServiceModel.
 * GetModel returns 19 CatalogModel entries, one per external type name, and each entry ties a
 * fixed ExternalTypeGuid and ExternalName to a SharedObjectTypeEnum.ObjectType and to a list of
 * external attribute names. Those lists come from private static properties that GetModel reads
 * while it builds its result. The class keeps no state and takes no input, so calls can come in
 * any order and results never depend on earlier calls.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// The class has no fields and no constructor logic, so every instance behaves the same, and
    /// creating several is harmless. Everything it returns is rebuilt from literals on each call.
    /// Other code reaches it only through the two ICatalogServiceModel members, MainObjectTypeCode
    /// and GetModel; the attribute properties are private and used by nothing else.
    /// </summary>
    internal class SapEccModel : ICatalogServiceModel
    {
        /// <summary>
        /// Expression-bodied, so it returns string.Empty on every read. It is not equal to any of
        /// the 19 ExternalName values listed in GetModel, so none of them is singled out here as
        /// the main type. To give this model a main type, return one of those exact names; they are
        /// lower-case with underscores, such as "sap_ecc_table".
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds a new list on every call and never caches it. A caller can add, remove or reorder
        /// entries without affecting later calls or other callers. Entries come back in the fixed
        /// order written below, and nothing sorts them. One call creates 19 CatalogModel objects
        /// and 194 CatalogAttributesModel objects: the attribute lists hold 12, 14, 8, 9, 8, 9, 10,
        /// 9, 10, 13, 12, 8, 14, 10, 8, 13, 9, 8 and 10 entries, in the order the entries use them.
        /// That cost is paid again on each call.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // ObjectTypeValue is many-to-one. Seven entries map to Folder: application component,
            // index, instance, view field, index member, foreign key and domain value. Two map to
            // Table (table field and table), two to Program (program and function module) and two
            // to ReflectionClass (function group and transaction). A lookup by ObjectTypeValue can
            // therefore match several entries, for example Folder matches seven. ExternalName and
            // ExternalTypeGuid are the fields that tell entries apart, since each of the 19 has
            // its own value for both.
            List<CatalogModel> models =
            [
                new CatalogModel
                {
                    // ExternalTypeGuid is a string literal, not a Guid, and nothing here parses or
                    // checks it; it is handed on exactly as written. All entries share
                    // ExternalServiceType "SAP ECC" and IsImported true, so a caller that filters
                    // on either field keeps or drops all 19 together. To add an entry, give it an
                    // ExternalTypeGuid and ExternalName that no other entry uses. Also add a
                    // matching attribute property below so AttributesMapping has a list to point
                    // at.
                    ExternalTypeGuid = "657fedf5-2f6b-f310-fcc8-d24846b15336",
                    ExternalName = "sap_ecc_data_element",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccDataElementattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "416e7d5d-cf7a-a4f0-b593-ba1a563c3d7a",
                    ExternalName = "sap_ecc_table_field",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccTableFieldattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4a6b589f-c411-9ea3-f99c-5e35bf882dfa",
                    ExternalName = "sap_ecc_package",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccPackageattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SapPackage
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "56d9b165-d8d7-39d6-99ee-2c138a410491",
                    ExternalName = "sap_ecc_function_group",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccFunctionGroupattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ReflectionClass
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fa9ee372-0442-47d9-c15a-b82bc048ee9f",
                    ExternalName = "sap_ecc_program",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccProgramattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Program
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "cebcf492-5d46-76f4-fcec-bba5467c9e97",
                    ExternalName = "sap_ecc_table",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccTableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "dae917ba-57f7-3e13-4abe-19742e389e2d",
                    ExternalName = "sap_ecc_application_component",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccApplicationComponentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "672f81e3-e64a-cada-1a96-7707a09d448d",
                    ExternalName = "sap_ecc_index",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccIndexattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "60f4c6ad-73a8-a99e-3015-d88a31a13e00",
                    ExternalName = "sap_ecc_instance",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccInstanceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8b5a2e90-231a-bbe6-03bb-06ccd786738a",
                    ExternalName = "sap_ecc_domain",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccDomainattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ReflectionInterface
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9294ad30-e5ab-4726-7763-d0e16408e8f4",
                    ExternalName = "sap_ecc_function_module",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccFunctionModuleattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Program
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c8f7c03d-2627-17d4-42da-f8310c5500e1",
                    ExternalName = "sap_ecc_class",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccClassattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.JavaClass
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e0339af6-6e19-0313-dd16-96652f59a0ee",
                    ExternalName = "sap_ecc_view_query",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccViewQueryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AwsView
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6ef6789d-0cfc-da01-e2ab-11adcd5ffd92",
                    ExternalName = "sap_ecc_view",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccViewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1d9841ab-2843-c9b9-5940-1269b9b3a756",
                    ExternalName = "sap_ecc_transaction",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccTransactionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ReflectionClass
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "5479046f-8565-8928-2997-0f1215c53d68",
                    ExternalName = "sap_ecc_view_field",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccViewFieldattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "93033b45-b2fa-e45c-cb3c-3075d2d05179",
                    ExternalName = "sap_ecc_index_member",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccIndexMemberattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f71a8913-5cde-aff4-6ddd-0fdf93775563",
                    ExternalName = "sap_ecc_foreign_key",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccForeignKeyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0716044c-b554-ae33-2b83-ae87e7310e45",
                    ExternalName = "sap_ecc_domain_value",
                    ExternalServiceType = "SAP ECC",
                    IsImported = true,
                    AttributesMapping = SapEccDomainValueattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                }
            ];
            // Returns the local list itself. The class keeps no reference to it, so the caller is
            // its only owner, and changes the caller makes cannot leak into a later GetModel
            // result.
            return models;
        }

        /// <summary>
        /// This and every other attribute list below is an expression-bodied property, not a field.
        /// Each read builds a new list with new CatalogAttributesModel objects. So GetModel hands
        /// out separate attribute objects on every call, and a caller that edits a mapping changes
        /// only its own copy. In every list each entry sets the same BrivitroField and
        /// AttributeOrigin, so entries differ only in ExternalAttribute. Entries are kept in
        /// alphabetical order of ExternalAttribute; keep that order when adding one so the lists
        /// stay easy to compare. Every list holds the same eight attributes: description,
        /// displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
        /// userDescription. The data element adds dataType, decimalPlaces, documentation and
        /// length, for 12 entries in all.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccDataElementattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "decimalPlaces", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "documentation", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_table_field entry, which maps to Table. It has 14 entries: the
        /// eight shared ones plus dataElement, dataType, decimalPlaces, length, optional and
        /// position. The view field list below holds the same set without optional, 13 entries. The
        /// two are separate properties, so adding a name here does not add it to the view field
        /// list.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccTableFieldattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "dataElement", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "decimalPlaces", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "optional", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "position", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_package entry, which maps to SapPackage. It holds just the
        /// eight shared names, 8 entries. The program, class, transaction and foreign key lists
        /// have exactly the same contents, but each is its own property that builds its own
        /// objects. Editing this list changes only what the package entry receives.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccPackageattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_function_group entry, which maps to ReflectionClass. It has 9
        /// entries: the eight shared names plus documentation, placed between displayName to keep
        /// alphabetical order. The transaction entry maps to the same ReflectionClass value but
        /// uses its own 8-entry list without documentation. So the two entries that share an object
        /// type do not carry the same attributes.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccFunctionGroupattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "documentation", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_program entry, which maps to Program. It holds just the eight
        /// shared names, 8 entries. The function module entry maps to the same Program value but
        /// uses a 12-entry list that adds errorMessage, inputs, outputs and status. A change made
        /// here is therefore not seen by function modules.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccProgramattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_table entry, which maps to Table. It has 9 entries: the eight
        /// shared names plus tableType, which sorts after replicatedTo and before userDescription.
        /// The table field entry maps to the same Table value with a different 14-entry list, so
        /// the two Table entries differ in which attributes they carry.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccTableattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "tableType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_application_component entry, which maps to Folder. It has 10
        /// entries: the eight shared names plus id and softwareComponent. Alphabetical order puts
        /// id between displayName and name, and softwareComponent between replicatedTo and
        /// userDescription.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccApplicationComponentattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "id", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "softwareComponent", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_index entry, which maps to Folder. It has 9 entries: the eight
        /// shared names plus unique, which sorts between replicatedTo and userDescription. The
        /// index member entry has its own list, which adds sortOrder in place of unique.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccIndexattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "unique", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_instance entry, which maps to Folder. It has 10 entries: the
        /// eight shared names plus storeType and systemType, both sorted between replicatedTo and
        /// userDescription. No other list in the class carries either name.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccInstanceattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "storeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "systemType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_domain entry, which maps to ReflectionInterface, the only entry
        /// with that value. It has 13 entries: the eight shared names plus dataType, decimalPlaces,
        /// length, lowerLimit and upperLimit. Three of these, dataType, decimalPlaces and length,
        /// also appear in the data element, table field and view field lists. lowerLimit and
        /// upperLimit appear nowhere else.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccDomainattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "decimalPlaces", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "lowerLimit", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "upperLimit", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_function_module entry, which maps to Program. It has 12
        /// entries: the eight shared names plus errorMessage, inputs, outputs and status. The view
        /// query list carries those same four names as well, but as separate objects, so editing
        /// them here does not affect view queries.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccFunctionModuleattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_class entry, which maps to JavaClass, the only entry with that
        /// value. It holds just the eight shared names, 8 entries, with the same contents as the
        /// package, program, transaction and foreign key lists.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccClassattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_view_query entry, which maps to AwsView. With 14 entries it
        /// ties with the table field list for the longest: the eight shared names plus
        /// columnMapping, errorMessage, inputs, outputs, query and status. columnMapping sorts
        /// first. query follows qualifiedName because "qua" sorts before "que".
        /// </summary>
        private static List<CatalogAttributesModel> SapEccViewQueryattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "query", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_view entry, which maps to View. It has 10 entries: the eight
        /// shared names plus viewStatement and viewType. These two come last because they sort
        /// after userDescription. It shares nothing beyond the eight with the view query or view
        /// field lists.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccViewattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "viewStatement", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "viewType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_transaction entry, which maps to ReflectionClass. It holds just
        /// the eight shared names, 8 entries, one fewer than the function group list that maps to
        /// the same object type.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccTransactionattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_view_field entry, which maps to Folder. It has 13 entries: the
        /// eight shared names plus dataElement, dataType, decimalPlaces, length and position. That
        /// is the table field set without optional.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccViewFieldattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "dataElement", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "decimalPlaces", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "position", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_index_member entry, which maps to Folder. It has 9 entries: the
        /// eight shared names plus sortOrder, which sorts between replicatedTo and userDescription.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccIndexMemberattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "sortOrder", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_foreign_key entry, which maps to Folder. It holds just the
        /// eight shared names, 8 entries. It is the only Folder entry that adds nothing beyond the
        /// common set.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccForeignKeyattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];

        /// <summary>
        /// Used only by the sap_ecc_domain_value entry, which maps to Folder. It has 10 entries:
        /// the eight shared names plus position and value. value comes last because it sorts after
        /// userDescription, and position sits between owner and qualifiedName. position also
        /// appears in the table field and view field lists.
        /// </summary>
        private static List<CatalogAttributesModel> SapEccDomainValueattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "position", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute },
            new CatalogAttributesModel { ExternalAttribute = "value", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Attribute }
        ];
    }
}
