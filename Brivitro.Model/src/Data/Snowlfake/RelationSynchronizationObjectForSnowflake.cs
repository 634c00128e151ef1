/*
 * Maps one reader row to a relation column pair. The fk_* columns fill the Fk properties and the
 * pk_* columns fill the Ref ones. The custom-field list is set first and Initialize is called
 * last.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.Model.Data.Snowlfake
{
    /// <summary>
    /// One column pair of a foreign key as SHOW IMPORTED KEYS lists it.
    /// </summary>
    public class RelationSynchronizationObjectForSnowflake : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForSnowflake(DbDataReader reader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = SnowflakeParameter.Text(reader, "fk_name");
            // The row's comment column becomes the relation's Description.
            Description = SnowflakeParameter.Text(reader, "comment");
            FkTableDatabaseName = SnowflakeParameter.Text(reader, "fk_database_name");
            FkTableSchema = SnowflakeParameter.Text(reader, "fk_schema_name");
            FkTableName = SnowflakeParameter.Text(reader, "fk_table_name");
            FkColumn = SnowflakeParameter.Text(reader, "fk_column_name");
            RefTableDatabaseName = SnowflakeParameter.Text(reader, "pk_database_name");
            RefTableSchema = SnowflakeParameter.Text(reader, "pk_schema_name");
            RefTableName = SnowflakeParameter.Text(reader, "pk_table_name");
            RefColumn = SnowflakeParameter.Text(reader, "pk_column_name");
            // For example, "2" gives 2, while empty, null or non-numeric text gives null, so no
            // exception is raised.
            OrdinalPosition = int.TryParse(SnowflakeParameter.Text(reader, "key_sequence"), out var sequence) ? sequence : (int?)null;
            // Both rules are copied as text, with no mapping of their values.
            UpdateRule = SnowflakeParameter.Text(reader, "update_rule");
            DeleteRule = SnowflakeParameter.Text(reader, "delete_rule");
            Initialize();
        }
    }
}
