using Brivitro.Data.Base.Interfaces.Select.ReportsUsage;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.ReportsUsage
{
    /// <summary>
    /// Queries on imported report usage; commands come from the "Select.ReportsUsage" section.
    /// </summary>
    public class ReportsUsageCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IReportsUsageCommands
        where ConnectionType : DbConnection, new()
    {
        public ReportsUsageCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Select.ReportsUsage")
        {
        }

        /// <summary>
        /// Date of the latest usage import for the database; null when none was imported.
        /// </summary>
        public DateOnly? GetLastReportsUsageImportDate(int databaseId, DbTransaction transaction = null)
        {
            object value = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteScalarManaged();

            return value == null || value is DBNull ? null : DateOnly.FromDateTime(Convert.ToDateTime(value));
        }
    }
}
