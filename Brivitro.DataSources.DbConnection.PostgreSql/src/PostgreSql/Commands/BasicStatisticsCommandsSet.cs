/*
 * Runs the PostgreSQL row-count query for a database through the shared statistics command
 * machinery and turns each result row into a row-count record. Failures come back as a null
 * result, not as an exception.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.BasicStatistics;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;

namespace Brivitro.DataSources.DbConnection.PostgreSql.Commands
{
	public class BasicStatisticsCommandsSet : BasicStatisticsCommandsSetBase<NpgsqlConnection>
	{
		public BasicStatisticsCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection) 
		{
		}

		public override async Task<IEnumerable<RowCountData>> CountRows(string databaseName, CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			try
			{
				// The command is fetched by a name built from the string "CountRows", and each
				// returned row is materialized as InitializableRowCountData.
				return await this.GetCommand(MethodName.GetMethodName(nameof(CountRows)), transaction)
				.ExecuteForObjectsAsync<InitializableRowCountData>(cancellationToken);
			}
			catch
			{
				// Any exception, including cancellation, yields null, so callers must handle null
				// as well as an empty sequence.
				return null;
			}
		}
	}
}
