/*
 * One foreign-key column pair read during synchronization. It is built from a DbDataReader or a
 * DataRow after storing the custom-field list, or by a subclass that sets the same properties
 * itself. ReadStandardColumns is the override that maps named record columns onto properties. Hash
 * groups the column pairs of one relation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.Tables.Relations
{
    /// <summary>
    /// One column pair of a foreign key read from a source: the referencing (fk) table and column and the referenced (ref) table and column.
    /// </summary>
    public class RelationSynchronizationObject : BaseSynchronizationObject
    {
        public RelationSynchronizationObject()
        {
        }

        public RelationSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            // Stored before Initialize so the list is set when initialization runs.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dbDataReader);
        }

        public RelationSynchronizationObject(DataRow dataRow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dataRow);
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string FkTableDatabaseName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkTableName { get; set; }
        public string FkColumn { get; set; }
        public string ColumnFkPath { get; set; }
        public string RefTableDatabaseName { get; set; }
        public string RefTableSchema { get; set; }
        public string RefTableName { get; set; }
        public string RefColumn { get; set; }
        public string ColumnPkPath { get; set; }
        /// <summary>
        /// The pair's place within the relation; nullable, so it can be absent.
        /// </summary>
        public int? OrdinalPosition { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }

        /// <summary>
        /// Identifies the relation (not its column pair): equal for every column row of one
        /// relation within a run.
        /// </summary>
        public int Hash => System.HashCode.Combine(Name, FkTableDatabaseName, FkTableSchema, FkTableName, RefTableDatabaseName, RefTableSchema, RefTableName);

        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            // Each call hands a setter lambda to ReadString or ReadInt instead of assigning a
            // returned value.
            record.ReadString(value => Name = value, "name");
            record.ReadString(value => Description = value, "description");
            record.ReadString(value => FkTableDatabaseName = value, "fk_table_database_name");
            record.ReadString(value => FkTableSchema = value, "fk_table_schema");
            record.ReadString(value => FkTableName = value, "fk_table_name");
            record.ReadString(value => FkColumn = value, "fk_column");
            record.ReadString(value => ColumnFkPath = value, "column_fk_path");
            record.ReadString(value => RefTableDatabaseName = value, "ref_table_database_name");
            record.ReadString(value => RefTableSchema = value, "ref_table_schema");
            record.ReadString(value => RefTableName = value, "ref_table_name");
            record.ReadString(value => RefColumn = value, "ref_column");
            record.ReadString(value => ColumnPkPath = value, "column_pk_path");
            // OrdinalPosition lists two candidate column names, "ordinal_position" and
            // "column_ordinal"; every other read names one.
            record.ReadInt(value => OrdinalPosition = value, "ordinal_position", "column_ordinal");
            record.ReadString(value => UpdateRule = value, "update_rule");
            record.ReadString(value => DeleteRule = value, "delete_rule");
        }
    }
}
