/*
 * Supplies a fixed description of 21 Looker entity types through the ICatalogServiceModel
 * contract, taking no input and holding no state. GetModel builds one CatalogModel per type. Each
 * pairs a GUID string and an external name with a shared-enum object type and a list of external
 * attribute names read from one of the private static properties below it. GetModel builds a new
 * outer list on every call, so calls share nothing, need no set order and can be repeated.
 * MainObjectTypeCode always returns an empty string.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Has no fields and no constructor logic, so every instance gives equal output and a new one
    /// can be made wherever needed. Its two public members meet ICatalogServiceModel: one returns a
    /// fixed code string and the other the full table of Looker entity types. The class is
    /// internal, so only its own assembly can reach it. The static attribute properties below are
    /// private, so code outside the class sees them only through the AttributesMapping values that
    /// GetModel sets.
    /// </summary>
    internal class LookerModel : ICatalogServiceModel
    {
        /// <summary>
        /// Expression-bodied, so it is evaluated on each read and always yields string.Empty. No
        /// ExternalName returned by GetModel is empty, so this value is not equal to the name of
        /// any entry in that table.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns 21 entries in the order written. ExternalName and ExternalTypeGuid are each
        /// distinct across all 21, so a lookup by either finds at most one entry. ObjectTypeValue
        /// repeats: Look is used by five entries (look, model, folder, dashboard, project), Note by
        /// three (text, field, process), and ExploreDiagram, QueryField, Dimension and Parameter by
        /// two each. Table, Layout, View, Measure and Filter are used by one entry each, so 5 + 3 +
        /// 2·4 + 5 = 21. A lookup by ObjectTypeValue can therefore return several entries, and they
        /// carry different attribute lists.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The collection expression takes its target type, List<CatalogModel>, from the return
            // type, so each call creates a new list. While the list is built, every entry's
            // AttributesMapping initializer reads its property once, so one call creates 21
            // attribute lists. Adding the list sizes gives
            // 10+10+10+12+12+12+8+12+12+13+10+9+11+13+8+12+14+12+14+10+14 = 238
            // CatalogAttributesModel objects per call. No entry shares an attribute object with
            // another entry or with an earlier call.
            return
            [
                new CatalogModel
                {
                    // The GUID is kept as plain text in hyphenated 8-4-4-4-12 hex form, and
                    // nothing in this class parses or validates it. Every entry sets
                    // ExternalServiceType to "Looker" and IsImported to true, and each
                    // ExternalName is "looker_" followed by a lowercase snake_case word. To add an
                    // entry, keep its GUID and ExternalName different from all 21 existing ones,
                    // so that each stays unique within the list.
                    ExternalTypeGuid = "db0a4f15-310f-bfe3-1cac-7cbcd5c1e8a6",
                    ExternalName = "looker_explore_diagram",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerExploreDiagramattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.ExploreDiagram
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "c9d631b6-0717-9cc5-1504-418b8bd05335",
                    ExternalName = "looker_table_layout",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerTableLayoutattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Table
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "2deebaf3-6545-2ec3-8da7-ca89b590df40",
                    ExternalName = "looker_layout",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerLayoutattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Layout
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "43767987-62c5-45a3-1779-f4c7dc0a1107",
                    ExternalName = "looker_view",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerViewattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.View
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "387a7e20-8454-8671-05ad-ad885e176ec2",
                    ExternalName = "looker_look",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerLookattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Look
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "06164a8a-b690-a395-90c9-6dba6de62cc7",
                    ExternalName = "looker_server",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerServerattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.ExploreDiagram
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "6518b83c-8a7c-2488-b16b-1db96272bf9a",
                    ExternalName = "looker_query_field",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerQueryFieldattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.QueryField
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "e4254895-d3b2-a102-8e72-4f1488408dfa",
                    ExternalName = "looker_dimension",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerDimensionattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Dimension
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "5f7ba7f7-b706-e43a-7907-102592324456",
                    ExternalName = "looker_parameter",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerParameterattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Parameter
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "4525c1a3-d331-f6ea-b5c5-72ca6adaed8b",
                    ExternalName = "looker_model",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerModelattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Look
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "33bb366e-1319-1540-c3e0-001e71f7bf17",
                    ExternalName = "looker_chart_layout",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerChartLayoutattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Parameter
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "da5bf4e2-7c3e-b260-ce02-47bc325465f8",
                    ExternalName = "looker_text",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerTextattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Note
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "8a093305-1b97-5477-6ba5-f0d8b06c7ebc",
                    ExternalName = "looker_join",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerJoinattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Dimension
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "f6d4b8d3-52e3-f8b6-ed33-80c3a91f44f8",
                    ExternalName = "looker_measure",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerMeasureattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Measure
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "8462e9a4-4a7e-3f79-b419-bd28f06d5083",
                    ExternalName = "looker_field",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerFieldattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Note
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "c1a5c997-6232-6454-f54b-21d65f987b0c",
                    ExternalName = "looker_filter",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerFilterattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Filter
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "cbfb47c5-60e4-d4a4-0a57-3aa8aa075042",
                    ExternalName = "looker_folder",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerFolderattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Look
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "70c51d55-115b-ca21-fec3-b81a74475340",
                    ExternalName = "looker_dashboard",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerDashboardattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Look
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "6629fb45-dcc5-fe3f-6702-c840910a2a5a",
                    ExternalName = "looker_project",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerProjectattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Look
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "321f83a1-ba63-55c6-6879-b00b9da6dc94",
                    ExternalName = "looker_query",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerQueryattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.QueryField
                    
                },
            
                new CatalogModel
                {
                    ExternalTypeGuid = "f25583f8-cf4e-d7d8-77e9-5fe4513170ef",
                    ExternalName = "looker_process",
                    ExternalServiceType = "Looker",
                    IsImported = true,
                    AttributesMapping = LookerProcessattributes,
                    ObjectTypeValue =Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Note
                    
                }
            ];
        }


        /// <summary>
        /// Each attribute list is an expression-bodied property, so every read builds a new List
        /// with new CatalogAttributesModel objects. A list obtained through GetModel can therefore
        /// be edited without altering another entry or a later call. All lists share one pattern:
        /// ExternalAttribute names in alphabetical order, BrivitroField set to "" and
        /// AttributeOrigin set to FromExternalSourceTag. No name repeats within a list. Eight names
        /// appear in every list: description, displayName, name, owner, qualifiedName,
        /// replicatedFrom, replicatedTo and userDescription. This list adds nativeId and
        /// physicalName, giving 10 entries.
        /// </summary>
        private static List<CatalogAttributesModel> LookerExploreDiagramattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Supplies AttributesMapping for looker_table_layout, whose ObjectTypeValue is Table.
        /// Besides the eight shared names it adds nativeId and nativeType, so 8 + 2 = 10 entries.
        /// The same ten names, in the same order, make up LookerLayoutattributes and
        /// LookerChartLayoutattributes. The three are separate properties, so editing one leaves
        /// the other two unchanged. LookerExploreDiagramattributes also has ten entries, but it
        /// carries physicalName where this list has nativeType, so two lists of equal size need not
        /// hold the same names.
        /// </summary>
        private static List<CatalogAttributesModel> LookerTableLayoutattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Read only by the looker_layout entry, whose ObjectTypeValue is Layout. Its ten names
        /// match LookerTableLayoutattributes one for one: the shared eight plus nativeId and
        /// nativeType. nativeType sorts after nativeId because 'I' comes before 'T' at the seventh
        /// character, and both sort after name and before owner. A new name must go at its
        /// alphabetical position to keep the run in order. Adding a name here affects looker_layout
        /// alone, because the other lists with these ten names are written out separately.
        /// </summary>
        private static List<CatalogAttributesModel> LookerLayoutattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Feeds looker_view, the only entry whose ObjectTypeValue is View. It holds 12 names: the
        /// shared eight plus expression, hidden, nativeId and physicalName, so 8 + 4 = 12. No other
        /// list holds all four of these. The dimension, parameter, filter and measure lists carry
        /// expression, hidden and physicalName but no nativeId. LookerJoinattributes and
        /// LookerQueryattributes carry expression and nativeId but no physicalName or hidden.
        /// </summary>
        private static List<CatalogAttributesModel> LookerViewattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "hidden", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Used by looker_look, whose ObjectTypeValue is Look. It holds 12 names: the shared eight
        /// plus author, creationTime, modificationTime and modifier, with no nativeId or
        /// nativeType. LookerDashboardattributes holds the same twelve, and LookerModelattributes
        /// is this list plus physicalName, giving 13. LookerFolderattributes and
        /// LookerProjectattributes use lastModificationTime instead of modificationTime and add
        /// nativeId and nativeType, giving 14. Each of these lists is written out separately, so
        /// renaming a name here does not carry into them.
        /// </summary>
        private static List<CatalogAttributesModel> LookerLookattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "author", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modificationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modifier", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Feeds looker_server, whose ObjectTypeValue is ExploreDiagram, the same value
        /// looker_explore_diagram uses. The two entries differ only by GUID, name and attribute
        /// list. This list has 12 names: the shared eight plus creationTime, importDate, nativeId
        /// and nativeType. importDate appears in no other list in the class. This is also the only
        /// list that has creationTime without author, since look, model, folder, dashboard and
        /// project all pair the two.
        /// </summary>
        private static List<CatalogAttributesModel> LookerServerattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "importDate", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Used by looker_query_field, whose ObjectTypeValue is QueryField. It holds exactly the
        /// eight shared names and nothing more, the smallest set in the class, and
        /// LookerFieldattributes has the same eight. looker_query shares the QueryField object type
        /// but reads LookerQueryattributes, which adds expression and nativeId to reach 10. So two
        /// entries with the same ObjectTypeValue carry attribute lists of different length, 8 and
        /// 10.
        /// </summary>
        private static List<CatalogAttributesModel> LookerQueryFieldattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Used by looker_dimension, whose ObjectTypeValue is Dimension. It holds 12 names: the
        /// shared eight plus dataType, expression, hidden and physicalName.
        /// LookerParameterattributes and LookerFilterattributes repeat these twelve exactly, and
        /// LookerMeasureattributes is these twelve plus aggregation. looker_join also has
        /// ObjectTypeValue Dimension, but it reads LookerJoinattributes. That list lacks dataType,
        /// hidden and physicalName and adds nativeId and type, giving 11 names instead of 12.
        /// </summary>
        private static List<CatalogAttributesModel> LookerDimensionattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "hidden", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Read by looker_parameter. Its ObjectTypeValue, Parameter, is also used by
        /// looker_chart_layout, which reads the ten-name layout list instead. The twelve names here
        /// match LookerDimensionattributes one for one. dataType comes first because its second
        /// letter 'a' sorts before the 'e' of description. The Parameter-typed entries share only
        /// the eight common names. This list adds dataType, expression, hidden and physicalName,
        /// and the chart layout list adds nativeId and nativeType.
        /// </summary>
        private static List<CatalogAttributesModel> LookerParameterattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "hidden", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Read by looker_model, one of five entries (with look, folder, dashboard and project)
        /// whose ObjectTypeValue is Look. It holds 13 names: the shared eight plus author,
        /// creationTime, modificationTime, modifier and physicalName. It equals
        /// LookerLookattributes with physicalName placed between owner and qualifiedName, so 12 + 1
        /// = 13. The five Look-typed entries have list sizes of 12, 13, 14, 12 and 14 for look,
        /// model, folder, dashboard and project, so the object type does not decide which names an
        /// entry exposes.
        /// </summary>
        private static List<CatalogAttributesModel> LookerModelattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "author", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modificationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modifier", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Supplies looker_chart_layout, whose ObjectTypeValue is Parameter, not Layout or Table.
        /// Its ten names are the same as in LookerTableLayoutattributes and LookerLayoutattributes:
        /// the shared eight plus nativeId and nativeType. So the layout-like names are spread over
        /// three object types (Table, Layout and Parameter), while the attribute lists for all
        /// three entries are the same.
        /// </summary>
        private static List<CatalogAttributesModel> LookerChartLayoutattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Feeds looker_text, whose ObjectTypeValue is Note. It holds 9 names: the shared eight
        /// plus value. value sorts after userDescription because 'v' follows 'u', which makes this
        /// the only list that does not end with userDescription. Three entries share the Note
        /// object type, and their lists differ in size: text has 9 names, field 8 and process 14.
        /// </summary>
        private static List<CatalogAttributesModel> LookerTextattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "value", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Used by looker_join, whose ObjectTypeValue is Dimension. It holds 11 names: the shared
        /// eight plus expression, nativeId and type, so 8 + 3 = 11, and no other list has that
        /// size. type appears in no other list. It sorts between replicatedTo and userDescription
        /// because 't' falls between 'r' and 'u'. This list differs from LookerQueryattributes only
        /// by having type.
        /// </summary>
        private static List<CatalogAttributesModel> LookerJoinattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Feeds looker_measure, the only entry whose ObjectTypeValue is Measure. It holds 13
        /// names: the twelve of LookerDimensionattributes plus aggregation, which appears in no
        /// other list. aggregation sorts before dataType ('a' before 'd'), so it heads the list and
        /// every name after it moves down one position compared with the dimension list. Any code
        /// that depends on position rather than name would see this shift. The list is typed out in
        /// full here, so it does not change if the dimension list changes.
        /// </summary>
        private static List<CatalogAttributesModel> LookerMeasureattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "aggregation", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "hidden", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Used by looker_field, whose ObjectTypeValue is Note. Like LookerQueryFieldattributes it
        /// holds only the eight shared names, 8 entries. The two are separate properties with equal
        /// content, so adding a name to one leaves the other at eight. Within the Note-typed
        /// entries this is the shortest list: field has 8 names, text has 9 and process has 14.
        /// </summary>
        private static List<CatalogAttributesModel> LookerFieldattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Read by looker_filter, the only entry whose ObjectTypeValue is Filter. Its twelve names
        /// are the same as in LookerDimensionattributes and LookerParameterattributes: the shared
        /// eight plus dataType, expression, hidden and physicalName. Because the three lists are
        /// written out separately, a change meant for all field-like types has to be made in each
        /// of them, and also in LookerMeasureattributes, which contains the same twelve names plus
        /// aggregation.
        /// </summary>
        private static List<CatalogAttributesModel> LookerFilterattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "hidden", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Supplies looker_folder, whose ObjectTypeValue is Look. It holds 14 names: the shared
        /// eight plus author, creationTime, lastModificationTime, modifier, nativeId and
        /// nativeType, so 8 + 6 = 14. lastModificationTime sorts after displayName and before
        /// modifier ('l' before 'm'). It therefore sits in a different position from the
        /// modificationTime of the look list. Only this list and LookerProjectattributes use
        /// lastModificationTime, and the two hold the same fourteen names.
        /// </summary>
        private static List<CatalogAttributesModel> LookerFolderattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "author", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "lastModificationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modifier", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Feeds looker_dashboard, whose ObjectTypeValue is Look. Its twelve names are the same as
        /// in LookerLookattributes: the shared eight plus author, creationTime, modificationTime
        /// and modifier. modificationTime sorts before modifier because the two first differ at the
        /// seventh character, where 'c' comes before 'e'. Compared with the folder and project
        /// lists, this one uses modificationTime and has no nativeId or nativeType.
        /// </summary>
        private static List<CatalogAttributesModel> LookerDashboardattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "author", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modificationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modifier", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Used by looker_project, the fifth entry whose ObjectTypeValue is Look. Its fourteen
        /// names are the same as in LookerFolderattributes, including lastModificationTime,
        /// nativeId and nativeType. With the folder list and LookerProcessattributes, it is one of
        /// three lists of the largest size, 14. The process list reaches 14 with a wholly different
        /// set of six extra names.
        /// </summary>
        private static List<CatalogAttributesModel> LookerProjectattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "author", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "lastModificationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "modifier", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Read by looker_query, whose ObjectTypeValue is QueryField, the same value
        /// looker_query_field uses. It holds 10 names: the shared eight plus expression and
        /// nativeId. The three layout lists and LookerExploreDiagramattributes also hold ten names,
        /// but the extras differ: nativeType or physicalName there, expression here. Adding type
        /// would make it the same as LookerJoinattributes.
        /// </summary>
        private static List<CatalogAttributesModel> LookerQueryattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];


        /// <summary>
        /// Feeds looker_process, whose ObjectTypeValue is Note. It holds 14 names: the shared eight
        /// plus columnMapping, errorMessage, inputs, outputs, query and status, six names found in
        /// no other list. It has none of expression, hidden, nativeId, nativeType or physicalName.
        /// The attribute name "query" is only an ExternalAttribute string. Nothing in this class
        /// links it to the looker_query entry in GetModel, which is matched by its own name and
        /// GUID.
        /// </summary>
        private static List<CatalogAttributesModel> LookerProcessattributes =>
        [
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "query", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.FromExternalSourceTag }
        ];

    }
}
