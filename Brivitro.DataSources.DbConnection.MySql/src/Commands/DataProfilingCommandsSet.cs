/*
 * Returns the long scalar result of the MySQL command for GetRecordsWithDefaultValueCount. It
 * binds the field name and the schema-qualified object name, both formatted by the injected
 * query-builder helpers, together with a row filter.
 */
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using MySqlConnector;
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.MySql.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<MySqlConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }
	
	    public async override Task<long> GetRecordsWithDefaultValueCount(string objectSchema, string objectName, string fieldName,
                CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            // Unlike the statistics commands, nothing is caught here, so failures and cancellation
            // reach the caller. A null or empty statsWhereFilter becomes "1 = 1", which is true
            // for every row, so ROW_FILTER always holds a condition. A filter such as "age > 0" is
            // passed through unchanged.
            using (var command = GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                    .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                    .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter))
                    return await command.ExecuteScalarManagedAsync<long>(cancellationToken);
        }
    }

}
