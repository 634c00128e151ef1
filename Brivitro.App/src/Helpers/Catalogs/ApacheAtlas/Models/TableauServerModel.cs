/*
 * Describes, as fixed data, how fourteen Tableau Server entity types map onto Brivitro object
 * types and fields. GetModel returns one CatalogModel per external type name, and each one pairs a
 * type GUID, an import flag and an ObjectType with an attribute list taken from one of the private
 * static properties below. Each attribute list pairs an external attribute name with a Brivitro
 * field name; an empty BrivitroField names no target, and every entry in every list has origin
 * Model. MainObjectTypeCode picks tableau_project as the main type. Nothing is cached or shared,
 * because every call and every property read builds new lists, so the members can be called in any
 * order.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Import.Models.Catalogs;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Holds no instance state: the two interface members are its only instance members, and
    /// everything they return is built from literals on each access. The class has no access
    /// modifier, so as a top-level type it is internal to its assembly. GetModel and the attribute
    /// properties create new List instances every time. A caller may therefore add, remove or edit
    /// entries in a returned list without affecting later calls, and two calls never hand back the
    /// same list object.
    /// </summary>
    class TableauServerModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the literal tableau_project, which equals the ExternalName of the sixth entry
        /// built in GetModel, the one mapped to ObjectType.Database. The two are separate string
        /// literals with no shared constant. Renaming that entry's ExternalName without changing
        /// this value would leave no entry in GetModel carrying the main type code. The value is
        /// fixed and does not depend on GetModel having been called first.
        /// </summary>
        public string MainObjectTypeCode => "tableau_project";

        /// <summary>
        /// Builds the full type table on each call by evaluating fourteen object initializers in
        /// sequence. Each AttributesMapping reads one of the static properties, which constructs a
        /// fresh list at that moment. The result is never null or empty and always has exactly
        /// fourteen elements, one per distinct ExternalName. All fourteen share the
        /// ExternalServiceType Tableau Server, so that field cannot tell entries apart;
        /// ExternalName and ExternalTypeGuid are the distinguishing values, and each is unique
        /// within the list.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Entries appear in a fixed order that is not grouped by object type. Eleven have
            // IsImported true, and relationship, join and story have it false. Several external
            // types collapse onto one ObjectType: axis, column and field become Column; workbook,
            // server and worksheet become View; datasource and workbook_datasource become
            // SystemView; table and story become Table. Function, Report, Database and ForeignKey
            // are each used once, by relationship, dashboard, project and join. Going from an
            // ObjectType back to a single entry is therefore only unambiguous for those four.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // Each ExternalTypeGuid is a literal in the 8-4-4-4-12 hexadecimal layout, and
                    // it differs across all fourteen entries, so it identifies an entry as well as
                    // ExternalName does. This first entry, tableau_relationship, is the only one
                    // mapped to ObjectType.Function. Changing a GUID or a name here changes only
                    // this entry, because no other member refers to these literals.
                    ExternalTypeGuid = "52fd3e82-71a1-1028-1fd9-1d6283dd086e",
                    ExternalName = "tableau_relationship",
                    ExternalServiceType = "Tableau Server",
                    IsImported = false,
                    AttributesMapping = TableauRelationshipAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Function
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0de524f0-5edd-679a-9d44-a054f0212a8c",
                    ExternalName = "tableau_datasource",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauDatasourceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SystemView
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f089d49f-643f-3560-bf58-7318559e3bb0",
                    ExternalName = "tableau_table",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fecd37c4-1ec0-6cb8-e764-fa420c1bdd73",
                    ExternalName = "tableau_workbook_datasource",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauWorkbookDatasourceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SystemView
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "af862023-a1ad-2965-0f29-1c6b3142606d",
                    ExternalName = "tableau_dashboard",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauDashboardAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Report
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "debd7397-527a-05c9-03d1-2400691e03f7",
                    ExternalName = "tableau_project",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauProjectAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9ec27e7a-2bd1-bbc2-dfcd-92c74045555c",
                    ExternalName = "tableau_axis",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauAxisAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fd0d48a4-8892-3405-20ca-39506a0e00c2",
                    ExternalName = "tableau_column",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "42630e1a-aaff-34cb-9870-a46ca0de91c9",
                    ExternalName = "tableau_workbook",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauWorkbookAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "90640116-833c-dd87-a48c-aa4cb1b24cd5",
                    ExternalName = "tableau_field",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauFieldAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6ef980b5-af17-092d-47d7-b375b8687f77",
                    ExternalName = "tableau_join",
                    ExternalServiceType = "Tableau Server",
                    IsImported = false,
                    AttributesMapping = TableauJoinAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ForeignKey
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9a9dfc16-d533-6e24-3102-9a44d0442442",
                    ExternalName = "tableau_server",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauServerAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1200c92d-6bf6-e702-9b88-b48667870f55",
                    ExternalName = "tableau_story",
                    ExternalServiceType = "Tableau Server",
                    IsImported = false,
                    AttributesMapping = TableauStoryAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "56b5fb57-b458-6b4a-a0fc-d405b95e35a9",
                    ExternalName = "tableau_worksheet",
                    ExternalServiceType = "Tableau Server",
                    IsImported = true,
                    AttributesMapping = TableauWorksheetAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
            };
        }

        /// <summary>
        /// Relationship entries are not imported, yet they keep a full list. Description and Title
        /// are the only named targets. Expression is listed with an empty BrivitroField here,
        /// whereas on tables and columns the same attribute names a field.
        /// </summary>
        private static List<CatalogAttributesModel> TableauRelationshipAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Datasource attributes: eleven entries. They are the base eight (description,
        /// displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo, userDescription)
        /// plus modifiedDateTime, nativeId and useExtract. Only description and displayName name
        /// targets, Description and Title, and the three extra attributes carry an empty
        /// BrivitroField. This set differs from TableauWorkbookAttributes only by useExtract. It
        /// differs from TableauWorkbookDatasourceAttributes by having modifiedDateTime and nativeId
        /// instead of physicalName. As in every list here, entries run in alphabetical order of
        /// ExternalAttribute.
        /// </summary>
        private static List<CatalogAttributesModel> TableauDatasourceAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "modifiedDateTime", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "useExtract", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Table attributes: the base eight plus expression, nativeType and physicalName, eleven in
        /// all. Besides Description and Title, expression maps here to Definition, so this list and
        /// TableauColumnAttributes are the only two that name a third target. The same external
        /// name, expression, maps to ComputedFormula on columns and to nothing on relationships and
        /// joins, so a mapping depends on the type and cannot be found from the attribute name
        /// alone. The tableau_story entry is also typed Table, but its own list has no expression,
        /// so stories get no Definition.
        /// </summary>
        private static List<CatalogAttributesModel> TableauTableAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "Definition", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Workbook datasource attributes: ten entries, the base eight plus physicalName and
        /// useExtract. Only Description and Title are named targets. Both datasource entries map to
        /// ObjectType.SystemView, yet their lists differ: this one has physicalName and lacks the
        /// modifiedDateTime and nativeId that TableauDatasourceAttributes lists. Because the extra
        /// names all have an empty BrivitroField in both lists, the differences change only which
        /// external attributes are listed, not which Brivitro fields receive values.
        /// </summary>
        private static List<CatalogAttributesModel> TableauWorkbookDatasourceAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "useExtract", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Dashboard attributes: exactly the base eight, with Description and Title as the only
        /// named targets. The dashboard entry is the sole one mapped to ObjectType.Report. This
        /// list has the same content as the project, axis, server, story and worksheet lists. Each
        /// one is still written out separately, so a change meant for all of them must be made in
        /// each of the six properties.
        /// </summary>
        private static List<CatalogAttributesModel> TableauDashboardAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Project is the type named by MainObjectTypeCode and maps to ObjectType.Database. Its
        /// list is the base set of eight attributes, with only Description and Title as named
        /// targets. userDescription is listed with an empty BrivitroField, separate from
        /// description.
        /// </summary>
        private static List<CatalogAttributesModel> TableauProjectAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Axis attributes: exactly the base eight. Axis is one of three types mapped to
        /// ObjectType.Column, yet unlike tableau_column it lists no dataType, expression,
        /// nativeType or physicalName. Axis objects therefore receive only Description and Title
        /// from this mapping, with no Datatype and no ComputedFormula.
        /// </summary>
        private static List<CatalogAttributesModel> TableauAxisAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Column attributes: the largest list, with twelve entries, the base eight plus dataType,
        /// expression, nativeType and physicalName. It names four targets: dataType goes to
        /// Datatype, description to Description, displayName to Title and expression to
        /// ComputedFormula. nativeType and physicalName are listed with an empty BrivitroField, so
        /// neither fills a Brivitro field. Of the three Column-typed entries, only this one maps
        /// anything to Datatype or ComputedFormula.
        /// </summary>
        private static List<CatalogAttributesModel> TableauColumnAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "ComputedFormula", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "physicalName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Workbook attributes: ten entries, the base eight plus modifiedDateTime and nativeId,
        /// which matches TableauDatasourceAttributes except that useExtract is absent. Only
        /// Description and Title are named targets. Workbook maps to ObjectType.View, as
        /// tableau_server and tableau_worksheet do, and their lists are the plain base eight. So
        /// among the View-typed entries only workbook lists modifiedDateTime and nativeId, though
        /// neither has a target field.
        /// </summary>
        private static List<CatalogAttributesModel> TableauWorkbookAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "modifiedDateTime", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Field entries become Column objects, but aggregation and nativeType are listed with an
        /// empty BrivitroField. Fields therefore take no Datatype from this mapping, unlike
        /// tableau_column, whose dataType maps to Datatype.
        /// </summary>
        private static List<CatalogAttributesModel> TableauFieldAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "aggregation", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Join is the only type mapped to ForeignKey, and it is one of the three entries with
        /// IsImported set to false. Expression and nativeType are listed with an empty
        /// BrivitroField. Only description and displayName name a target field.
        /// </summary>
        private static List<CatalogAttributesModel> TableauJoinAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Server attributes: exactly the base eight, with Description and Title as the only
        /// targets. The tableau_server entry is imported and mapped to ObjectType.View. It
        /// therefore shares its object type with workbook and worksheet, not with project, the
        /// Database-typed main type.
        /// </summary>
        private static List<CatalogAttributesModel> TableauServerAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Story attributes: exactly the base eight. The tableau_story entry has IsImported false
        /// and is typed ObjectType.Table. Unlike TableauTableAttributes, this list has no
        /// expression, nativeType or physicalName, so it names no Definition target.
        /// </summary>
        private static List<CatalogAttributesModel> TableauStoryAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };

        /// <summary>
        /// Worksheet attributes: exactly the base eight, last in both the property order and the
        /// GetModel list. The worksheet entry is imported and typed ObjectType.View. Giving owner a
        /// non-empty BrivitroField here would change only worksheet mappings, because every
        /// property builds its list from its own literals and none reuses another's entries.
        /// </summary>
        private static List<CatalogAttributesModel> TableauWorksheetAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin=CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model },
        };
    }
}
