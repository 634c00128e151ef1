/*
 * Mutable row model for a column change record that implements IColumnsChanges through its
 * auto-properties. Each interface member is met implicitly by the public property with the same
 * name, so a property's type here must match the interface exactly. Beyond the interface, the
 * class carries Id, UpdateId, Operation, the validity and creation dates, description metadata,
 * the table's schema and name, and the external ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class ColumnsChangesV : IColumnsChanges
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
        /// Nullable, IsIdentity and IsComputed must stay plain bool to satisfy IColumnsChanges;
        /// turning any of them into bool? would break the interface implementation.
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
        /// <summary>
        /// CreationDate is a non-nullable DateTime, so an instance built without setting it holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
        public int? ParentId { get; set; }
        public string Path { get; set; }
        public int? Level { get; set; }
        public string ItemType { get; set; }
        public int? BeforeParentId { get; set; }
        public string BeforePath { get; set; }
        public int? BeforeLevel { get; set; }
        public string BeforeItemType { get; set; }
        public int? ReportId { get; set; }
        /// <summary>
        /// ExternalId and BeforeExternalId are not part of IColumnsChanges, so they can be read
        /// only through this class.
        /// </summary>
        public string ExternalId { get; set; }
        public string BeforeExternalId { get; set; }
    }
}
