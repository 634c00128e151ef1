/*
 * Holds PostgreSQL connection settings and passes the connection string and command timeout to the
 * shared base configuration.
 */
using Brivitro.DataSources.DbConnection.Support.Extensions;
using System.Data.Common;
using System.Reflection;
using Brivitro.DataSources.DbConnection.Configuration;
using Npgsql;

namespace Brivitro.DataSources.DbConnection.PostgreSql.Configuration
{
	public class ConfigurationData : ConfigurationDataBase
	{
		public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout) {
			// GetExecutingAssembly returns the assembly that holds this class, not the caller's
			// assembly.
			this.Assembly = Assembly.GetExecutingAssembly();
		}
	}
}
