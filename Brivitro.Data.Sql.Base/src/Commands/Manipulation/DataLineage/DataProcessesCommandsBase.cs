/*
 * Writes data lineage process rows to SQL Server: single inserts and updates, a bulk delete, a
 * bulk merge, and calls that remove a process's flows, remove a processor's processes or build
 * lineage for a database's views. Most methods hand their own MethodBase to GetCommand, attach
 * named parameters and execute without reading a result. Each update and insert stamps modified_by
 * with LoginStrategy's user name, and inserts also stamp created_by. The inserts and the bulk
 * merge run their steps inside RunTransactionally, so every statement of one call shares a single
 * transaction.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.DataLineage;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Repository.Definitions;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.DataLineage
{
    /// <summary>
    /// Contains base methods for manipulating database objects
    /// </summary>
    public class DataProcessesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDataProcessesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The area string is passed to CommandsBase along with the configuration; every GetCommand
        /// call in this class goes through that base.
        /// </summary>
        public DataProcessesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.DataLineage")
        {
        }

        /// <summary>
        /// All optional arguments are sent as parameters whether or not they were supplied, so the
        /// command always receives the full set. The nullable enums go through TypeToString before
        /// binding rather than being bound as enum values.
        /// </summary>
        public void UpdateProcess(int processId, string name, string externalId, string script, string description = null,
            string descriptionPlain = null, string descriptionSearch = null, int? linkedSourceId = null, int? processOrder = null,
            UserTypeEnum.UserType? source = null, LineageSourceEnum.LineageSource? lineageSource = null, bool? blockEdit = null,
            DbTransaction transaction = null)
        {
            // GetCommand receives the current method, so the command it builds depends on which
            // method calls it; renaming or overloading this method changes what is passed.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("name", name)
                .AddParameter("external_id", externalId)
                .AddParameter("script", script)
                .AddParameter("description", description)
                .AddParameter("description_plain", descriptionPlain)
                .AddParameter("description_search", descriptionSearch)
                .AddParameter("linked_source_id", linkedSourceId)
                .AddParameter("process_order", processOrder)
                .AddParameter("source", UserTypeEnum.TypeToString(source))
                .AddParameter("lineage_source", LineageSourceEnum.TypeToString(lineageSource))
                .AddParameter("block_edit", blockEdit)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Differs from UpdateProcess in sending language and in omitting process_order, source,
        /// lineage_source and block_edit.
        /// </summary>
        public void UpdateProcessForImport(int processId, string name, string externalId, string script,
            string description = null,
            string descriptionPlain = null, string descriptionSearch = null, string language = null,
            int? linkedSourceId = null,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("name", name)
                .AddParameter("external_id", externalId)
                .AddParameter("script", script)
                .AddParameter("description", description)
                .AddParameter("description_plain", descriptionPlain)
                .AddParameter("description_search", descriptionSearch)
                .AddParameter("language", language)
                .AddParameter("linked_source_id", linkedSourceId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Both the current and the new type are sent, converted to strings with the same
        /// TypeToString call, so the command can match rows on the old type and write the new one.
        /// </summary>
        public void UpdateProcessorType(int processorId, SharedObjectTypeEnum.ObjectType processorType,
            SharedObjectTypeEnum.ObjectType newProcessorType, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("processor_id", processorId)
                .AddParameter("processor_type", SharedObjectTypeEnum.TypeToString(processorType))
                .AddParameter("new_processor_type", SharedObjectTypeEnum.TypeToString(newProcessorType))
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sends only the id, the new name and modified_by; no other column value is passed.
        /// </summary>
        public void UpdateProcessName(int processId, string name, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("name", name)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Returns the id produced for the new row, or null when GetIdentity yields none. Compared
        /// with the overload below, this one takes description fields before script and does not
        /// send language, linked_source_id, block_edit or process_order.
        /// </summary>
        public int? InsertProcess(string processName, string externalId, SharedObjectTypeEnum.ObjectType processorType, int processorId,
            UserTypeEnum.UserType source, LineageSourceEnum.LineageSource lineageSource, string description,
            string descriptionPlain, string descriptionSearch, string script = null, DbTransaction transaction = null)
        {
            // Captured outside the lambda because GetCurrentMethod called inside it would report
            // the lambda's own method rather than InsertProcess.
            var method = MethodBase.GetCurrentMethod();

            // The caller's transaction, possibly null, is passed to RunTransactionally, and the
            // insert and the identity read both use the internalTransaction it supplies.
            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("name", processName)
                    .AddParameter("external_id", externalId)
                    .AddParameter("processor_type", SharedObjectTypeEnum.TypeToString(processorType))
                    .AddParameter("processor_id", processorId)
                    .AddParameter("source", UserTypeEnum.TypeToString(source))
                    .AddParameter("lineage_source", LineageSourceEnum.TypeToString(lineageSource))
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("script", script)
                    .AddParameter("description", description)
                    .AddParameter("description_plain", descriptionPlain)
                    .AddParameter("description_search", descriptionSearch)
                    .ExecuteNonQueryManaged();

                // The identity is read on the same transaction straight after the insert, so it
                // refers to the row just written to the data processes table.
                return GetIdentity(internalTransaction, TablesDefinitions.DataProcesses.TableName);
            }, transaction);
        }

        /// <summary>
        /// Wider overload with every column optional after lineageSource. blockEdit defaults to
        /// false rather than null, so block_edit is always sent as a concrete value.
        /// </summary>
        public int? InsertProcess(string processName,
            string externalId,
            SharedObjectTypeEnum.ObjectType processorType,
            int processorId,
            UserTypeEnum.UserType source,
            LineageSourceEnum.LineageSource lineageSource,
            string script = null,
            string description = null,
            string descriptionPlain = null,
            string descriptionSearch = null,
            string language = null,
            int? linkedSourceId = null,
            bool blockEdit = false,
            int? processOrder = null,
            DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("name", processName)
                    .AddParameter("external_id", externalId)
                    .AddParameter("processor_type", SharedObjectTypeEnum.TypeToString(processorType))
                    .AddParameter("processor_id", processorId)
                    .AddParameter("source", UserTypeEnum.TypeToString(source))
                    .AddParameter("lineage_source", LineageSourceEnum.TypeToString(lineageSource))
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("script", script)
                    .AddParameter("description", description)
                    .AddParameter("description_plain", descriptionPlain)
                    .AddParameter("description_search", descriptionSearch)
                    .AddParameter("language", language)
                    .AddParameter("linked_source_id", linkedSourceId)
                    .AddParameter("block_edit", blockEdit)
                    .AddParameter("process_order", processOrder)
                    .ExecuteNonQueryManaged();

                return GetIdentity(internalTransaction, TablesDefinitions.DataProcesses.TableName);
            }, transaction);
        }

        /// <summary>
        /// A null ids array throws in Select before any database work starts.
        /// </summary>
        public void DeleteProcesses(int[] ids, DbTransaction transaction = null)
        {
            // Each id is wrapped in an ObjectId so the bulk delete can read it through BaseId; for
            // example, ids {4, 9} become two objects with BaseId 4 and 9.
            var items = ids.Select(o => new ObjectId() { BaseId = o }).ToArray();
            RunTransactionally(internalTransaction =>
            {
                // Rows of data_processes whose process_id matches any BaseId in items are deleted
                // in one bulk operation, not through a per-method command.
                CreateBulkDeleteOperation<ObjectId>("data_processes")
                    .AddInField("process_id", typeof(int), x => x.BaseId)
                    .BulkDeleteObjects(items, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Only ProcessId is read from the object, so a null processObject throws before the
        /// command runs.
        /// </summary>
        public void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("process_id", processObject.ProcessId).
                ExecuteNonQueryManaged();
        }

        /// <summary>
        /// processorType is bound as the raw string given, while UpdateProcessorType converts its
        /// enum with TypeToString, so callers must pass the same string form.
        /// </summary>
        public void DeleteProcessorProcesses(int processorId, string processorType, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("processor_id", processorId).
                AddParameter("processor_type", processorType).
                ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sends only the database id; how lineage for that database's views is built is left
        /// entirely to the command.
        /// </summary>
        public void CreateAutomaticViewsDataLineage(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Merges many processes in one pass: the rows are bulk copied into a temp table, then this
        /// method's command runs against that table.
        /// </summary>
        public void BulkMergeDataProcesses(DataProcessObject[] dataProcessObjects, DbTransaction transaction = null)
        {
            // Taken before the lambda for the same reason as in InsertProcess.
            var method = MethodBase.GetCurrentMethod();

            var tableName = "[data_processes]";
            // A single # name is a session-local SQL Server temp table, visible only on the
            // connection that created it; every step below must run on internalTransaction so they
            // all share that connection.
            var tempTableName = "#temp_data_processes";

            RunTransactionally(internalTransaction =>
            {
                // if temp exists, delete it
                CreateCommand($@"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                    $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();

                // SELECT INTO with WHERE 1=0 copies the column layout of data_processes into the
                // temp table without copying any rows, so the staging columns match the real
                // table's types.
                CreateCommand($@"
                    SELECT 
                        process_id,
                        name,
                        external_id,
                        processor_type,
                        processor_id,
                        source,
                        lineage_source,
                        created_by,
                        modified_by,
                        script,
                        description,
                        description_plain,
                        description_search,
                        linked_source_id,
                        block_edit,
                        process_order
                    INTO {tempTableName}
                    FROM {tableName} 
                    WHERE 1=0;
                    ", internalTransaction)
                    .ExecuteNonQueryManaged();

                // created_by and modified_by are filled from LoginStrategy for every row, ignoring
                // any value held on the objects. KeepIdentity keeps the supplied ProcessId values
                // instead of letting the server generate new ones if the copied process_id column
                // is an identity.
                CreateBulkInsertOperation<DataProcessObject>(tempTableName)
                    .AddField("process_id", typeof(int), x => x.ProcessId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("external_id", typeof(string), x => x.ExternalId)
                    .AddField("processor_type", typeof(string), x => x.ProcessorType)
                    .AddField("processor_id", typeof(string), x => x.ProcessorId)
                    .AddField("script", typeof(string), x => x.Script)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("description_plain", typeof(string), x => x.DescriptionPlain)
                    .AddField("description_search", typeof(string), x => x.DescriptionSearch)
                    .AddField("linked_source_id", typeof(int), x => x.LinkedSourceId)
                    .AddField("block_edit", typeof(int), x => x.BlockEdit)
                    .AddField("process_order", typeof(int), x => x.ProcessOrder)
                    .AddField("source", typeof(string), x => x.Source)
                    .AddField("lineage_source", typeof(string), x => x.LineageSource)
                    .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddSqlBulkCopyOptions(SqlBulkCopyOptions.KeepIdentity)
                    .BulkInsertObjects(dataProcessObjects, internalTransaction);

                // Runs only after the temp table is filled; the command takes no parameters, so
                // all of its input comes from the temp table's rows.
                GetCommand(method, internalTransaction).
                    ExecuteNonQueryManaged();

                // if temp exists, delete it
                CreateCommand($@"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                    $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();

            }, transaction);
        }
    }
}
