/*
 * Declares a fixed catalog of eight Google BigQuery entity types. GetModel returns one
 * CatalogModel per type, giving its GUID and name, marking it imported, giving it an ObjectType
 * value and attaching one attribute list. The attribute lists are private static expression-bodied
 * properties, so each read of one, and each GetModel call, builds new objects and no state is
 * shared between calls or callers. The only link between entries is the view-query entry's
 * ParentExternalTypeGuid, which repeats the view entry's GUID as a plain string.
 * MainObjectTypeCode names the project entry by its ExternalName.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// It has no access modifier, so it is internal to its assembly. It has no fields or
    /// constructor, so every instance returns identical data, and callers can create or discard
    /// instances freely. All of its behaviour is reached through the two ICatalogServiceModel
    /// members below.
    /// </summary>
    class GoogleBigqueryModel : ICatalogServiceModel
    {
        /// <summary>
        /// The string equals the ExternalName of the last entry built in GetModel
        /// ("bigquery_project"). Nothing in this class ties the two together, so renaming that
        /// entry means editing this literal as well, or the two will no longer match.
        /// </summary>
        public string MainObjectTypeCode => "bigquery_project";

        /// <summary>
        /// Builds a new list of eight CatalogModel objects on every call, so a caller may change or
        /// reorder the result without affecting later calls. ObjectTypeValue is not unique across
        /// entries: the two column types both get 7, and the view-query, query and project types
        /// all get 30. A consumer therefore cannot tell these types apart by ObjectTypeValue alone
        /// and needs ExternalTypeGuid or ExternalName. Every entry gets the same
        /// ExternalServiceType text and IsImported = true.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The collection expression is built into the List<CatalogModel> return type, and the
            // entries keep the order written here: the view column comes first and the project
            // comes last. Each AttributesMapping initializer reads one of the static properties
            // below, so each entry gets its own new list of attribute objects.
            return
            [
                new()
                {
                    // The GUIDs are plain string literals and are never parsed here, so any link
                    // between entries depends on exact text equality. This view-column GUID
                    // appears only once. The bigquery_view GUID below is the one repeated as the
                    // view-query entry's ParentExternalTypeGuid, so changing the view GUID also
                    // means changing that parent value. ObjectTypeValue is cast from an integer,
                    // so the number is fixed, not the enum member's name: renumbering ObjectType
                    // would silently change which member each entry carries.
                    ExternalTypeGuid = "46ca0a85-b357-b305-2b70-ffb8e8ca334a",
                    ExternalName = "bigquery_view_column",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryViewColumnattributes,
                    ObjectTypeValue = (ObjectType)7,
                },
                new()
                {
                    ExternalTypeGuid = "0be8467a-da1f-9fb8-0a9e-635c9c5d7735",
                    ExternalName = "bigquery_view",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryViewattributes,
                    ObjectTypeValue = (ObjectType)5,
                },
                new()
                {
                    ExternalTypeGuid = "a512f6d3-0ee4-21cb-0ec5-3cfb2d1e3feb",
                    ExternalName = "bigquery_table",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryTableattributes,
                    ObjectTypeValue = (ObjectType)4,
                },
                new()
                {
                    ExternalTypeGuid = "5a55d7e9-9651-508d-40f8-f4d93c173978",
                    ExternalName = "bigquery_view_query",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryViewQueryattributes,
                    ParentExternalTypeGuid = "0be8467a-da1f-9fb8-0a9e-635c9c5d7735",
                    ObjectTypeValue = (ObjectType)30,
                },
                new()
                {
                    ExternalTypeGuid = "1585e55a-4391-3e79-ea03-6e11ea21fe26",
                    ExternalName = "bigquery_query",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryQueryattributes,
                    ObjectTypeValue = (ObjectType)30,
                },
                new()
                {
                    ExternalTypeGuid = "254d9716-8f58-d8a0-e157-38cba6e2bd20",
                    ExternalName = "bigquery_dataset",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryDatasetattributes,
                    ObjectTypeValue = (ObjectType)29,
                },
                new()
                {
                    ExternalTypeGuid = "b4dcb2aa-31a5-25e3-b5fd-7337a62cc74a",
                    ExternalName = "bigquery_table_column",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryTableColumnattributes,
                    ObjectTypeValue = (ObjectType)7,
                },
                new()
                {
                    ExternalTypeGuid = "825f2b76-e2e5-bfd8-71df-df9f9de27cc4",
                    ExternalName = "bigquery_project",
                    ExternalServiceType = "Google BigQuery",
                    IsImported = true,
                    AttributesMapping = BigqueryProjectattributes,
                    ObjectTypeValue = (ObjectType)30,
                },
            ];
        }

        /// <summary>
        /// Twelve attributes for a view column. It holds the same names as
        /// BigqueryTableColumnattributes except clusteringOrdinalPosition and isPartitioningColumn,
        /// which only the table-column list has. Because the property is expression-bodied (=&gt;),
        /// not a field initializer, each read builds a new list. Editing the list returned by one
        /// GetModel call therefore never leaks into another.
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryViewColumnattributes =>
            [
                new()
                {
                    // Each attribute entry in this file sets ExternalAttribute and nothing else
                    // that varies: BrivitroField gets the same literal and AttributeOrigin is
                    // CatalogAttributeOriginEnum.None everywhere. That name resolves unqualified
                    // only because of the using static import of CatalogAttributeOrigin at the
                    // top. To give a single attribute a different BrivitroField or origin, change
                    // that one entry; the lists share no objects.
                    ExternalAttribute = "dataType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "isNull",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "length",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "scale",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
        /// <summary>
        /// Nine attributes for a view. It is the eight names found in every list of this file
        /// (description, displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo,
        /// userDescription), plus modifiedTime, which only this list and BigqueryTableattributes
        /// contain.
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryViewattributes =>
            [
                new()
                {
                    // The view list has no query text or lineage attributes. Those (query, inputs,
                    // outputs, columnMapping) are on the separate bigquery_view_query entry, which
                    // points back to the view through ParentExternalTypeGuid.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "modifiedTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
        /// <summary>
        /// Sixteen attributes for a table, the longest list here. Besides the eight common names it
        /// carries clusteredBy, created, labels, modifiedTime, partitionedOnField, partitionFilter,
        /// tableExpiration and tableType. No other list in this file has any of these except
        /// modifiedTime.
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryTableattributes =>
            [
                new()
                {
                    // Names in every list are kept in alphabetical order that ignores case. For
                    // example, partitionedOnField comes before partitionFilter because "e" sorts
                    // before "f" when case is ignored; a case-sensitive ordinal sort would reverse
                    // the two, since uppercase "F" has a lower code than lowercase "e". Nothing in
                    // this file depends on the order, but keeping it makes the lists easy to
                    // compare line by line.
                    ExternalAttribute = "clusteredBy",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "created",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "labels",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "modifiedTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "partitionedOnField",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "partitionFilter",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "tableExpiration",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "tableType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
        /// <summary>
        /// Fourteen attributes for a view query. The names are identical, entry for entry, to
        /// BigqueryQueryattributes, but the two are separate properties. Adding or mapping an
        /// attribute in one therefore does not change the other, and both must be edited if the two
        /// query types should stay alike.
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryViewQueryattributes =>
            [
                new()
                {
                    // columnMapping, errorMessage, inputs, outputs, query and status appear only
                    // in the two query lists. Together with the eight common names they make up
                    // all fourteen entries here.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "query",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
        /// <summary>
        /// Attributes for the stand-alone query type, the same fourteen names as the view-query
        /// list. Its CatalogModel entry has no ParentExternalTypeGuid, which is the only difference
        /// between the two query entries apart from their GUIDs and names. Both entries get
        /// ObjectTypeValue 30.
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryQueryattributes =>
            [
                new()
                {
                    // Like every list in this file, it starts a new set of CatalogAttributesModel
                    // objects rather than reusing those of BigqueryViewQueryattributes. A caller
                    // that changes one query type's mapping at run time does not change the
                    // other's.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "query",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
        /// <summary>
        /// Eight attributes for a dataset: exactly the eight names shared by every list in this
        /// file, and nothing else. BigqueryProjectattributes has the same eight, so the dataset and
        /// the project get identical mappings, even though their entries carry different
        /// ObjectTypeValue numbers (29 and 30).
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryDatasetattributes =>
            [
                new()
                {
                    // As in the other lists, each entry differs only in ExternalAttribute.
                    // Duplicate names would not be rejected here, because the list is a plain List
                    // with no key check.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
        /// <summary>
        /// Fourteen attributes for a table column: the twelve of the view-column list plus
        /// clusteringOrdinalPosition and isPartitioningColumn. Its entry shares ObjectTypeValue 7
        /// with the view-column entry, so only the GUID or name tells the two column kinds apart.
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryTableColumnattributes =>
            [
                new()
                {
                    // clusteringOrdinalPosition is the first name because of the alphabetical
                    // ordering, not because of any special role. It and isPartitioningColumn are
                    // the only names here that the view-column list lacks.
                    ExternalAttribute = "clusteringOrdinalPosition",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "dataType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "isNull",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "isPartitioningColumn",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "length",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "scale",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
        /// <summary>
        /// Eight attributes for a project. The names are the same as in BigqueryDatasetattributes,
        /// but this list is kept separate. It belongs to the entry that MainObjectTypeCode names,
        /// so changes here affect that entry alone.
        /// </summary>
        private static List<CatalogAttributesModel> BigqueryProjectattributes =>
            [
                new()
                {
                    // The list ends with userDescription, the last name alphabetically, like every
                    // other list in this file. A new attribute should go at its alphabetical place
                    // to keep the lists comparable.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                }];
    }
}
