/*
 * Turns a database row into the commands that data quality runs need. The row is mapped to a
 * profiling dialect and connection data is built from it. The commands factory then returns that
 * dialect's command set, whose data quality commands and query builder helpers are handed back
 * together.
 */
using System;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Enums;
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Factories;

namespace Brivitro.App.DataQuality.Services
{
	public class DataQualityPrerequisitesProvider : IDataQualityPrerequisitesProvider
	{
		public DataQualityPrerequisites PreparePrerequisites(DatabaseRow databaseRow)
		{
			ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseRow.Type, databaseRow.IsCustomConnector);
			var connection = ConnectionDataHelper.Get(profilingDatabaseType, databaseRow);
			var commandsSet = CommandsFactory.GetDbConnectionCommands(profilingDatabaseType, connection, Brivitro.Import.Tools.SqlCommands.CommandsWithTimeout.Timeout, databaseRow.Connection);

			var dataQualityCommandsSet = commandsSet?.DataQuality;
			// Both a null command set and one without data quality commands end here, so callers
			// get an exception naming the dialect instead of a null.
			if (dataQualityCommandsSet == null)
			{
				throw new Exception($"Data quality is not supported for the {profilingDatabaseType} database type.");
			}

			return new DataQualityPrerequisites()
			{
				DataQualityCommandsSet = dataQualityCommandsSet,
				QueryBuilderHelpers = commandsSet.QueryBuilderHelpers,
			};
		}
	}
}
