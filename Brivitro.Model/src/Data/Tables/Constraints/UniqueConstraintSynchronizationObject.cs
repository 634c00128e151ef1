/*
 * One constraint column read during synchronization, built from a DbDataReader or a DataRow after
 * the custom-field list is stored. ReadStandardColumns is the override that maps named record
 * columns onto properties. Hash groups the column rows of the same constraint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.Tables.Constraints
{
    /// <summary>
    /// One column of a primary key or unique constraint read from a source.
    /// </summary>
    public class UniqueConstraintSynchronizationObject : BaseSynchronizationObject
    {
        public UniqueConstraintSynchronizationObject()
        {
        }

        public UniqueConstraintSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            // Set before Initialize so the list is in place when initialization runs.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dbDataReader);
        }

        public UniqueConstraintSynchronizationObject(DataRow dataRow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dataRow);
        }

        public string DatabaseName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// IsPK and Disabled are nullable, so each can hold no value as distinct from false.
        /// </summary>
        public bool? IsPK { get; set; }
        public string ColumnName { get; set; }
        public string ColumnPath { get; set; }
        public int? OrdinalPosition { get; set; }
        public bool? Disabled { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Identifies the constraint (not its column): equal for every column row of one constraint
        /// within a run.
        /// </summary>
        public int Hash => System.HashCode.Combine(DatabaseName, TableSchema, TableName, Name);

        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            record.ReadString(value => DatabaseName = value, "database_name");
            record.ReadString(value => TableSchema = value, "table_schema");
            record.ReadString(value => TableName = value, "table_name");
            record.ReadString(value => Name = value, "name");
            // Type, IsPK and OrdinalPosition each list two candidate column names; the other reads
            // name one.
            record.ReadString(value => Type = value, "type", "constraint_type");
            record.ReadBool(value => IsPK = value, "is_pk", "primary_key");
            record.ReadString(value => ColumnName = value, "column_name");
            record.ReadString(value => ColumnPath = value, "column_path");
            record.ReadInt(value => OrdinalPosition = value, "ordinal_position", "column_ordinal");
            record.ReadBool(value => Disabled = value, "disabled");
            record.ReadString(value => Description = value, "description");
        }
    }
}
