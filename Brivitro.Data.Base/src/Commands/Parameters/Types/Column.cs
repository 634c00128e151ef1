/*
 * Carries one column's data for commands. This covers identifiers, name, title, description, data
 * type and length, nullability, default value, identity and computed formula, source, ordering,
 * the ParentId, Path and Level hierarchy, history-change flags and an external id, plus inherited
 * custom fields.
 */
using System;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class Column : BaseWithCustomFields
    {
        public int UniqueId { get; set; }
        public int ColumnId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int? TableId { get; set; }
        public string Name { get; set; }
        public string DataType { get; set; }
        public string DataLength { get; set; }
        public bool Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public string ComputedFormula { get; set; }
        /// <summary>
        /// Derived rather than stored, so a column counts as computed exactly when ComputedFormula
        /// is set. A null or empty formula gives false.
        /// </summary>
        public bool IsComputed => !string.IsNullOrEmpty(ComputedFormula);
        public UserTypeEnum.UserType Source { get; set; }
        public int? Position { get; set; }
        public int? Sort { get; set; }
        public string Subtype { get; set; }
        public int? ParentId { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
        public bool IsTitleChangedHistory { get; set; }
        public bool IsDescriptionChangedHistory { get; set; }
        public int? ReportId { get; set; }
        public string ExternalId { get; set; }
    }
}
