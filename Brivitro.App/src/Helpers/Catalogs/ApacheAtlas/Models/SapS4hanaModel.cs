/*
 * Supplies, through MainObjectTypeCode and GetModel, a fixed table that ties SAP S/4HANA type
 * names and GUID strings to the program's object kinds and to the attribute names read for each
 * type. GetModel assembles the nineteen CatalogModel entries in one collection initializer. For
 * each entry it reads one private static property, and that property builds the type's
 * CatalogAttributesModel list. Each property is read once per GetModel call and from nowhere else,
 * so data flows only from these literals into the returned list. Nothing needs to run first, and
 * repeated calls give the same values in new objects.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Describes the catalog's SAP S/4HANA entity types as nineteen CatalogModel entries. Each
    /// entry names one external type, the object kind it becomes, and the attribute names read for
    /// it. The class holds no state, and everything is built from literals when asked for. Being
    /// internal, it is visible only inside its own assembly.
    /// </summary>
    internal class SapS4hanaModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns string.Empty, never null.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;
        /// <summary>
        /// Every call builds a new list with new CatalogModel instances. Each AttributesMapping
        /// property below also builds a new list on every read. A caller that edits the returned
        /// objects therefore does not change what later calls return. The entries are not sorted by
        /// name or by object kind.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // ObjectTypeValue is shared across entries, so it cannot identify an entry on its own.
            // Database is used by instance, function_module, program and domain_value.
            // StoredProcedure is used by transaction, package, table_field and function_group.
            // Index is used by index and index_member, ExtendedValidations by
            // application_component and domain, and ForeignKey by foreign_key and view_field. Only
            // Column, Table, View, UDT and Query come from a single external type.
            // ExternalTypeGuid and ExternalName are what tell the nineteen entries apart, and each
            // value occurs once in this list.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // Every entry uses the same ExternalServiceType text "SAP S4HANA" and sets
                    // IsImported to true. An entry added with different values would be the only
                    // one of its kind in this model. Each GUID string is paired with the
                    // ExternalName beside it, so edit both halves of a pair together.
                    ExternalTypeGuid = "dd4c2b54-35da-52e2-8c75-e7159394680a",
                    ExternalName = "sap_s4hana_index",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaIndexattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d2f914a3-aeba-c6e5-b33a-c3cda3acf1ce",
                    ExternalName = "sap_s4hana_index_member",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaIndexMemberattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "260dc0ad-f113-d78d-a50a-e699e4717992",
                    ExternalName = "sap_s4hana_data_element",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaDataElementattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b7a5cea4-f5a1-6047-0146-616865a01459",
                    ExternalName = "sap_s4hana_instance",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaInstanceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ea4ca294-e1a5-0825-aa40-48800757caa0",
                    ExternalName = "sap_s4hana_transaction",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaTransactionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1f141939-0ed8-8213-9069-c5104dba18b5",
                    ExternalName = "sap_s4hana_function_module",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaFunctionModuleattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e621cc46-5db1-a84b-bc82-ad301202ec84",
                    ExternalName = "sap_s4hana_program",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaProgramattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1ba05a7c-262c-884a-71bc-de1280debe61",
                    ExternalName = "sap_s4hana_application_component",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaApplicationComponentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ExtendedValidations
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fa56523e-3021-416a-f5b0-9a41b694d446",
                    ExternalName = "sap_s4hana_domain",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaDomainattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ExtendedValidations
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "12ccb998-7e25-30af-8696-4f5ea42bcdeb",
                    ExternalName = "sap_s4hana_package",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaPackageattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d31a7867-0ec6-e8da-c88d-53f5af676a97",
                    ExternalName = "sap_s4hana_view",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaViewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b08931d5-8ccf-f8df-1b61-76aad05aabd3",
                    ExternalName = "sap_s4hana_table_field",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaTableFieldattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e24c464f-f8a1-2b28-cfd8-f5b05ff0d4fb",
                    ExternalName = "sap_s4hana_table",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaTableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0d7f9ef1-21c3-b53b-6ff5-90ebabb250ef",
                    ExternalName = "sap_s4hana_function_group",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaFunctionGroupattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "84d3308c-4eed-61c8-ceeb-195f40f9c4ef",
                    ExternalName = "sap_s4hana_foreign_key",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaForeignKeyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ForeignKey
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9d0dbd59-e38e-46c2-2f3b-1f22685614b9",
                    ExternalName = "sap_s4hana_class",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaClassattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UDT
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e0ffa22a-461b-d936-ce75-05ba4d62d54c",
                    ExternalName = "sap_s4hana_view_field",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaViewFieldattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ForeignKey
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "cfe8821c-cd54-aa27-2758-493bfffd6b6c",
                    ExternalName = "sap_s4hana_domain_value",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaDomainValueattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "59f2164a-eb6c-a30f-99f0-960b92cbab30",
                    ExternalName = "sap_s4hana_view_query",
                    ExternalServiceType = "SAP S4HANA",
                    IsImported = true,
                    AttributesMapping = SapS4hanaViewQueryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Query
                }
            };
        }

        /// <summary>
        /// Attributes for sap_s4hana_index. Every list in this file includes the same eight names:
        /// description, displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
        /// userDescription. This list adds unique, for nine in all. Declared with =&gt;, so each
        /// read returns a new list.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaIndexattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // In every attribute entry of this file, BrivitroField is the empty string and
                // AttributeOrigin is Atlas; only ExternalAttribute differs. Within each list,
                // entries are in alphabetical order of ExternalAttribute and no name appears
                // twice.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "unique",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_index_member: the shared eight plus sortOrder, nine in all.
        /// The index list has unique in that place instead, although both entries map to
        /// ObjectType.Index. sortOrder appears in no other list.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaIndexMemberattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // GetModel reads this property once per call, for its second entry,
                // sap_s4hana_index_member, and nothing else in the class refers to it. The list
                // has nine entries: description at position 0, sortOrder at position 7 and
                // userDescription at position 8. The index list differs only in the name at
                // position 7. The two properties share no code, and no helper adds the common
                // names, so a change meant for both index types has to be made in both literals.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "sortOrder",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_data_element: the shared eight plus dataType, decimalPlaces,
        /// documentation and length, twelve in all.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaDataElementattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // dataType, decimalPlaces and length also appear, under the same names, in the
                // domain, table_field and view_field lists. Renaming one here without the others
                // makes these types disagree on the name.
                ExternalAttribute = "dataType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "decimalPlaces",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "documentation",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_instance: the shared eight plus storeType and systemType, ten
        /// in all. Neither extra name occurs in any other list.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaInstanceattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the fourth entry, sap_s4hana_instance, which
                // maps to ObjectType.Database. The ten names keep the first seven shared names at
                // positions 0 to 6, then storeType at 7, systemType at 8 and userDescription last
                // at 9, since names starting with s sort before u. The four Database entries are
                // instance, function_module, program and domain_value, and they carry 10, 12, 8
                // and 10 names. No two of them have the same list, because the two ten-name lists
                // have different extras.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storeType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "systemType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_transaction: only the shared eight. The program, package,
        /// foreign_key and class lists hold exactly the same eight names.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaTransactionattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the fifth entry, sap_s4hana_transaction, mapped
                // to ObjectType.StoredProcedure. Eight entries is the smallest list size in the
                // file, shared by program, package, foreign_key and class. The positions run
                // description 0, displayName 1, name 2, owner 3, qualifiedName 4, replicatedFrom
                // 5, replicatedTo 6 and userDescription 7. The five identical lists are separate
                // literals, so a name added to the common set has to be typed into all nineteen
                // properties by hand to keep the core the same everywhere.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_function_module: the shared eight plus errorMessage, inputs,
        /// outputs and status, twelve in all. The view_query list carries the same four extras.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaFunctionModuleattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the sixth entry, sap_s4hana_function_module,
                // mapped to ObjectType.Database. The four extras fall in among the shared names by
                // alphabet, giving twelve entries. errorMessage sits at 2 and inputs at 3 after
                // displayName, outputs at 5 between name and owner, and status at 10 between
                // replicatedTo and userDescription. The view_query list holds the same four at
                // positions 3, 4, 6 and 12, because its columnMapping and query shift the names
                // after them. The same name therefore does not sit at the same index in both
                // lists.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_program: only the shared eight, the same names as the
        /// transaction list.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaProgramattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the seventh entry, sap_s4hana_program, mapped
                // to ObjectType.Database. It holds only the eight shared names, so program and
                // transaction carry exactly the same names yet map to different object kinds:
                // Database here, StoredProcedure there. The object kind cannot be worked out from
                // an attribute list. An eight-name list also cannot tell which of the five such
                // types it belongs to; only the ExternalTypeGuid and ExternalName pair in GetModel
                // makes that link.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_application_component: the shared eight plus id and
        /// softwareComponent, ten in all. id is listed alongside qualifiedName and name, not in
        /// place of them.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaApplicationComponentattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the eighth entry,
                // sap_s4hana_application_component, mapped to ObjectType.ExtendedValidations. The
                // list has ten entries: id lands at position 2 between displayName and name, and
                // softwareComponent at position 8 between replicatedTo and userDescription. The
                // domain list, the other ExtendedValidations entry, has neither of these extras
                // and adds five type and limit names instead. The two entries of that kind
                // therefore have only the eight shared names in common.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "id",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "softwareComponent",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_domain: the shared eight plus dataType, decimalPlaces, length,
        /// lowerLimit and upperLimit, thirteen in all. lowerLimit and upperLimit appear in no other
        /// list.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaDomainattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the ninth entry, sap_s4hana_domain. Most lists
                // here start with description, but this one starts with dataType, since da and dec
                // sort ahead of des. The thirteen positions are dataType 0, decimalPlaces 1,
                // description 2, displayName 3, length 4, lowerLimit 5, name 6, owner 7,
                // qualifiedName 8, replicatedFrom 9, replicatedTo 10, upperLimit 11 and
                // userDescription 12. Keeping the order alphabetical puts lowerLimit and
                // upperLimit six positions apart rather than side by side.
                ExternalAttribute = "dataType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "decimalPlaces",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lowerLimit",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "upperLimit",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_package: only the shared eight.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaPackageattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the tenth entry, sap_s4hana_package, mapped to
                // ObjectType.StoredProcedure. Its eight entries match transaction, program,
                // foreign_key and class in both name and order. The four StoredProcedure entries
                // have different sizes: package and transaction hold eight names, function_group
                // nine with documentation, and table_field fourteen. Sharing an object kind
                // therefore fixes neither the size nor the content of an attribute list.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_view: the shared eight plus viewStatement and viewType, ten in
        /// all. Neither extra name occurs in any other list.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaViewattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the eleventh entry, sap_s4hana_view, the only
                // entry mapped to ObjectType.View. The list has ten entries. It is one of two
                // lists where userDescription is not last: viewStatement at position 8 and
                // viewType at position 9 follow it, because v sorts after u. The other such list
                // is domain_value, where value follows userDescription. A name added after
                // userDescription by habit would break the alphabetical order in the other lists,
                // but it would be correct here whenever it sorts after u.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "viewStatement",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "viewType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_table_field: the shared eight plus dataElement, dataType,
        /// decimalPlaces, length, optional and position, fourteen in all. The view_field list has
        /// the same names except optional, which appears only here.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaTableFieldattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the twelfth entry, sap_s4hana_table_field,
                // mapped to ObjectType.StoredProcedure. dataElement comes first because dataE
                // sorts before dataT, which moves dataType to position 1. The positions are
                // dataElement 0, dataType 1, decimalPlaces 2, description 3, displayName 4, length
                // 5, name 6, optional 7, owner 8, position 9, qualifiedName 10, replicatedFrom 11,
                // replicatedTo 12 and userDescription 13. The view_field list matches this through
                // position 6 and then runs one place earlier, so owner is at 7 there.
                ExternalAttribute = "dataElement",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dataType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "decimalPlaces",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "optional",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "position",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_table: the shared eight plus tableType, nine in all.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaTableattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the thirteenth entry, sap_s4hana_table, the
                // only entry mapped to ObjectType.Table. It has nine entries, with tableType at
                // position 7 between replicatedTo and userDescription, and tableType appears in no
                // other list. Nothing in this model joins the table type to table_field. The two
                // have separate GUIDs and separate properties, and this list carries none of the
                // field-level names such as dataType, length or position.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tableType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_function_group: the shared eight plus documentation, nine in
        /// all. data_element is the only other list that carries documentation.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaFunctionGroupattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the fourteenth entry,
                // sap_s4hana_function_group, mapped to ObjectType.StoredProcedure. It has nine
                // entries, with documentation at position 2 between displayName and name. In the
                // data_element list the same name sits at position 4, after dataType and
                // decimalPlaces, so a shared name does not keep one index across lists. The
                // function_module list carries no documentation and maps to Database rather than
                // StoredProcedure.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "documentation",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_foreign_key: only the shared eight.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaForeignKeyattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the fifteenth entry, sap_s4hana_foreign_key,
                // mapped to ObjectType.ForeignKey. It has eight names. The other ForeignKey entry,
                // view_field, has thirteen, and the two share only the common eight. No name in
                // this list refers to the columns or tables a key joins; the entry carries only
                // the generic naming, ownership, description and replication names.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_class: only the shared eight.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaClassattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the sixteenth entry, sap_s4hana_class, the only
                // entry mapped to ObjectType.UDT. Its eight entries are in the shared order, from
                // description at position 0 to userDescription at position 7. It is the last of
                // the five eight-name lists in the file. Across all nineteen properties, one
                // GetModel call builds 194 attribute entries, and 40 of them belong to these five
                // identical lists.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_view_field: the shared eight plus dataElement, dataType,
        /// decimalPlaces, length and position, thirteen in all. That is the table_field list
        /// without optional.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaViewFieldattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the seventeenth entry, sap_s4hana_view_field.
                // It maps to ObjectType.ForeignKey, while table_field, with nearly the same names,
                // maps to StoredProcedure. The list has thirteen entries, with dataElement at 0,
                // position at 8 and userDescription at 12. The two field lists are separate
                // literals, so a new field-level name has to be added to this property and to
                // SapS4hanaTableFieldattributes, each time in its alphabetical place.
                ExternalAttribute = "dataElement",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dataType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "decimalPlaces",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "position",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_domain_value: the shared eight plus position and value, ten in
        /// all. value appears in no other list, and position is shared only with table_field and
        /// view_field.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaDomainValueattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Read once per GetModel call, for the eighteenth entry, sap_s4hana_domain_value,
                // mapped to ObjectType.Database. The list has ten entries: position at index 4
                // between owner and qualifiedName, userDescription at 8, and value last at 9.
                // Beyond the common eight it shares nothing with the domain list. The dataType,
                // length, decimalPlaces and limit names of a domain are therefore not listed for
                // its values.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "position",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "value",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attributes for sap_s4hana_view_query: the shared eight plus columnMapping, errorMessage,
        /// inputs, outputs, query and status. Its fourteen names tie with table_field as the
        /// largest lists here.
        /// </summary>
        private static List<CatalogAttributesModel> SapS4hanaViewQueryattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // columnMapping and query occur only in this list. errorMessage, inputs, outputs
                // and status are shared with the function_module list.
                ExternalAttribute = "columnMapping",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "query",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };
    }
}
