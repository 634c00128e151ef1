/*
 * Describes nineteen external catalog types, each tagged with the service string "Qlik Sense", for
 * whatever consumes ICatalogServiceModel. GetModel is the single entry point. It returns one
 * CatalogModel per type, pairing a hard-coded type GUID and external name with an object-type
 * value and a list of attribute names built by one of the private static properties below. Those
 * properties hold no state and share none, and each read constructs fresh objects, so two calls to
 * GetModel never hand back the same list or item instances. No call order is needed, and the
 * result never varies between calls.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using CatalogAttributeOriginEnum = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

/// <summary>
/// Holds no fields and declares no constructor, so every instance is interchangeable. All of its
/// data lives in literals inside GetModel and the static list properties, and no instance carries
/// anything of its own. Being internal, it can only be used from within its own assembly.
/// </summary>
internal class QlikSenseModel : ICatalogServiceModel
{
    /// <summary>
    /// Fixed to string.Empty on every read, whatever GetModel returns. Nothing in this class reads
    /// it, and no ExternalName among the nineteen entries is singled out here as a main type, so
    /// any meaning given to this value lies with the callers of ICatalogServiceModel.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;

    #region Public methods

    /// <summary>
    /// Returns a new list on every call, built from a collection expression, so a caller may add,
    /// remove or edit entries without changing what the next call returns. Each AttributesMapping
    /// is filled by reading an expression-bodied property, which builds its own list at that
    /// moment, so mutating GetModel()[0].AttributesMapping touches only that one result. Entries
    /// come back in the order written: index 0 is qlik_sense_measure, index 4 is qlik_sense_app and
    /// index 18 is qlik_sense_dimension. Takes no input and reads no instance state.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // Nineteen entries, all with ExternalServiceType "Qlik Sense" and IsImported true. They
        // differ in ExternalTypeGuid, ExternalName, ObjectTypeValue and AttributesMapping, and no
        // two share a GUID or a name. ObjectTypeValue splits as twelve File, four Folder (chart,
        // story, stream, server), two Html (report_table, table) and one Collection (measure).
        // Each GUID is written beside its ExternalName and nothing computes one from the other, so
        // the pairing rests entirely on these literals. Adding a type means a new entry here and,
        // if its attributes differ from an existing set, a new private list property below.
        return [
        new CatalogModel { ExternalTypeGuid = "96dd8d8e-2eb2-7aec-27fe-2a524db5c3e8", ExternalName = "qlik_sense_measure", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseMeasureattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Collection },
        new CatalogModel { ExternalTypeGuid = "394dbaeb-c678-a3d9-f16f-7acc22788052", ExternalName = "qlik_sense_pivot_table", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSensePivotTableattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "c2fb9a17-96d1-a0fc-e25c-d2234f7ab136", ExternalName = "qlik_sense_chart", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseChartattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder },
        new CatalogModel { ExternalTypeGuid = "c1a69dfb-323b-c8a8-86be-cffbbedbcb91", ExternalName = "qlik_sense_story", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseStoryattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder },
        new CatalogModel { ExternalTypeGuid = "842ff75a-4357-6c89-3825-85c341a0ab23", ExternalName = "qlik_sense_app", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseAppattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "360fa947-bb5e-be8b-18d7-7bd8afab170c", ExternalName = "qlik_sense_sheet", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseSheetattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "98d9b646-2fe6-dddb-02d8-12138ca02aac", ExternalName = "qlik_sense_list", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseListattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "8a2eb678-1016-0eda-ecda-cb36632521b1", ExternalName = "qlik_sense_expression", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseExpressionattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "298847ef-0f88-2daa-1ed3-46e9546d06a8", ExternalName = "qlik_sense_report_table", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseReportTableattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Html },
        new CatalogModel { ExternalTypeGuid = "dce86f75-74cd-dc0a-6c4c-2e44c98bcdf6", ExternalName = "qlik_sense_text_field", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseTextFieldattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "14bf0996-21a3-7717-4649-658518f39d6b", ExternalName = "qlik_sense_axis", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseAxisattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "bd2716bc-71c5-2a95-2603-d7eeac40eab8", ExternalName = "qlik_sense_qvd", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseQvdattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "bd629197-b1d0-274d-2ca3-aa3f3bd0c5db", ExternalName = "qlik_sense_column", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseColumnattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "a657810a-428e-3e2b-e0a0-80391d9dfcca", ExternalName = "qlik_sense_folder", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseFolderattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "98ec76c7-d928-07c9-a73b-749f4e6f6457", ExternalName = "qlik_sense_text_box", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseTextBoxattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
        new CatalogModel { ExternalTypeGuid = "7795a49d-878e-dbf9-76c0-180da0f42456", ExternalName = "qlik_sense_stream", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseStreamattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder },
        new CatalogModel { ExternalTypeGuid = "d7324749-93aa-90e0-0d85-e24c796e0310", ExternalName = "qlik_sense_server", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseServerattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder },
        new CatalogModel { ExternalTypeGuid = "7bc5357c-8595-8a32-3c74-1d2748b2d220", ExternalName = "qlik_sense_table", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseTableattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Html },
        new CatalogModel { ExternalTypeGuid = "d18f50a0-f2ab-69e2-4d9a-e208b9c4e11f", ExternalName = "qlik_sense_dimension", ExternalServiceType = "Qlik Sense", IsImported = true, AttributesMapping = QlikSenseDimensionattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.File },
    ];
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Expression-bodied, so every read builds a new list. Every list in this class keeps the same
    /// rules. Attribute names are in alphabetical order. Each carries an empty BrivitroField and the
    /// ApacheAtlas origin. The names are read from the catalog by exact, case-sensitive spelling.
    /// This one adds "expression" and includes "nativeId", but has no "nativeType".
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseMeasureattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs the qlik_sense_pivot_table entry (ObjectType.File). Every attribute list in the class,
    /// this one included, contains the same eight core names: description, displayName, name,
    /// owner, qualifiedName, replicatedFrom, replicatedTo and userDescription. The lists differ
    /// only by what they add. This one adds nativeId and nativeType for ten items, and its names
    /// match those of the chart, list and report-table lists exactly. With alphabetical order,
    /// nativeType lands between nativeId and owner, and a new name such as "label" would go after
    /// displayName and before name.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSensePivotTableattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_chart, one of four entries given ObjectType.Folder. It holds the same ten
    /// names as the pivot-table list (the core eight plus nativeId and nativeType) but is kept as
    /// its own property, so editing one list leaves the other unchanged. A change meant for all
    /// such types has to be repeated in the pivot-table, list and report-table properties as well.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseChartattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_story (ObjectType.Folder). Nine names: the core eight plus nativeId, with
    /// no nativeType. This is the same set as the sheet and text-field lists. Counting in
    /// alphabetical order, nativeId is the fourth item, right after name and before owner.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseStoryattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_app (ObjectType.File). At eleven names it is the longest list: the core
    /// eight plus modificationTime, nativeId and script. Neither modificationTime nor script
    /// appears in any other list. Alphabetical order puts modificationTime third, between
    /// displayName and name, and script tenth, between replicatedTo and userDescription, so
    /// userDescription stays last.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseAppattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "modificationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "script", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_sheet (ObjectType.File). Nine names: the core eight plus nativeId. The set
    /// matches the story and text-field lists name for name, even though story is mapped to
    /// ObjectType.Folder and the other two to ObjectType.File, so the attribute list and the object
    /// type of an entry are chosen independently of each other.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseSheetattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_list (ObjectType.File). Ten names: the core eight plus nativeId and
    /// nativeType, the same set as the pivot-table, chart and report-table lists. Those four are
    /// the only lists in the class that contain nativeType, and each of them also carries nativeId.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseListattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_expression (ObjectType.File). Nine names: the core eight plus expression,
    /// with no nativeId or nativeType. The table list holds exactly the same nine names. Five lists
    /// carry expression: measure, this one, column, table and dimension. Of those, this one, column
    /// and table lack nativeId.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseExpressionattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_report_table, one of two entries given ObjectType.Html. The other,
    /// qlik_sense_table, uses a different list. Ten names: the core eight plus nativeId and
    /// nativeType. Since the table list adds expression instead, the two Html entries share only
    /// the core eight names.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseReportTableattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_text_field (ObjectType.File). Nine names: the core eight plus nativeId. It
    /// differs from the text-box list only by lacking the trailing value item. The two are separate
    /// properties, so changing one does not affect the other.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseTextFieldattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_axis (ObjectType.File). Holds just the core eight names and nothing else,
    /// the minimum that every list shares, and the qvd, folder, stream and server lists are
    /// identical to it. Each larger list in the class is this set plus at most three added names,
    /// the three being reached only by the app list.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseAxisattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_qvd (ObjectType.File). Core eight only, with no nativeId. Of the twelve
    /// File entries, five have lists without nativeId: expression, axis, qvd, column and folder.
    /// The other seven all carry it.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseQvdattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_column (ObjectType.File). Ten names: the core eight plus dataType and
    /// expression. dataType appears in no other list. Alphabetical order makes it the first item,
    /// ahead of description, because "da" sorts before "de". That makes this the only list that
    /// does not open with description.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseColumnattributes => [
        new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_folder, whose entry carries ObjectType.File. The ObjectTypeValue is set per
    /// entry in GetModel and is not derived from the external name, so the name says nothing about
    /// the object type. The list itself is the core eight only, identical to the axis, qvd, stream
    /// and server lists.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseFolderattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_text_box (ObjectType.File). Ten names: the core eight plus nativeId and
    /// value. value appears in no other list. Because it sorts after userDescription, this is the
    /// only list that ends with something other than userDescription.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseTextBoxattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "value", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_stream, one of four ObjectType.Folder entries. Core eight only. Among the
    /// Folder entries, the chart list has ten names, the story list nine, and this one and the
    /// server list eight each, so entries of the same object type do not share one attribute set.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseStreamattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_server (ObjectType.Folder), the seventeenth entry in GetModel, at index 16.
    /// Core eight only, the same names as the stream list. The two properties are separate, so
    /// keeping them aligned means editing both.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseServerattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_table, the second ObjectType.Html entry, at index 17. Nine names: the core
    /// eight plus expression, identical to the expression list. Alphabetically, expression sits
    /// third, after displayName and before name.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseTableattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    /// <summary>
    /// Backs qlik_sense_dimension, the last entry GetModel returns, at index 18. Ten names: the
    /// core eight plus expression and nativeId, the same set as the measure list. Of the five lists
    /// that carry expression, only this one and measure also carry nativeId, so both names are
    /// present together for just these two types.
    /// </summary>
    private static List<CatalogAttributesModel> QlikSenseDimensionattributes => [
        new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "nativeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
        new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas },
    ];

    #endregion
}
