/*
 * Maps the current row of a data reader, by column name, to an object's name, schema, database
 * name and definition text.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.App.Data.Snowflake.Models
{
    public class SnowflakePipelineObject : IInitializable
    {
        public string Name { get; private set; }
        public string Schema { get; private set; }
        public string DatabaseName { get; private set; }
        public string Definition { get; private set; }

        /// <summary>
        /// The properties stay unset until this runs, and it needs the reader already advanced onto
        /// a row.
        /// </summary>
        public void Initialize(DbDataReader dbDataReader)
        {
            Name = dbDataReader.Field<string>("name");
            Schema = dbDataReader.Field<string>("schema");
            DatabaseName = dbDataReader.Field<string>("database_name");
            Definition = dbDataReader.Field<string>("definition");
        }
    }
}
