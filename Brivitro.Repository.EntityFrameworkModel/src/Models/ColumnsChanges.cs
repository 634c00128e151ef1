/*
 * Record of one change to a column: the values after the change sit in the plain fields and the
 * values before it in the Before-prefixed fields, with Operation naming the kind of change and
 * ValidFrom and ValidTo bounding it. The class has no navigation properties, so it keeps table
 * schema and table name as text, not through a relation.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ColumnsChanges : ISCTChange
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int ColumnId { get; set; }
        public int? TableId { get; set; }
        public int? DatabaseId { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public int? OrdinalPosition { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        /// <summary>
        /// Nullable, IsIdentity and IsComputed are plain bools, while their Before counterparts are
        /// bool?, so a change row can leave a prior value null but always holds true or false for
        /// the new one.
        /// </summary>
        public bool Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string BeforeColumnName { get; set; }
        public int? BeforeOrdinalPosition { get; set; }
        public string BeforeDatatype { get; set; }
        public string BeforeDataLength { get; set; }
        public bool? BeforeNullable { get; set; }
        public string BeforeDefaultValue { get; set; }
        public bool? BeforeIsIdentity { get; set; }
        public bool? BeforeIsComputed { get; set; }
        public string BeforeComputedFormula { get; set; }
        public string Operation { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
        public int? ParentId { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Level is int? here but int on Columns, so a value read from this row needs a default
        /// before it is written back to a column.
        /// </summary>
        public int? Level { get; set; }
        public string ItemType { get; set; }
        public int? BeforeParentId { get; set; }
        public string BeforePath { get; set; }
        public int? BeforeLevel { get; set; }
        public string BeforeItemType { get; set; }
        public int? ReportId { get; set; }
        public string ExternalId { get; set; }
        public string BeforeExternalId { get; set; }
    }
}
