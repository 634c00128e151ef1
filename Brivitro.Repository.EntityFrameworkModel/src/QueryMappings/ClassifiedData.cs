/*
 * Describes a single column along with flattened fields of the table and database that hold it, so
 * one flat object carries all three levels. It adds these properties to the members inherited from
 * CustomFieldsData and is exposed through IMetadata. The class has no logic, only mutable
 * properties.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class ClassifiedData : CustomFieldsData, IMetadata
{
    public int ColumnId { get; set; }
    public int TableId { get; set; }
    /// <summary>
    /// Nullable, so a column may have no ordinal position, and any ordering by it must handle null.
    /// </summary>
    public int? OrdinalPosition { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Datatype { get; set; }
    public string DataLength { get; set; }
    public string PrimaryKey { get; set; }
    /// <summary>
    /// Three-state flag in which null is a separate value from false.
    /// </summary>
    public bool? Nullable { get; set; }
    public string Status { get; set; }
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }
    public string DefaultValue { get; set; }
    public bool IsIdentity { get; set; }
    public bool IsComputed { get; set; }
    public string ComputedFormula { get; set; }
    public string Source { get; set; }
    public int Sort { get; set; }
    /// <summary>
    /// From here on the properties describe the owning table and then its database, not the column
    /// itself.
    /// </summary>
    public string TableSchema { get; set; }
    public string TableObjectType { get; set; }
    public string TableSubtype { get; set; }
    public string TableName { get; set; }
    public string TableTitle { get; set; }
    public string TableSource { get; set; }
    public string DatabaseTitle { get; set; }
    public int DatabaseId { get; set; }
    public string DatabaseType { get; set; }
    public string DatabaseClass { get; set; }
}
