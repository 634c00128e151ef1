/*
 * Holds a fixed, in-code description of five Salesforce external types and the attributes read for
 * each one. GetModel builds one CatalogModel per external type, and each entry takes its
 * AttributesMapping from one of the five private attribute-list properties declared below it.
 * Those properties and GetModel build new objects on every access, so each caller gets its own
 * lists and can change them without affecting later calls. There is no shared state and no
 * required call order.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with no fields or constructor. Every value it hands out is a
    /// literal written in this class, so changing what is imported for Salesforce means editing the
    /// entries here.
    /// </summary>
    internal class SalesforceModel : ICatalogServiceModel
    {
        /// <summary>
        /// Fixed at string.Empty on every instance and read from nothing else in the class.
        /// GetModel and the attribute lists do not use it.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns five entries in a fixed order: field, foreign key, unique constraint,
        /// organization, object. All five ExternalName values differ, and so do all five
        /// ExternalTypeGuid values. A lookup by either key therefore matches at most one entry.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each AttributesMapping initializer reads an expression-bodied property, and each
            // read allocates a fresh list. One call therefore creates five CatalogModel objects
            // and five lists holding 12 + 8 + 8 + 8 + 9 = 45 CatalogAttributesModel objects, none
            // shared with any earlier call.
            var catalogModels = new List<CatalogModel>()
            {
                new CatalogModel()
                {
                    
                // All five entries set ExternalServiceType to "Salesforce" and IsImported to true.
                // They differ in GUID, name, attribute list and object type. The field, foreign
                // key and object entries all map to ObjectType.Table, so ObjectTypeValue alone
                // cannot tell those three apart; ExternalName or ExternalTypeGuid can. Only the
                // unique constraint and organization entries get object types of their own.
                ExternalTypeGuid = "bc45611e-72d1-1b93-3b65-08dcea8291b3",
                ExternalName = "salesforce_field",
                ExternalServiceType = "Salesforce",
                IsImported = true,
                AttributesMapping = SalesforceFieldattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel()
                {
                    
                ExternalTypeGuid = "ca5254bb-5a16-7d8b-cdf8-6b7a0a05e1a1",
                ExternalName = "salesforce_foreign_key",
                ExternalServiceType = "Salesforce",
                IsImported = true,
                AttributesMapping = SalesforceForeignKeyattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel()
                {
                    
                ExternalTypeGuid = "fc619847-9cfb-c05f-1957-da50535dd0c9",
                ExternalName = "salesforce_unique_constraint",
                ExternalServiceType = "Salesforce",
                IsImported = true,
                AttributesMapping = SalesforceUniqueConstraintattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UniqueConstraint
                },
                new CatalogModel()
                {
                    
                ExternalTypeGuid = "709eb981-5eab-89c5-ccce-d81cfeeb9cc7",
                ExternalName = "salesforce_organization",
                ExternalServiceType = "Salesforce",
                IsImported = true,
                AttributesMapping = SalesforceOrganizationattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SalesforceOrganization
                },
                new CatalogModel()
                {
                    
                ExternalTypeGuid = "22ec9af6-d7ee-6aa2-0def-ba80154327f2",
                ExternalName = "salesforce_object",
                ExternalServiceType = "Salesforce",
                IsImported = true,
                AttributesMapping = SalesforceObjectattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                }};
            // Nothing is cached. A second call returns a new list whose entries hold equal values
            // but are separate objects, so edits a caller makes to one result never show up in
            // another.
            return catalogModels;
        }

        
                /// <summary>
                /// Attributes imported for a field. This is the largest set, because only a field
                /// also carries dataType, isNull, length and scale. As elsewhere, each entry's
                /// origin is Title and BrivitroField is left empty.
                /// </summary>
                private static List<CatalogAttributesModel> SalesforceFieldattributes => new()
                {
                    new CatalogAttributesModel()
                    {

                        // Entries in this list, and in every list below, are sorted alphabetically
                        // by ExternalAttribute. A new attribute needs one more initializer that
                        // sets the same three properties, placed where it keeps that order.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "isNull",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "length",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "scale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                };
        
                /// <summary>
                /// Mapping for the salesforce_foreign_key entry. Its eight attributes form the
                /// common set that every list in this class contains: description, displayName,
                /// name, owner, qualifiedName, replicatedFrom, replicatedTo and userDescription.
                /// The field list adds four names to this set and the object list adds one.
                /// </summary>
                private static List<CatalogAttributesModel> SalesforceForeignKeyattributes => new()
                {
                    new CatalogAttributesModel()
                    {

                        // Like the field list, every entry here sets AttributeOrigin to Title and
                        // leaves BrivitroField empty. This list has the same content as the unique
                        // constraint and organization lists, but each is a separate property. An
                        // edit made to one does not carry over to the other two.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                };
        
                /// <summary>
                /// Mapping for the salesforce_unique_constraint entry, which is the only entry
                /// mapped to ObjectType.UniqueConstraint. Its attributes are the same eight common
                /// names as the foreign key list, with no constraint-specific attribute such as a
                /// column list.
                /// </summary>
                private static List<CatalogAttributesModel> SalesforceUniqueConstraintattributes => new()
                {
                    new CatalogAttributesModel()
                    {

                        // Same three-property shape as every other entry: only ExternalAttribute
                        // varies, while origin and BrivitroField repeat the values used throughout
                        // the class.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                };
        
                /// <summary>
                /// Mapping for the salesforce_organization entry, which is the only entry mapped to
                /// ObjectType.SalesforceOrganization. Its attributes are the eight common names,
                /// matching the foreign key and unique constraint lists entry for entry.
                /// </summary>
                private static List<CatalogAttributesModel> SalesforceOrganizationattributes => new()
                {
                    new CatalogAttributesModel()
                    {

                        // Attributes added here reach only organization imports, because this
                        // property is referenced from a single CatalogModel initializer in
                        // GetModel.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                };
        
                /// <summary>
                /// Mapping for the salesforce_object entry. It has nine attributes: the eight
                /// common ones plus modifiedTime, which no other list contains. For comparison, the
                /// field list reaches twelve as the common eight plus dataType, isNull, length and
                /// scale.
                /// </summary>
                private static List<CatalogAttributesModel> SalesforceObjectattributes => new()
                {
                    new CatalogAttributesModel()
                    {

                        // Like every other entry in this class, each initializer sets
                        // AttributeOrigin to Title and BrivitroField to an empty string. The
                        // position of modifiedTime between displayName and name keeps the list in
                        // alphabetical order.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                    new CatalogAttributesModel()
                    {

                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Title,
                    },
                };
    }
}
