using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Commands
{
    /// <summary>
    /// Profiles a dedicated or serverless SQL pool with the SQL Server commands; tables are read
    /// without shared locks where the pool allows the table hint.
    /// </summary>
    public class DataProfilingCommandsSet : SqlServer.Commands.DataProfilingCommandsSet
    {
        private const string NolockHint = "WITH (NOLOCK)";

        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }

        /// <summary>
        /// Serverless pools (external data) take no table hints, so they get an empty string.
        /// </summary>
        protected bool IsServerlessPoolType => (ConfigurationData as Configuration.ConfigurationData)?.IsServerlessPoolType == true;

        /// <summary>
        /// The table hint placed after the object name, or an empty string where the pool does not
        /// support it.
        /// </summary>
        protected virtual string WithNolockHint(string objectSchema, string objectName)
        {
            return IsServerlessPoolType ? string.Empty : NolockHint;
        }

        public override async Task<long> GetObjectRowsCount(string objectSchema, string objectName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            return await ExecuteWithSetup(
                async (ct, tx) => await GetCommand(MethodName.GetMethodName(), tx)
                                .AddCustomParameter("OBJECT_NAME", $"{QueryBuilderHelpers.GetObjectName(objectSchema, objectName)} {WithNolockHint(objectSchema, objectName)}".TrimEnd())
                                .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                                .ExecuteScalarManagedAsync<long>(ct),
                cancellationToken, transaction);
        }
    }
}
