/*
 * A column row with custom fields, position, type, computed and identity details, owner ids and
 * sync status, filled from a reader by DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnObject : IInitializable, Brivitro.Model.Data.Common.Interfaces.ICustomFieldsDataAccess
    {
        /// <summary>
        /// There is no initializer here, so CustomFields is null until something assigns it; its
        /// keys are strings.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue> CustomFields { get; set; }
        public int? ColumnId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Column type code (SharedObjectSubtypeEnum).
        /// </summary>
        public string ItemType { get; set; }
        public int? OrdinalPosition { get; set; }
        public string Datatype { get; set; }
        public string Description { get; set; }
        public bool PrimaryKey { get; set; }
        public bool Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        /// <summary>
        /// ComputedFormula is a separate string, and nothing here requires it to be set when
        /// IsComputed is true.
        /// </summary>
        public string ComputedFormula { get; set; }
        public string DataLength { get; set; }
        /// <summary>
        /// TableId and ReportId are both nullable, so a row may carry either, both or neither.
        /// </summary>
        public int? TableId { get; set; }
        public int? ReportId { get; set; }
        public string Title { get; set; }
        public int? Sort { get; set; }
        public int? ParentId { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Level is a plain int, so an unset level reads as 0, unlike the nullable Sort and
        /// ParentId.
        /// </summary>
        public int Level { get; set; }
        public string ExternalId { get; set; }
        public string ParentExternalId { get; set; }
        /// <summary>
        /// Synchronization state code (SynchronizeStateEnum).
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Who created the column (UserTypeEnum code).
        /// </summary>
        public string Source { get; set; }
        public string TableName { get; set; }
        public string TableSchema { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
