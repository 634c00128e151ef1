/*
 * Binds the shared data quality command logic to Snowflake connections, passing configuration,
 * query helpers and an optional connection straight to the base class.
 */
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Snowflake.Data.Client;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands;

/// <summary>
/// Adds no members of its own; a caller that omits the connection argument passes null to the base.
/// </summary>
public class DataQualityCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) :
    DataQualityCommandsSetBase<SnowflakeDbConnection>(configurationData, queryBuilderHelpers, connection), IDataQualityCommandsSet;
