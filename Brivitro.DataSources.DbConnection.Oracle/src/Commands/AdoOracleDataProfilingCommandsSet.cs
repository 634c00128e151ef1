/*
 * Runs Oracle data profiling queries for string lengths, numeric statistics, day-of-week counts
 * and value distributions. Each method fetches a prepared command keyed by its own method name. It
 * binds the field name, the qualified object name and a row filter as custom parameters, then maps
 * the result rows into profiling model objects. Commands made through CreateCommand get an Oracle
 * wallet folder as TnsAdmin while their connection is still closed. The day-of-week query also
 * makes sure the command has a transaction, and sets the session territory inside that transaction
 * before it runs.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.DataSources.Base.DataProfiling;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Oracle.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Oracle.ManagedDataAccess.Client;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.DbConnection.Support.Extensions;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands;

public class AdoOracleDataProfilingCommandsSet : OracleDataProfilingCommandsSet<OracleConnection>
{     
    public AdoOracleDataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
    : base(configurationData, queryBuilderHelpers, connection)
    {}
    
     /// <summary>
     /// Fills in the wallet location for the command's connection once the base class has built the
     /// command, so every command created here has TnsAdmin set before its connection first opens.
     /// </summary>
     public override DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
    {
        DbCommand command = base.CreateCommand(commandText, transaction);
        SetOracleTnsAdminForCommandConnection(command);
        return command;
    }

    /// <summary>
    /// Returns one length-statistics object for the field, built from the rows of the command keyed
    /// by this method's name.
    /// </summary>
    public override async Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await GetCommand(MethodName.GetMethodName(), transaction)
            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
            .ExecuteForObjectAsync<InitializableStringFieldLenghtGeneralStatistics>(cancellationToken);
    }

    public override async Task<NumericFieldGeneralStatistics> GetNumericFieldValuesStatistics(string objectSchema,
       string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await GetCommand(MethodName.GetMethodName(), transaction)
            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
            .ExecuteForObjectAsync<DataProfiling.Model.InitializableNumericFieldGeneralStatistics>(cancellationToken);
    }

    /// <summary>
    /// Unlike the other queries, this one runs inside a transaction, so the territory setting and
    /// the day-of-week query share one session.
    /// </summary>
    public override async Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema,
         string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        string methodName = MethodName.GetMethodName();
        DbCommand command = GetCommand(MethodName.GetMethodName(), transaction);
        
        // Makes sure the command has a transaction, opening the connection if needed. That
        // transaction is then passed as the last argument to RunTransactionallyAsync.
        CreateTransactionToKeepOracleTnsAdminSetting(command);
        
        return await RunTransactionallyAsync(async (internalTransaction) =>
        {
            // Sets the territory first, so the day-of-week values the query works out follow that
            // territory and not the session default.
            await SetSessionNlsTerritory(cancellationToken, internalTransaction);
            return await command
                .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                .ExecuteForObjectsAsync<InitializableDayOfWeekValueWithCount>(cancellationToken);
        }, cancellationToken, command.Transaction);
    }
    
    private void SetOracleTnsAdminForCommandConnection(DbCommand command)
    {
        if (command == null)
        {
            return;
        }
        
        OracleConnection connection = command.Connection as OracleConnection;
        // Returns early for non-Oracle connections and for connections that are already open. Only
        // a closed OracleConnection has its TnsAdmin changed.
        if (connection == null || connection.State == ConnectionState.Open)
        {
            return;
        }
        
        // The path is the configuration folder joined to "oracleWallet" with a backslash.
        connection.TnsAdmin = ConfigurationFileHelper.GetConfFolderPath() + "\\oracleWallet";
    }
    
    private void CreateTransactionToKeepOracleTnsAdminSetting(DbCommand command)
    {
        if (command == null)
        {
            return;
        }
        
        // A transaction already on the command, such as one the caller passed in, is kept and no
        // new one is begun.
        if (command.Transaction != null)
        {
            return;
        }

        // BeginTransaction needs an open connection, so a closed one is opened here first.
        if (command.Connection.State != ConnectionState.Open)
        {
            command.Connection.Open();
        }
        
        command.Transaction = command.Connection.BeginTransaction();
    }

    /// <summary>
    /// Returns one count per distinct value, and values may be null. Its filter and parameters
    /// follow the same pattern as the single-object statistics methods.
    /// </summary>
    public override async Task<IEnumerable<NullableDoubleValueWithCount>> GetFieldValuesDistributionAsync(
        string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await GetCommand(MethodName.GetMethodName(), transaction)
            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
            .ExecuteForObjectsAsync<DataProfiling.Model.InitializableDoubleValueWithCountColumnProfile>(cancellationToken);
    }
}
