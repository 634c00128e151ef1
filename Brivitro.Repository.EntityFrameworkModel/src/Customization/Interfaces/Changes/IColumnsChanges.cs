/*
 * Read-only contract for a column change record that pairs each tracked attribute's current value
 * with a Before counterpart and adds whatever ISCTChange requires. Code written against it can
 * read values but not set them, so the ColumnsChangesV model can be passed around without exposing
 * its setters.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes
{
    public interface IColumnsChanges : ISCTChange
    {
        int ColumnId { get; }
        int? TableId { get; }
        int? ReportId { get; }
        string ColumnName { get; }
        string BeforeColumnName { get; }
        string BeforeComputedFormula { get; }
        string ComputedFormula { get; }
        string BeforeDataLength { get; }
        string DataLength { get; }
        string BeforeDatatype { get; }
        string Datatype { get; }
        string BeforeDefaultValue { get; }
        string DefaultValue { get; }
        /// <summary>
        /// The Before flags are bool? while the current flags are plain bool, so only the earlier
        /// side can hold no value.
        /// </summary>
        bool? BeforeIsComputed { get; }
        bool IsComputed { get; }
        bool? BeforeIsIdentity { get; }
        bool IsIdentity { get; }
        string BeforeItemType { get; }
        string ItemType { get; }
        int? BeforeLevel { get; }
        int? Level { get; }
        bool? BeforeNullable { get; }
        bool Nullable { get; }
        int? BeforeOrdinalPosition { get; }
        int? OrdinalPosition { get; }
        int? BeforeParentId { get; }
        int? ParentId { get; }
        string BeforePath { get; }
        string Path { get; }
    }
}
