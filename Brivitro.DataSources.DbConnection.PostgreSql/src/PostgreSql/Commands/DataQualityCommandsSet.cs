/*
 * Provides PostgreSQL data-quality commands with no members of its own. All behavior comes from
 * DataQualityCommandsSetBase over NpgsqlConnection, and the constructor passes the configuration,
 * the query-builder helpers and an optional connection straight to it.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System.Data.Common;
using Npgsql;

namespace Brivitro.DataSources.DbConnection.PostgreSql.Commands
{
	public class DataQualityCommandsSet : DataQualityCommandsSetBase<NpgsqlConnection>, IDataQualityCommandsSet
	{
		public DataQualityCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
			: base(configurationData, queryBuilderHelpers, connection)
		{
		}
	}
}
