/*
 * Runs data quality queries supplied as SQL text and returns either a single count or the column
 * values of the result. The shown methods pass the text straight to CreateCommand instead of
 * loading it from resources, which is why a null command prefix does not matter here. The
 * constructor calls KeepAndUseOneConnection, so the queries share one connection whenever it can
 * be opened.
 */
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.Common.Models;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling
{
    public class DataQualityCommandsSetBase<ConnectionType> : CommandsBase<ConnectionType>, IDataQualityCommandsSet
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        protected readonly IQueryBuilderHelpers queryBuilderHelpers;

        public DataQualityCommandsSetBase(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) : base(configurationData, null, connection)
        {
            this.queryBuilderHelpers = queryBuilderHelpers;
            // Keeps one connection during the execution of analysis, so it won't be opened for each run.
            KeepAndUseOneConnection();
        }

        public long ExecuteCountQuery(string query)
        {
            try
            {
                return CreateCommand(query).ExecuteScalarManaged<long>();
            }
            catch (Exception ex)
            {
                // Both the query text and the inner message go into the new message, so a log
                // shows which generated query failed.
                throw new Exception("Exception thrown while executing query: " + query + Environment.NewLine + ex.Message, ex);
            }
        }

        public List<ColumnWithValues> ExecuteObjectsQuery(string query)
        {
            try
            {
                return CreateCommand(query).ExecuteForValues<object>();
            }
            catch (Exception ex)
            {
                throw new Exception("Exception thrown while executing query: " + query + Environment.NewLine + ex.Message, ex);
            }
        }
    }
}
