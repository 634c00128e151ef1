/*
 * Maps the current row of a data reader, by column name, to a path and the database, schema and
 * table names that go with it.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.App.Data.Snowflake.Models
{
    public class SnowflakeCopyIntoObject: IInitializable
    {
        public string Path { get; private set; }
        public string TableDatabaseName { get; private set; }
        public string TableSchemaName { get; private set; }
        public string TableName { get; private set; }

        /// <summary>
        /// Call this once the reader sits on a row; the setters are private, so this is the only
        /// place the four properties are set.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            this.Path = data.Field<string>("path");
            this.TableDatabaseName = data.Field<string>("table_database_name");
            this.TableSchemaName = data.Field<string>("table_schema_name");
            this.TableName = data.Field<string>("table_name");
        }
    }
}
