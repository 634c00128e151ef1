/*
 * Builds the SQL fragments used for data profiling on an ODBC custom connector by reading command
 * text from the configuration's command dictionary. GetCommandPrivate resolves a command by
 * joining a prefix and a method name into a key. The two fragment methods then fill in the
 * MAX_RESULTS parameter and return the command text, or an empty string when there is no limit.
 */
using System.Data.Common;
using System.Data.Odbc;
using Brivitro.DataSources.DbConnection.CustomConnector.Configuration;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.CustomConnector.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<OdbcConnection>
    {
        public DataProfilingCommandsSet(Brivitro.DataSources.DbConnection.Configuration.ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection) { }
        protected override DbCommand GetCommandPrivate(string commandsPrefix, string methodName, DbTransaction transaction = null)
        {
            // Commands exist only on the custom connector configuration type; any other
            // configuration yields no command.
            if (ConfigurationData is ConfigurationData configurationData)
            {
                // For example, prefix "DataProfiling" with method "GetTableSample" looks up
                // "DataProfiling.GetTableSample"; a missing key makes the dictionary indexer
                // throw.
                var commandText = configurationData.Commands[$"{commandsPrefix}.{methodName}"];
                return CreateCommand(commandText, transaction);
            }
            return null;
        }

        public string GetMaxResultsQueryPart(int? maxResults)
        {
            if (maxResults == null)
                return string.Empty;
            // A null command or parameter result falls back to an empty string, so the caller
            // always receives a string.
            return GetCommand(MethodName.GetMethodName(nameof(GetMaxResultsQueryPart)))?
                .AddCustomParameter("MAX_RESULTS", maxResults.ToString())?.CommandText ?? string.Empty;
        }
        public string GetTableSample(bool objectIsView, int? maxResults)
        {
            // Views and unlimited requests get no sample clause at all.
            if (maxResults == null || objectIsView)
                return string.Empty;
			return GetCommand(MethodName.GetMethodName(nameof(GetTableSample)))?
				.AddCustomParameter("MAX_RESULTS", maxResults.ToString())?.CommandText ?? string.Empty;
		}
	}
}
