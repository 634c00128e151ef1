/*
 * Supplies a default implementation of the basic-statistics profiling commands for any
 * DbConnection type; both query methods return empty results until a derived class overrides them.
 * The constructor hands the configuration, the "BasicStatistics" command-set name and an optional
 * existing connection to CommandsBase.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Configuration;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling
{
    /// <summary>
    /// The new() constraint lets the base class create a connection of this type when none is
    /// passed in.
    /// </summary>
    public class BasicStatisticsCommandsSetBase<ConnectionType> : CommandsBase<ConnectionType>, IBasicStatisticsCommandsSet where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public BasicStatisticsCommandsSetBase(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, "BasicStatistics", connection)
        {
        }

        /// <summary>
        /// Query results should contain DatabaseName, SchemaName, ObjectName, RowCount, Comment fields
        /// </summary>
        public virtual async Task<IEnumerable<RowCountData>> CountRows(string databaseName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Returns an already completed empty sequence, never null; the database name, token
            // and transaction are ignored here.
            return await Task.FromResult<IEnumerable<RowCountData>>(Array.Empty<RowCountData>());
        }

        /// <summary>
        /// Query results should contain DatabaseName, SchemaName, ObjectName, QueryTimestamps fields
        /// </summary>
        public virtual async Task<IEnumerable<QueryTimeStampsData>> ObjectQueryTimestamps(string databaseName, int versionNumber, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Same empty default as CountRows; versionNumber is not used.
            return await Task.FromResult<IEnumerable<QueryTimeStampsData>>(Array.Empty<QueryTimeStampsData>());
        }
    }
}
