/*
 * Holds one row describing a Snowflake dynamic table (its name, schema, database and an inputs
 * string), filled column by column from a DbDataReader through Initialize.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;


namespace Brivitro.App.Data.Snowflake
{
	public class SnowflakeDynamicTableLineageObject : IInitializable
	{
		#region Properties

		public string Name { get; private set; }
		public string SchemaName { get; private set; }
		public string DatabaseName { get; private set; }
		public string Inputs { get; private set; }
		#endregion
		#region Initialization

		public void Initialize(DbDataReader data)
		{
			Name = data.Field<string>("name");
			SchemaName = data.Field<string>("schema_name");
			DatabaseName = data.Field<string>("database_name");
			// Inputs keeps the raw text of the "inputs" column; nothing here parses it.
			Inputs = data.Field<string>("inputs");
		}

		#endregion
	}
}
