/*
 * Builds a fixed, in-code description of nineteen external SAP HANA catalog types and the
 * attribute names kept for each one. GetModel returns one CatalogModel per type. Each pairs an
 * external name and GUID with a value from SharedObjectTypeEnum.ObjectType and with an attribute
 * list read from one of the private static properties below. Every property builds a new list on
 * each read, and GetModel builds a new outer list on each call. No state is shared between calls,
 * and a caller can change what it receives without affecting later calls. No call order is needed,
 * because the properties read nothing but literals.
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
    /// Implements ICatalogServiceModel with no fields or constructor logic. Any two instances
    /// therefore return equal content, and creating one needs no setup before GetModel or
    /// MainObjectTypeCode is read.
    /// </summary>
    internal class SapHanaModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns a literal that depends on nothing else in the class. Changing GetModel or any
        /// attribute list leaves it unchanged, and the reverse also holds.
        /// </summary>
        public string MainObjectTypeCode
        {
            // The getter creates nothing and reads no state, so it can be read any number of times
            // and in any order relative to GetModel.
            get { return ""; }
        }

        /// <summary>
        /// Produces the full type catalog as a list of nineteen CatalogModel objects in the order
        /// they are written below. Several entries share an ObjectTypeValue, so that value alone
        /// does not pick out one entry. ExternalName differs on every entry and is the field that
        /// tells them apart. For example, filtering by ObjectType.Column yields two entries,
        /// sap_hana_table_column and sap_hana_view_column. Their attribute lists have 13 and 12
        /// names, differing only by defaultValue.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each AttributesMapping initializer calls a property getter, so one GetModel call
            // makes nineteen getter calls and allocates nineteen new inner lists plus this outer
            // one. Editing a returned CatalogModel or its mapping list never reaches a later call.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // Every entry sets ExternalServiceType to the same "SAP HANA" text and
                    // IsImported to true, so these two fields never vary within this list. Adding
                    // a type means adding one entry here and one attribute property below;
                    // GetModel needs no other change. The ObjectTypeValue groupings are as
                    // follows. Procedure covers the result set and stored procedure entries.
                    // Parameter covers result set column, parameter and unique constraint. Synonym
                    // covers synonym source and synonym. Column covers table column and view
                    // column. APP covers database, parameter dataset and schema.
                    ExternalTypeGuid = "fe8bbe32-252b-6724-2875-c76ea19cc115",
                    ExternalName = "sap_hana_stored_procedure_result_set",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaStoredProcedureResultSetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6a1e63d1-2c2e-d76b-0245-2d5733ea35f5",
                    ExternalName = "sap_hana_stored_procedure_result_set_column",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaStoredProcedureResultSetColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Parameter
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f080d41b-9e96-fc0a-4d74-b43a91bcc238",
                    ExternalName = "sap_hana_synonym_source",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaSynonymSourceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Synonym
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "02e3cdb7-715e-031c-4892-ca1decace4ea",
                    ExternalName = "sap_hana_foreign_key",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaForeignKeyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ForeignKey
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "def9a867-2d13-d2ba-d740-220f61810f97",
                    ExternalName = "sap_hana_index",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaIndexattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "18c08b77-43ce-b4a7-1bbf-bd0a8e5ed53b",
                    ExternalName = "sap_hana_parameter",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaParameterattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Parameter
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "65c6d85c-02e2-e2c7-0b0d-afddc5684cd6",
                    ExternalName = "sap_hana_table_column",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaTableColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e4b0e65d-4474-1881-b255-4f6f149f34ea",
                    ExternalName = "sap_hana_synonym",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaSynonymattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Synonym
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "a9e62928-84db-49d0-8ede-1f2ea3ca7245",
                    ExternalName = "sap_hana_server",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaServerattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Server
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "19d4e195-37ec-85bd-a854-039f76c747c9",
                    ExternalName = "sap_hana_stored_procedure",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaStoredProcedureattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8b3e98d3-5a1a-4205-d417-668fd4c3be6a",
                    ExternalName = "sap_hana_database",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaDatabaseattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APP
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fb4c76be-3a11-574a-ad7c-7b349ce4210d",
                    ExternalName = "sap_hana_sequence",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaSequenceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Sequence
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6a9d4f0e-b0ac-0b1c-259d-e24447b61984",
                    ExternalName = "sap_hana_table",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaTableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "64b85040-df68-fa2a-5153-b3387132a233",
                    ExternalName = "sap_hana_view",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaViewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d3af56a1-d31f-dee3-410d-6c53d4f9754a",
                    ExternalName = "sap_hana_parameter_dataset",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaParameterDatasetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APP
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0d7d8ae8-2b94-442a-e7ec-8cfd1acfab59",
                    ExternalName = "sap_hana_unique_constraint",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaUniqueConstraintattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Parameter
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1c2ab7ca-4149-f54e-3db6-f4e4c28f64c9",
                    ExternalName = "sap_hana_schema",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaSchemaattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APP
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0b876a6b-049f-077a-f6b7-77b033e8be6d",
                    ExternalName = "sap_hana_function",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaFunctionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Function
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "346b01c2-7b59-3022-589c-13aade29fb7c",
                    ExternalName = "sap_hana_view_column",
                    ExternalServiceType = "SAP HANA",
                    IsImported = true,
                    AttributesMapping = SapHanaViewColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                }
            };
        }

        /// <summary>
        /// Attribute names for the sap_hana_stored_procedure_result_set entry, whose
        /// ObjectTypeValue is Procedure like the stored procedure entry. It holds only the base
        /// names. Compared with SapHanaStoredProcedureattributes, it lacks errorMessage, inputs,
        /// modifiedTime, outputs and status, so those five names appear on the procedure entry and
        /// not on its result set.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaStoredProcedureResultSetattributes
        {
            // Every attribute list in this class starts from the same eight names: description,
            // displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
            // userDescription. Types with more to describe add their own names to that base. Names
            // are kept in alphabetical order, and every entry uses
            // CatalogAttributeOriginEnum.Value with the same BrivitroField text. A new entry should
            // follow that pattern unless it needs a different origin.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_stored_procedure_result_set_column entry, mapped to
        /// ObjectType.Parameter. It has twelve names: the base set plus dataType, isNull, length
        /// and scale. Its content is identical to SapHanaViewColumnattributes, but the two are
        /// separate literals, so a name added to one does not appear in the other.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaStoredProcedureResultSetColumnattributes
        {
            // With alphabetical order, dataType sorts ahead of description and so opens this list.
            // isNull and length fall between displayName and name, and scale falls between
            // replicatedTo and userDescription.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "isNull", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_synonym_source entry. Unlike every other list in the
        /// class, it holds no entries. The synonym source entry therefore carries an empty mapping,
        /// while the sap_hana_synonym entry, which has the same ObjectTypeValue, carries eight
        /// names.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaSynonymSourceattributes
        {
            // The empty initializer produces a list with Count 0, not null, so code enumerating
            // AttributesMapping gets zero iterations instead of an exception. Names added here
            // reach the synonym source entry with no change to GetModel.
            get { return new List<CatalogAttributesModel>{};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_foreign_key entry. It holds only the base names. Eight
        /// lists in the class have exactly this content: result set, foreign key, synonym, server,
        /// database, parameter dataset, unique constraint and schema. Nothing links them, so a
        /// change to one must be repeated by hand in any other that should match.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaForeignKeyattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_index entry, with nine names. It is the base set plus
        /// isUnique, which sorts between displayName and name. This is the only list in the class
        /// that carries isUnique.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaIndexattributes
        {
            // Each getter call creates nine new CatalogAttributesModel objects, so two reads of
            // this property return lists with equal content but different object identities.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "isUnique", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_parameter entry, with thirteen names. It is the base
        /// set plus dataType, defaultValue, direction, length and scale. Next to
        /// SapHanaTableColumnattributes it has direction where the column list has isNull. Both
        /// lists therefore hold thirteen names, but they are not interchangeable.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaParameterattributes
        {
            // direction sits between description and displayName because the order compares whole
            // names letter by letter. Here "di" follows "de" and "dir" precedes "dis". A new name
            // must be placed by the same comparison to keep the order.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "defaultValue", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "direction", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_table_column entry, with thirteen names. It is the base
        /// set plus dataType, defaultValue, isNull, length and scale. It is the view column list
        /// plus defaultValue, so the two Column-typed entries from GetModel differ by exactly that
        /// one name.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaTableColumnattributes
        {
            // defaultValue sorts between dataType and description. The first three names read
            // dataType, defaultValue and description.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "defaultValue", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "isNull", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_synonym entry, holding only the base names. Although
        /// this entry and sap_hana_synonym_source both map to ObjectType.Synonym, only this one
        /// carries any attribute names.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaSynonymattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_server entry, the only entry mapped to
        /// ObjectType.Server. It holds only the base names.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaServerattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_stored_procedure entry, with thirteen names. It is the
        /// base set plus errorMessage, inputs, modifiedTime, outputs and status. It equals
        /// SapHanaFunctionattributes plus modifiedTime, so a function entry has no modification
        /// time while a procedure entry does.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaStoredProcedureattributes
        {
            // errorMessage and inputs follow displayName, modifiedTime precedes name, outputs
            // precedes owner, and status precedes userDescription. All positions come from plain
            // alphabetical comparison.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_database entry, which GetModel maps to ObjectType.APP
        /// alongside the schema and parameter dataset entries. All three of those lists hold only
        /// the base names.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaDatabaseattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_sequence entry. With fourteen names it is the longest
        /// list in the class: the base set plus cache, cycle, incrementValue, maximumValue,
        /// minimumValue and startValue.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaSequenceattributes
        {
            // cache and cycle sort ahead of description, so they open the list. startValue sits
            // between replicatedTo and userDescription.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "cache", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "cycle", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "incrementValue", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "maximumValue", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "minimumValue", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "startValue", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_table entry, with nine names: the base set plus
        /// modifiedTime. Its content is identical to SapHanaViewattributes, though the entries map
        /// to different object types, Table and View.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaTableattributes
        {
            // modifiedTime falls between displayName and name, the same position it takes in the
            // view and stored procedure lists.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_view entry, with the same nine names as the table list.
        /// A name added for tables does not reach views unless it is added here as well.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaViewattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_parameter_dataset entry, mapped to ObjectType.APP
        /// rather than Parameter. It holds only the base names, with none of the dataType, length
        /// or scale names found on the parameter list.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaParameterDatasetattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_unique_constraint entry, which GetModel maps to
        /// ObjectType.Parameter. It holds only the base names. Unlike the index list, it has no
        /// isUnique name.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaUniqueConstraintattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_schema entry, one of the three entries mapped to
        /// ObjectType.APP. It holds only the base names.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaSchemaattributes
        {
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_function entry, with twelve names. It is the base set
        /// plus errorMessage, inputs, outputs and status. It is the stored procedure list without
        /// modifiedTime.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaFunctionattributes
        {
            // errorMessage and inputs sort after displayName and before name, while outputs
            // precedes owner and status precedes userDescription.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }

        /// <summary>
        /// Attribute names for the sap_hana_view_column entry, with twelve names: the base set plus
        /// dataType, isNull, length and scale. It matches the result set column list exactly and is
        /// the table column list without defaultValue.
        /// </summary>
        private static List<CatalogAttributesModel> SapHanaViewColumnattributes
        {
            // As with every getter here, the list is built fresh on each read. Changes a caller
            // makes to the returned list or its items do not carry into the next GetModel call.
            get { return new List<CatalogAttributesModel>{new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "isNull", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Value},};
            }
        }
    }
}
