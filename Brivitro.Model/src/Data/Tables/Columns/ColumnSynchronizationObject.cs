using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Extensions;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Tables.Columns
{
    /// <summary>
    /// A column (or a nested field) read from a source. Type holds the item type code of the column; a column without one is a plain COLUMN.
    /// </summary>
    public class ColumnSynchronizationObject : BaseSynchronizationObject
    {
        public ColumnSynchronizationObject()
        {
        }

        public ColumnSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dbDataReader);
        }

        public ColumnSynchronizationObject(DataRow dataRow)
            : this(dataRow, null)
        {
        }

        public ColumnSynchronizationObject(DataRow dataRow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dataRow);
        }

        /// <summary>
        /// A column read from Cassandra's system_schema.columns. The keyspace is both the
        /// database and the schema of the table; the kind (partition_key, clustering or regular)
        /// becomes the constraint type. Position is the key position the server gives (-1 for
        /// regular columns).
        /// </summary>
        public ColumnSynchronizationObject(Cassandra.Row row)
        {
            DatabaseName = row.Field<string>("keyspace_name");
            TableSchema = row.Field<string>("keyspace_name");
            TableName = row.Field<string>("table_name");
            Name = row.Field<string>("column_name");
            Datatype = row.Field<string>("type");
            Position = row.Field<int?>("position");
            ConstraintType = row.Field<string>("kind");
            Initialize();
        }

        public string DatabaseName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string TableExternalId { get; set; }
        public string TableType { get; set; }
        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString) of the column's owner when the source
        /// gives it; preferred to TableType.
        /// </summary>
        public string ObjectObjectType { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public int? Position { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string Description { get; set; }
        public string ConstraintType { get; set; }
        public bool? Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool? IsIdentity { get; set; }
        public bool? IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string ExternalId { get; set; }
        public string ParentExternalId { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Item type stored for the column: its Type code, or COLUMN when it has none.
        /// </summary>
        /// <summary>
        /// A shallow copy (custom field values are shared with the original).
        /// </summary>
        public ColumnSynchronizationObject Clone()
        {
            return (ColumnSynchronizationObject)MemberwiseClone();
        }

        public string GetItemTypeForSynchronization()
        {
            return string.IsNullOrWhiteSpace(Type) ? SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column) : Type;
        }

        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            record.ReadString(value => DatabaseName = value, "database_name");
            record.ReadString(value => TableSchema = value, "table_schema");
            record.ReadString(value => TableName = value, "table_name");
            record.ReadString(value => TableExternalId = value, "table_external_id");
            record.ReadString(value => TableType = value, "table_type");
            record.ReadString(value => ObjectObjectType = value, "object_object_type");
            record.ReadString(value => Name = value, "name", "column_name");
            record.ReadString(value => Title = value, "title");
            record.ReadString(value => Type = value, "item_type");
            record.ReadInt(value => Position = value, "position", "ordinal_position");
            record.ReadString(value => Datatype = value, "datatype");
            record.ReadString(value => DataLength = value, "data_length");
            record.ReadString(value => Description = value, "description");
            record.ReadString(value => ConstraintType = value, "constraint_type");
            record.ReadBool(value => Nullable = value, "nullable");
            record.ReadString(value => DefaultValue = value, "default_value");
            record.ReadBool(value => IsIdentity = value, "is_identity");
            record.ReadBool(value => IsComputed = value, "is_computed");
            record.ReadString(value => ComputedFormula = value, "computed_formula");
            record.ReadString(value => ExternalId = value, "external_id");
            record.ReadString(value => ParentExternalId = value, "parent_external_id");
            record.ReadString(value => Path = value, "path");
            record.ReadInt(value => Level = value ?? 0, "level");
            record.ReadDate(value => ModifyDate = value, "modify_date");
        }
    }
}
