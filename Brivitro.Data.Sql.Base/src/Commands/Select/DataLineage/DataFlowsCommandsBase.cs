/*
 * Reads data lineage flows, flow counts and linkable columns from SQL Server tables, with each
 * query built by GetCommand from the calling method's metadata. The flow and column queries also
 * receive, as custom parameters, the lists of object types held in the tables, reports or
 * procedures tables. The processor lookup and the column-flow lookup first load their keys into a
 * session temporary table inside RunTransactionally, then query it and drop it, so every step
 * there must use the transaction RunTransactionally hands in. The process id array lookup instead
 * splits ids into batches of MAX_IN_CLAUSE_MEMBERS written into the command text. The two
 * modify-date reads query sys.tables directly with no transaction.
 */
using Brivitro.Data.Base.Interfaces.Select.DataLineage;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.DataLineage;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Select.DataLineage
{
    /// <summary>
    /// Generic over the connection type so the same queries run on any DbConnection subclass that
    /// has a parameterless constructor.
    /// </summary>
    public class DataFlowsCommandsBase<ConnectionType> : Sql.Base.Commands.Common.CommandsBase<ConnectionType>, IDataFlowsCommands
    where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Uses the same Select.DataLineage commands prefix as DataProcessesCommandsBase.
        /// </summary>
        public DataFlowsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, commandsPrefix: "Select.DataLineage")
        {
        }

        /// <summary>
        /// The database id may be null; it is bound as given, and rows come back mapped to
        /// DataFlowObject.
        /// </summary>
        public List<DataFlowObject> GetFlowsByProcessId(int processId, int? currentObjectDatabaseId, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("curent_object_database_id", currentObjectDatabaseId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<DataFlowObject>();
        }

        /// <summary>
        /// Ids go into the command text as a comma-separated list, so they are sent in batches
        /// rather than in one statement.
        /// </summary>
        public List<DataFlowObject> GetFlowsByProcessIdsArray(int[] processIds, int? currentObjectDatabaseId, DbTransaction? transaction = null)
        {
            processIds = processIds.Append(-1).ToArray(); // making sure that it's never empty
            List<DataFlowObject> returnFlows = new List<DataFlowObject>();
            // With a batch size of 1000 and 2500 ids, the extra -1 makes 2501 entries, so the loop
            // runs at offsets 0, 1000 and 2000 and sends 1000, 1000 and 501 ids.
            for (int i = 0; i < processIds.Length; i += MAX_IN_CLAUSE_MEMBERS)
            {
                // Skip and Take on the full array give the current batch; the last batch is
                // shorter when the length is not a multiple of the batch size.
                int[] portionOfProcessIds = processIds.Skip(i).Take(MAX_IN_CLAUSE_MEMBERS).ToArray();
                var newFlows = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                                    .AddCustomParameter("PROCESS_IDS", string.Join(',', portionOfProcessIds) ?? "") // if this is empty - this is a bug and we don't want flows.
                                    .AddParameter("curent_object_database_id", currentObjectDatabaseId)
                                    .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                                    .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                                    .ExecuteForObjects<DataFlowObject>();
                // Flows are appended in batch order, and an id repeated across batches returns its
                // flows again because nothing removes duplicates.
                returnFlows = returnFlows.Concat(newFlows).ToList();
            }
            return returnFlows;
        }

        /// <summary>
        /// objectType and direction are passed as plain strings with no check here, so an unknown
        /// value simply matches whatever the query matches.
        /// </summary>
        public List<DataFlowObject> GetFlowsRelatedToObject(int objectId, string objectType, string direction, int? currentObjectDatabaseId, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("object_type", objectType) // table or report
                .AddParameter("direction", direction)
                .AddParameter("curent_object_database_id", currentObjectDatabaseId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<DataFlowObject>();
        }

        public List<DataFlowObject> GetFlowsByProcessors(BaseDataObject[] processors, int? currentObjectDatabaseId, DbTransaction? transaction = null)
        {
            // Captured before the lambda because GetCurrentMethod inside it would return the
            // lambda's compiled method, not GetFlowsByProcessors, and GetCommand would get the
            // wrong method.
            var method = MethodBase.GetCurrentMethod();
            string tableName = "data_processes";
            string tempTableName = "#temp_processors";

            return RunTransactionally(internalTransaction =>
            {
                // Drops any copy left earlier on this connection; otherwise the SELECT INTO below
                // would fail because a temporary table with that name already exists.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                            $"DROP TABLE {tempTableName}", internalTransaction)
                    .ExecuteNonQueryManaged();

                // WHERE 1=0 copies the column names and types of data_processes into the new table
                // without copying any rows.
                CreateCommand($@"
                    SELECT 
                        processor_id,
                        processor_type
                    INTO {tempTableName}
                    FROM {tableName} 
                    WHERE 1=0;
                    ", internalTransaction)
                    .ExecuteNonQueryManaged();

                // Each processor contributes its Id and ObjectType as one row; an empty array
                // leaves the table empty.
                CreateBulkInsertOperation<BaseDataObject>(tempTableName)
                          .AddField("processor_id", typeof(int), x => x.Id)
                          .AddField("processor_type", typeof(string), x => x.ObjectType)
                          .BulkInsertObjects(processors, internalTransaction);

                // Runs on internalTransaction, after the load, so it shares the connection that
                // can see the session-local temporary table.
                var dataProcesses = GetCommand(method, internalTransaction)
                .AddParameter("curent_object_database_id", currentObjectDatabaseId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<DataFlowObject>();

                // Removes the table before returning, so the next call on the same connection
                // starts without it.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                             $"DROP TABLE {tempTableName}", internalTransaction)
                    .ExecuteNonQueryManaged();
                return dataProcesses;
            }, transaction);
        }

        /// <summary>
        /// Returns the Value of the nullable scalar that counts the process's flows in the given
        /// direction.
        /// </summary>
        public int? GetProcessFlowsNumber(int processId, string direction, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("direction", direction)
                .ExecuteScalarManaged<int?>().Value;
        }

        /// <summary>
        /// The scalar is read as int and widened to int? on return.
        /// </summary>
        public int? CountFlowsForObject(int processorId, string processorObjectType, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("processor_id", processorId)
                .AddParameter("processor_type", processorObjectType)
                .ExecuteScalarManaged<int>();
        }

        /// <summary>
        /// The enum is turned into its stored string by TypeToString, and the answer is read from
        /// the flow_exists column.
        /// </summary>
        public bool CheckIfFlowExists(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("direction", direction)
                .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                .AddParameter("object_id", objectId)
                .ExecuteForBoolean("flow_exists");
        }

        /// <summary>
        /// Same shape as the parameters-table lookup below, but this one supplies the tables-table
        /// type list where that one supplies the procedures-table list.
        /// </summary>
        public List<DataLineageDropdownColumnObject> GetColumnsFromColumnsTableByObjectId(int objectId, SharedObjectTypeEnum.ObjectType objectType, string notWithStatus, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                   .AddParameter("object_id", objectId)
                   .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                   .AddParameter("not_status", notWithStatus)
                   .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                   .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                   .ExecuteForObjects<DataLineageDropdownColumnObject>();
        }

        /// <summary>
        /// Supplies the procedures-table and reports-table type lists, and maps rows to
        /// DataLineageDropdownColumnObject.
        /// </summary>
        public List<DataLineageDropdownColumnObject> GetColumnsFromParametersTableByObjectId(int objectId, SharedObjectTypeEnum.ObjectType objectType, string notWithStatus, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("object_id", objectId)
                    .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                    .AddParameter("not_status", notWithStatus)
                    .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                    .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                    .ExecuteForObjects<DataLineageDropdownColumnObject>();
        }

        public List<DataColumnsFlowObject> GetDataColumnsFlows(List<int> processesIDs, DbTransaction? transaction = null)
        {
            // A null or empty list returns an empty result before any connection or transaction is
            // used.
            if (processesIDs == null || processesIDs.Count == 0)
            {
                return new List<DataColumnsFlowObject>();
            }

            // Taken outside the lambda for the same reason as in GetFlowsByProcessors.
            var method = MethodBase.GetCurrentMethod();
            string tempTableName = "#temp_processes_to_query";
            string tableName = "data_processes";

            return RunTransactionally(internalTransaction =>
            {
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                            $"DROP TABLE {tempTableName}", internalTransaction)
                .ExecuteNonQueryManaged();

                // Copies only the process_id column's definition, with no rows.
                CreateCommand($@"
                    SELECT process_id
                    INTO {tempTableName}
                    FROM {tableName}
                    WHERE 1=0;", internalTransaction)
                .ExecuteNonQueryManaged();

                // If process_id carries an identity property, SELECT INTO copies it to the
                // temporary table, and KeepIdentity makes the bulk copy keep the given ids instead
                // of generating new ones.
                CreateBulkInsertOperation<int>(tempTableName)
                          .AddField("process_id", typeof(int), x => x)
                          .AddSqlBulkCopyOptions(SqlBulkCopyOptions.KeepIdentity)
                          .BulkInsertObjects(processesIDs.ToArray(), internalTransaction);

                // The temporary table's name is passed to the query as the TEMP_TABLE_NAME custom
                // parameter, so renaming tempTableName keeps the two in step.
                var dataColumnsFlows =  GetCommand(method, internalTransaction)
                .SetCustomFieldsForSelect("cf", "CUSTOM_FIELDS")
                .AddCustomParameter("TEMP_TABLE_NAME", tempTableName)
                .ExecuteForObjects<DataColumnsFlowObject>();

                // checking which processes are still in the database:
                var actualProcessIdsInDatabase = CreateCommand($@"select process_id from {tempTableName}", internalTransaction)
                .ExecuteForValues<int>("process_id");

                // Dropped before returning so a later call on this connection can create it again.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                             $"DROP TABLE {tempTableName}", internalTransaction)
                    .ExecuteNonQueryManaged();
                return dataColumnsFlows;
            }, transaction);
        }

        /// <summary>
        /// The ids are joined into the SQL text, so an empty list returns false without querying.
        /// </summary>
        public bool CheckIfFlowsAreAssignedInColumns(List<int> dataFlowsIDs, DbTransaction? transaction = null)
        {
            if (dataFlowsIDs.Count == 0)
            {
                return false;
            }

            // The ids are joined with commas, so [4, 9] becomes 4,9, and the result is read from
            // the are_in_columns column.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", dataFlowsIDs))
                .ExecuteForBoolean("are_in_columns");
        }

        /// <summary>
        /// Reads modify_date for the table named data_flows from sys.tables, which changes when the
        /// table's definition changes, not when rows change.
        /// </summary>
        public DateTime GetDataFlowsTableLastModifyDatetime()
        {
            return CreateCommand(@"
        SELECT
	        [modify_date] 
        FROM
	        [sys].[tables] t
        WHERE
	        [name] = 'data_flows'")
            .ExecuteScalarManaged<DateTime>();
        }

        /// <summary>
        /// Same lookup as for data_flows, but for the data_columns_flows table.
        /// </summary>
        public DateTime GetDataColumnsFlowsTableLastModifyDatetime()
        {
            return CreateCommand(@"
        SELECT
	        [modify_date] 
        FROM
	        [sys].[tables] t
        WHERE
	        [name] = 'data_columns_flows'")
            .ExecuteScalarManaged<DateTime>();
        }
    }
}
