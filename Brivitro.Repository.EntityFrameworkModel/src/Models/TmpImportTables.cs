/*
 * Entity class for the tmp_import_tables staging table. The configuration maps it by reflection,
 * so each settable scalar property becomes a snake_case column (DefinitionParserSqlDialect ->
 * definition_parser_sql_dialect), and renaming a property renames its column.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row for one table-like object of a documented database (table, view, object
    /// of a data source), staged with status "A" (add or update) or "D" (deleted) before it is
    /// merged into tables.
    /// </summary>
    public class TmpImportTables : CustomFieldsData
    {
        /// <summary>
        /// The key is this row id because the configuration's key list names it; otherwise the id
        /// rule would reach TableId through the last word, Tables.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public int DatabaseId { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSource { get; set; }
        public string Definition { get; set; }
        public string DefinitionChecksum { get; set; }
        public string DefinitionParserVersion { get; set; }
        public string DefinitionParserSqlDialect { get; set; }
        public string Language { get; set; }
        public DateTime? DbmsCreationDate { get; set; }
        public DateTime? DbmsLastModificationDate { get; set; }
        public int? UpdateId { get; set; }
        public string ExternalId { get; set; }
        public string Location { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Plain column: the class has no navigation properties, so the configuration builds no
        /// relationship for this or the other id fields.
        /// </summary>
        public int? LinkedSourceId { get; set; }
        public string ParentObjectType { get; set; }
        public string ParentObjectName { get; set; }
        public string ParentObjectSchema { get; set; }
        public string ParentObjectExternalId { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        /// <summary>
        /// Maps to table_id as an ordinary nullable column, since the key list overrides the id
        /// rule.
        /// </summary>
        public int? TableId { get; set; }
        public int? ParentId { get; set; }
        public bool? SctInserted { get; set; }
        public bool? SctUpdated { get; set; }
    }
}
