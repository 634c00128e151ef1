/*
 * Defines the shapes of columns and parameters used during synchronization. Both build on a base
 * that adds custom field values to the name, schema, external id and type fields of
 * ObjectNameSchemaId. Columns can be nested, recording a parent, a path and a level.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class BaseWithCustomFieldsForSynchronization : ObjectNameSchemaId, ICustomFieldsDataAccess
    {
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }
        public BaseWithCustomFieldsForSynchronization()
        {
        }
    }

    /// <summary>
    /// The debugger shows each column as its Name followed by Level and Path, which helps tell
    /// nested columns apart.
    /// </summary>
    [DebuggerDisplay("{Name} (Level: {Level}; Path: {Path})")]
    public class ColumnForSynchronization : BaseWithCustomFieldsForSynchronization
    {
        /// <summary>
        /// TableId and ReportId are both nullable, so a column can belong to a table or to a
        /// report.
        /// </summary>
        public int? TableId { get; set; }
        public int? ReportId { get; set; }
        public string Name { get; set; }
        public int? Position { get; set; }
        public string DataType { get; set; }
        public string Description { get; set; }
        public string DescriptionSource { get; set; }
        public string ConstraintType { get; set; }
        public string DataLength { get; set; }
        public bool IsNullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string DefaultDef { get; set; }
        public string IdentityDef { get; set; }
        /// <summary>
        /// ParentId, ParentExternalId, Path and Level describe where the column sits within a
        /// nested structure.
        /// </summary>
        public int? ParentId { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string ExternalId { get; set; }
        public string ParentExternalId { get; set; }
    }

    public class ParameterForSynchronization : BaseWithCustomFieldsForSynchronization
    {
        public string Name { get; set; }
        /// <summary>
        /// Unlike a column's Position, a parameter's Position is a required int.
        /// </summary>
        public int Position { get; set; }
        public string DataType { get; set; }
        public string Description { get; set; }
        public string DescriptionSource { get; set; }
        public string DataLength { get; set; }
        public string ParameterMode { get; set; }
    }
}
