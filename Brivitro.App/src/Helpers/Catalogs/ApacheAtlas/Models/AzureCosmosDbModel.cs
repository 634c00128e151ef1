/*
 * Supplies a fixed description of five Azure Cosmos DB entity types from an external catalog to
 * code that works through ICatalogServiceModel. GetModel builds one CatalogModel per external
 * type. Each pairs a hard-coded type GUID and external name with a shared object type and an
 * attribute list read from one of the private static properties below. Those properties build a
 * new list on every read, so each GetModel call returns new objects and no state is shared between
 * calls. Every attribute entry has Simple origin and an empty BrivitroField, so only the external
 * attribute name carries data.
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
    /// Holds no fields: everything it returns is rebuilt from literals, so an instance has no state
    /// to set up, and calls can come in any order or be repeated.
    /// </summary>
    class AzureCosmosDbModel : ICatalogServiceModel
    {
        /// <summary>
        /// Always yields an empty string; no member of this class gives it any other value.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;
        /// <summary>
        /// Returns a new list of five entries on each call, in a fixed order: Mongo API collection,
        /// database, account, SQL API collection, container. All five set IsImported to true and
        /// ExternalServiceType to the same service label. A caller can change the returned list or
        /// its entries without affecting later calls.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // ObjectTypeValue is not unique across these entries. The account and both collection
            // types map to Table, the database maps to Database, and the container maps to View.
            // Code that must tell the three Table entries apart has to use ExternalName or
            // ExternalTypeGuid, which differ for every entry. Each AttributesMapping reads its
            // property once here, so each entry gets its own list.
            return new List<CatalogModel>
            {
         new CatalogModel {  ExternalTypeGuid = "c732e073-3ff5-27da-b937-d11ec89b0320", ExternalName = "azure_cosmosdb_mongoapi_collection", ExternalServiceType = "Azure Cosmos DB", IsImported = true, AttributesMapping = AzureCosmosdbMongoapicollectionaattributes, ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Table }, 
         new CatalogModel {  ExternalTypeGuid = "c8171814-9b59-7c97-58c7-c3f2a15573bf", ExternalName = "azure_cosmosdb_database", ExternalServiceType = "Azure Cosmos DB", IsImported = true, AttributesMapping = AzureCosmosdbDatabaseattributes, ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Database }, 
         new CatalogModel {  ExternalTypeGuid = "171116e3-2df0-368a-a242-ef926aff3406", ExternalName = "azure_cosmosdb_account", ExternalServiceType = "Azure Cosmos DB", IsImported = true, AttributesMapping = AzureCosmosdbAccountattributes, ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Table }, 
         new CatalogModel {  ExternalTypeGuid = "3dd00466-35a0-cae8-63af-a7fbe09ec5f1", ExternalName = "azure_cosmosdb_sqlapi_collection", ExternalServiceType = "Azure Cosmos DB", IsImported = true, AttributesMapping = AzureCosmosdbSqlapicollectionaattributes, ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Table }, 
         new CatalogModel {  ExternalTypeGuid = "5b34c031-87a8-c4ee-1911-b33cb2aa9dde", ExternalName = "azure_cosmosdb_container", ExternalServiceType = "Azure Cosmos DB", IsImported = true, AttributesMapping = AzureCosmosdbContainerattributes, ObjectTypeValue=SharedObjectTypeEnum.ObjectType.View }
            };
        }
        /// <summary>
        /// Attribute list for the Mongo API collection type. Because the getter builds a new list
        /// on each read, an entry changed through one CatalogModel does not show up in another.
        /// </summary>
        private static List<CatalogAttributesModel> AzureCosmosdbMongoapicollectionaattributes
        {
            // Twelve attributes in alphabetical order. This is the database set plus timeToLive.
            // Entries match on the ExternalAttribute string, so exact spelling and case matter, as
            // with lastModifiedTime and qualifiedName.
            get { return new List<CatalogAttributesModel> { new CatalogAttributesModel { ExternalAttribute="description" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="displayName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="lastModifiedTime" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="name" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="offer" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="owner" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="qualifiedName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedFrom" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedTo" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="resourceLink" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="timeToLive" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="userDescription" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple}}; }
        }
        /// <summary>
        /// Attribute list for the database type, the only entry given the Database object type.
        /// </summary>
        private static List<CatalogAttributesModel> AzureCosmosdbDatabaseattributes
        {
            // Eleven attributes: the Mongo collection set without timeToLive. BrivitroField is
            // empty here as elsewhere, so no attribute is mapped to a named field by this list.
            get { return new List<CatalogAttributesModel> { new CatalogAttributesModel { ExternalAttribute="description" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="displayName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="lastModifiedTime" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="name" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="offer" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="owner" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="qualifiedName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedFrom" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedTo" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="resourceLink" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="userDescription" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple}}; }
        }
        /// <summary>
        /// Attribute list for the account type. It shares the fewest names with the other four
        /// lists.
        /// </summary>
        private static List<CatalogAttributesModel> AzureCosmosdbAccountattributes
        {
            // Thirteen attributes. Compared with the Mongo collection set, it drops
            // lastModifiedTime, offer, resourceLink and timeToLive and adds api_type, createTime,
            // location, resourceGroupName and subscriptionId. The api_type name alone uses an
            // underscore rather than camel case, so it must stay written that way to match.
            get { return new List<CatalogAttributesModel> { new CatalogAttributesModel { ExternalAttribute="api_type" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="createTime" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="description" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="displayName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="location" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="name" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="owner" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="qualifiedName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedFrom" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedTo" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="resourceGroupName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="subscriptionId" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="userDescription" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple}}; }
        }
        /// <summary>
        /// Attribute list for the SQL API collection type, the longest of the five.
        /// </summary>
        private static List<CatalogAttributesModel> AzureCosmosdbSqlapicollectionaattributes
        {
            // Fourteen attributes: the Mongo collection set plus partitionKeyPaths and
            // uniqueKeyPaths, placed in alphabetical order between the shared names. Adding or
            // removing an entry here affects only this type, because no other list is built from
            // this one.
            get { return new List<CatalogAttributesModel> { new CatalogAttributesModel { ExternalAttribute="description" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="displayName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="lastModifiedTime" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="name" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="offer" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="owner" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="partitionKeyPaths" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="qualifiedName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedFrom" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedTo" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="resourceLink" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="timeToLive" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="uniqueKeyPaths" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="userDescription" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple}}; }
        }
        /// <summary>
        /// Attribute list for the container type, the only entry given the View object type.
        /// </summary>
        private static List<CatalogAttributesModel> AzureCosmosdbContainerattributes
        {
            // Twelve attributes, the same names in the same order as the Mongo collection list. It
            // is written out on its own rather than reusing that property, so changing one list
            // leaves the other unchanged.
            get { return new List<CatalogAttributesModel> { new CatalogAttributesModel { ExternalAttribute="description" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="displayName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="lastModifiedTime" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="name" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="offer" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="owner" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="qualifiedName" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedFrom" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="replicatedTo" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="resourceLink" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="timeToLive" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple},
new CatalogAttributesModel { ExternalAttribute="userDescription" ,BrivitroField="", AttributeOrigin=CatalogAttributeOriginEnum.Simple}}; }
        }
    }
}
