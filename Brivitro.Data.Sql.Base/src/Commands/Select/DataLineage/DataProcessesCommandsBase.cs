/*
 * Reads data lineage processes from SQL Server, with each query built by GetCommand from the
 * calling method's metadata and bound to the lists of object types held in the tables and reports
 * tables, and also the procedures table for column lineage. The lookup by a set of processors
 * loads them into a session temporary table inside RunTransactionally, queries it and drops it, so
 * each step must use the transaction RunTransactionally hands in. The table's last modify date is
 * read from sys.tables with no transaction.
 */
using Brivitro.Data.Base.Interfaces.Select.DataLineage;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.DataLineage
{
    /// <summary>
    /// Generic over the connection type, like DataFlowsCommandsBase, and shares its
    /// Select.DataLineage commands prefix.
    /// </summary>
    public class DataProcessesCommandsBase<ConnectionType> : Sql.Base.Commands.Common.CommandsBase<ConnectionType>, IDataProcessesCommands
    where ConnectionType : DbConnection, new()
    {
        public DataProcessesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, commandsPrefix: "Select.DataLineage")
        {
        }

        /// <summary>
        /// processorType is passed as a plain string, so it must match the stored processor_type
        /// text exactly as the query compares it.
        /// </summary>
        public List<DataProcessObject> GetProcessesByProcessorId(int processorId, string processorType, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("processor_id", processorId)
                .AddParameter("processor_type", processorType)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<DataProcessObject>();
        }

        /// <summary>
        /// ExecuteForObject yields a single mapped row, and the return type allows null.
        /// </summary>
        public DataProcessObject? GetProcessById(int processId, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObject<DataProcessObject>();
        }

        /// <summary>
        /// The table id is bound as object_id and three type lists are supplied, so columns from
        /// tables, procedures and reports can all appear in the result.
        /// </summary>
        public List<ColumnDataLineageResult> GetColumnDataLineageResultsForTable(int tableId, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", tableId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<ColumnDataLineageResult>();
        }

        public List<DataProcessObject> GetProcessesByProcessors(BaseDataObject[] processors, DbTransaction? transaction = null)
        {
            // Captured before the lambda because GetCurrentMethod inside it would name the
            // lambda's compiled method, not GetProcessesByProcessors.
            var method = MethodBase.GetCurrentMethod();
            string tableName = "data_processes";
            string tempTableName = "#temp_processors";

            return RunTransactionally(internalTransaction =>
            {
                // Drops a leftover table on this connection; otherwise the SELECT INTO below would
                // fail because the name already exists.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                            $"DROP TABLE {tempTableName}", internalTransaction)
                    .ExecuteNonQueryManaged();

                // WHERE 1=0 gives an empty table with the processor_id and processor_type column
                // types of data_processes.
                CreateCommand($@"
                    SELECT 
                        processor_id,
                        processor_type
                    INTO {tempTableName}
                    FROM {tableName} 
                    WHERE 1=0;
                    ", internalTransaction)
                    .ExecuteNonQueryManaged();

                // Each processor adds one row holding its Id and ObjectType; an empty array leaves
                // the table empty.
                CreateBulkInsertOperation<BaseDataObject>(tempTableName)
                          .AddField("processor_id", typeof(int), x => x.Id)
                          .AddField("processor_type", typeof(string), x => x.ObjectType)
                          .BulkInsertObjects(processors, internalTransaction);

                // Runs after the bulk load and on the same transaction, so it shares the
                // connection that can see the temporary table.
                var dataProcesses = GetCommand(method, internalTransaction)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<DataProcessObject>();

                // Dropped before returning so the next call on this connection can create it
                // again.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                             $"DROP TABLE {tempTableName}", internalTransaction)
                    .ExecuteNonQueryManaged();
                return dataProcesses;
            }, transaction);
        }

        /// <summary>
        /// modify_date in sys.tables changes when the data_processes definition changes, not when
        /// its rows do.
        /// </summary>
        public DateTime GetDataProcessesTableLastModifyDatetime()
        {
            return CreateCommand(@"
        SELECT
	        [modify_date] 
        FROM
	        [sys].[tables] t
        WHERE
	        [name] = 'data_processes'")
            .ExecuteScalarManaged<DateTime>();
        }
    }
}
