/*
 * Entity for one staged column row. Besides the custom field columns inherited from
 * CustomFieldsData, it holds the column's description, data type, length, nullability, default,
 * identity and computed details as read in, plus nullable repository ids and two nullable flags.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row for one column, tied to its object by name, schema and type or by the
    /// object's external id.
    /// </summary>
    public class TmpImportColumns : CustomFieldsData
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public int? UpdateId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectType { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Datatype { get; set; }
        /// <summary>
        /// DataLength is a string, not a number, so a length is kept as text, exactly as it
        /// arrives.
        /// </summary>
        public string DataLength { get; set; }
        public int? OrdinalPosition { get; set; }
        public string Description { get; set; }
        public string DescriptionSource { get; set; }
        public string ConstraintType { get; set; }
        public bool? Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool? IsIdentity { get; set; }
        public bool? IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// ExternalId and ParentExternalId are plain strings, so any link between staged rows is by
        /// matching value, not by a foreign key or navigation property.
        /// </summary>
        public string ParentExternalId { get; set; }
        public string Path { get; set; }
        public string ItemType { get; set; }
        public int? Level { get; set; }
        public string DefaultDef { get; set; }
        public string IdentityDef { get; set; }
        /// <summary>
        /// TableId, ColumnId and ReportId are nullable ints with no navigation properties, so
        /// nothing in this class ties them to other entities. They are null on a new object until
        /// assigned.
        /// </summary>
        public int? TableId { get; set; }
        public int? ColumnId { get; set; }
        public int? ReportId { get; set; }
        public bool? SctInserted { get; set; }
        public bool? SctUpdated { get; set; }
    }
}
