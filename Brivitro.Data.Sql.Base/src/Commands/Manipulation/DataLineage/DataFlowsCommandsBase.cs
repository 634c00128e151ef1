/*
 * Persists data lineage flows at two levels: object-level flows tied to a process, and
 * column-level flows that link an inflow column to an outflow column. Each method gets a command
 * from GetCommand, which receives the current method's reflection info rather than SQL text. It
 * binds parameters from its arguments and the logged-in user, then executes the command,
 * optionally on a caller's transaction. The two insert methods run inside RunTransactionally so
 * that the identity read afterwards shares the insert's transaction. The two bulk methods stage
 * rows in a session temp table, bulk-copy into it, run the method's own command and drop the
 * table, all in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Manipulation.DataLineage;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using DataColumnFlow = Brivitro.Data.Base.Commands.Parameters.Types.DataColumnFlow;
using ObjectId = Brivitro.Data.Base.Commands.Parameters.Types.ObjectId;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.DataLineage
{
    /// <summary>
    /// Generic over the ADO.NET connection type; the new() constraint allows instances of that
    /// connection type to be created. The class declares no fields, so all connection, command and
    /// transaction handling goes through CommandsBase.
    /// </summary>
    public class DataFlowsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDataFlowsCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Hands the configuration and a fixed string to CommandsBase and does nothing else, so
        /// every method here relies on what the base sets up from these two values.
        /// </summary>
        public DataFlowsCommandsBase(Configuration.ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.DataLineage")
        {
        }

        /// <summary>
        /// Adds a new Flow
        /// </summary>
        /// <param name="processId"></param>
        /// <param name="direction"></param>
        /// <param name="objectType"></param>
        /// <param name="objectId"></param>
        /// <param name="source"></param>
        /// <param name="lineageSource"></param>
        public int? InsertFlow(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId, 
            UserTypeEnum.UserType source, LineageSourceEnum.LineageSource lineageSource, DbTransaction transaction = null)
        {
            // Captured before the delegate because inside the anonymous method GetCurrentMethod
            // would report the anonymous method itself, and GetCommand would then receive the
            // wrong method.
            var method = MethodBase.GetCurrentMethod();
            // The caller's transaction, null by default, goes to RunTransactionally, which passes
            // a transaction into the delegate; both the insert and the identity read use that
            // internalTransaction. The delegate's result, the new id or null, becomes the method's
            // result.
            return RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                // Enum arguments are stored as the strings produced by their TypeToString helpers;
                // GetUserName is called separately for created_by and modified_by.
                GetCommand(method, internalTransaction)
                .AddParameter("process_id", processId)
                .AddParameter("direction", direction)
                .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                .AddParameter("object_id", objectId)
                .AddParameter("source", UserTypeEnum.TypeToString(source))
                .AddParameter("lineage_source", LineageSourceEnum.TypeToString(lineageSource))
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

                // Reads the identity for the data flows table on the same transaction as the
                // insert above; the table name comes from the repository table definitions, not a
                // literal.
                return GetIdentity(internalTransaction, Repository.Definitions.TablesDefinitions.DataFlows.TableName);
            }, transaction);

        }

        /// <summary>
        /// Changes the direction of one flow and stamps modified_by; the transaction is passed to
        /// GetCommand as given, without the RunTransactionally wrapper the inserts use.
        /// </summary>
        public void UpdateFlowDirection(int flowId, string direction, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowId)
                .AddParameter("direction", direction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Both the current and the new type go through the same TypeToString helper that
        /// InsertFlow uses, so their string forms match the ones written on insert.
        /// </summary>
        public void UpdateObjectTypeInDataFlow(int objectId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType newObjectType, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                .AddParameter("new_object_type", SharedObjectTypeEnum.TypeToString(newObjectType))
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Removes Flow's
        /// </summary>
        /// <param name="flowId"></param>
        public void DeleteFlow(int flowId, DbTransaction transaction = null)
        {
            // Shares its name with the ObjectId overload below; both bind flow_id, here from the
            // int and there from BaseId.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Removes multiply data flows.
        /// </summary>
        /// <param name="ids">The ids.</param>
        public void DeleteFlows(int[] ids, DbTransaction transaction = null)
        {
            // Wraps each id as an ObjectId so the batch runner can call the ObjectId overload of
            // DeleteFlow; for example ids {4, 9} become two ObjectId values with BaseId 4 and 9. A
            // null ids array makes Select throw ArgumentNullException.
            ObjectId[] objectIds = ids.Select(o => new ObjectId()
            {
                BaseId = o,
            })
                .ToArray();
            // The explicit type argument ObjectId makes the method group DeleteFlow bind to
            // DeleteFlow(ObjectId, DbTransaction) rather than the int overload; the whole array is
            // handed over with the caller's transaction.
            RunTransactionally<ObjectId>(DeleteFlow, objectIds, transaction);
        }

        /// <summary>
        /// Deletes multiple existing data flows
        /// </summary>
        /// <param name="ids">Identifiers which are supposed to be removed.</param>
        public void SoftDeleteFlows(int[] ids, DbTransaction transaction = null)
        {
            // Same wrapping as in DeleteFlows; only the per-item method given to
            // RunTransactionally differs.
            ObjectId[] objectIds = ids.Select(o => new ObjectId()
            {
                BaseId = o,
            })
                .ToArray();
            // SoftDeleteFlow has one overload, so the type argument here just matches its
            // parameter type.
            RunTransactionally<ObjectId>(SoftDeleteFlow, objectIds, transaction);
        }

        /// <summary>
        /// Only ProcessId is read from processObject; a null processObject throws
        /// NullReferenceException when that parameter is bound, after GetCommand has already been
        /// called.
        /// </summary>
        public void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processObject.ProcessId)
                .ExecuteNonQueryManaged();
        }

        public void DeleteFlow(ObjectId flowIdObject, DbTransaction transaction = null)
        {
            // Called for each item by DeleteFlows through RunTransactionally; binds BaseId as
            // flow_id.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowIdObject.BaseId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Soft deletes existing data flow.
        /// </summary>
        /// <param name="flowIdObject">Object of flow which is supposed to be removed.</param>
        public void SoftDeleteFlow(ObjectId flowIdObject, DbTransaction transaction = null)
        {
            // Called for each item by SoftDeleteFlows; it binds exactly what DeleteFlow binds, so
            // the difference between removal and soft deletion lies in the command GetCommand
            // yields for each method.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowIdObject.BaseId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Restores soft deleted data flow
        /// </summary>
        /// <param name="flowId"></param>
        public void RestoreFlow(int flowId, DbTransaction transaction = null)
        {
            // Counterpart of SoftDeleteFlow, taking a plain int id instead of an ObjectId.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowId)
                .ExecuteNonQueryManaged();
        }

        public void DeleteObjectRelatedFlows(int objectId, string objectType, DbTransaction transaction = null)
        {
            // Unlike UpdateObjectTypeInDataFlow, objectType arrives as a string and is bound as
            // given, with no conversion through SharedObjectTypeEnum.TypeToString.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("object_type", objectType)
                .ExecuteNonQueryManaged();
        }

        public int? InsertDataColumnFlow(DataColumnFlow dataColumnFlow, string source, string lineageSource, DbTransaction transaction = null)
        {
            // Captured outside the delegate for the same reason as in InsertFlow.
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                // source and lineageSource are bound as given strings, unlike InsertFlow's enum
                // conversions; the position fields from line_from to index_to and the text values
                // are copied straight from dataColumnFlow. No status is bound on insert.
                var command = GetCommand(method, internalTransaction)
                .AddParameter("inflow_id", dataColumnFlow.InflowId)
                .AddParameter("inflow_column_id", dataColumnFlow.InflowColumnId)
                .AddParameter("outflow_id", dataColumnFlow.OutflowId)
                .AddParameter("outflow_column_id", dataColumnFlow.OutflowColumnId)
                .AddParameter("source", source)
                .AddParameter("lineage_source", lineageSource)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("inflow_column_type", dataColumnFlow.InflowColumnType)
                .AddParameter("outflow_column_type", dataColumnFlow.OutflowColumnType)
                .AddParameter("description", dataColumnFlow.Description)
                .AddParameter("transformation", dataColumnFlow.Transformation)
                .AddParameter("line_from", dataColumnFlow.LineFrom)
                .AddParameter("line_to", dataColumnFlow.LineTo)
                .AddParameter("char_from", dataColumnFlow.CharFrom)
                .AddParameter("char_to", dataColumnFlow.CharTo)
                .AddParameter("index_from", dataColumnFlow.IndexFrom)
                .AddParameter("index_to", dataColumnFlow.IndexTo)
                .AddParameter("is_direct", dataColumnFlow.IsDirect)
                .AddParameter("block_edit", dataColumnFlow.BlockEdit)
                .AddParameter("inflow_text_value_type", dataColumnFlow.InflowTextValueType)
                .AddParameter("outflow_text_value_type", dataColumnFlow.OutflowTextValueType)
                .AddParameter("inflow_text_value", dataColumnFlow.InflowTextValue)
                .AddParameter("outflow_text_value", dataColumnFlow.OutflowTextValue)
                .AddParameter("data_process_id", dataColumnFlow.DataProcessId);
                // Custom field parameters are added to the same command before it runs; moving
                // this after ExecuteNonQueryManaged would leave them out of the insert.
                SetCustomFieldsForInsert(command, dataColumnFlow);
                command.ExecuteNonQueryManaged();

                // Identity for the columns flows table, read on the same transaction as the
                // insert.
                return GetIdentity(internalTransaction, Repository.Definitions.TablesDefinitions.DataColumnsFlows.TableName);
            }, transaction);
        }

        /// <summary>
        /// Updates a data column flow.
        /// </summary>
        /// <param name="dataColumnFlow"></param>
        public void UpdateDataColumnFlow(DataColumnFlow dataColumnFlow, DbTransaction transaction = null)
        {
            // Binds status, which the insert does not bind, and takes lineage_source from the
            // object rather than from a separate argument; source and created_by are not bound
            // here.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("data_columns_flow_id", dataColumnFlow.DataColumnsFlowId)
                .AddParameter("inflow_id", dataColumnFlow.InflowId)
                .AddParameter("inflow_column_id", dataColumnFlow.InflowColumnId)
                .AddParameter("outflow_id", dataColumnFlow.OutflowId)
                .AddParameter("outflow_column_id", dataColumnFlow.OutflowColumnId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("inflow_column_type", dataColumnFlow.InflowColumnType)
                .AddParameter("outflow_column_type", dataColumnFlow.OutflowColumnType)
                .AddParameter("description", dataColumnFlow.Description)
                .AddParameter("lineage_source", dataColumnFlow.LineageSource)
                .AddParameter("transformation", dataColumnFlow.Transformation)
                .AddParameter("line_from", dataColumnFlow.LineFrom)
                .AddParameter("line_to", dataColumnFlow.LineTo)
                .AddParameter("char_from", dataColumnFlow.CharFrom)
                .AddParameter("char_to", dataColumnFlow.CharTo)
                .AddParameter("index_from", dataColumnFlow.IndexFrom)
                .AddParameter("index_to", dataColumnFlow.IndexTo)
                .AddParameter("status", dataColumnFlow.Status)
                .AddParameter("is_direct", dataColumnFlow.IsDirect)
                .AddParameter("block_edit", dataColumnFlow.BlockEdit)
                .AddParameter("inflow_text_value_type", dataColumnFlow.InflowTextValueType)
                .AddParameter("outflow_text_value_type", dataColumnFlow.OutflowTextValueType)
                .AddParameter("inflow_text_value", dataColumnFlow.InflowTextValue)
                .AddParameter("outflow_text_value", dataColumnFlow.OutflowTextValue)
                .AddParameter("data_process_id", dataColumnFlow.DataProcessId);
            // Custom fields are appended before execution, just as the insert does; the same third
            // argument, true, is passed in the import variant.
            SetCustomFieldsForUpdate(command, dataColumnFlow, true);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same bindings as UpdateDataColumnFlow except that the four text value parameters and
        /// data_process_id are not bound.
        /// </summary>
        public void UpdateDataColumnFlowForImport(DataColumnFlow dataColumnFlow, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("data_columns_flow_id", dataColumnFlow.DataColumnsFlowId)
                .AddParameter("inflow_id", dataColumnFlow.InflowId)
                .AddParameter("inflow_column_id", dataColumnFlow.InflowColumnId)
                .AddParameter("outflow_id", dataColumnFlow.OutflowId)
                .AddParameter("outflow_column_id", dataColumnFlow.OutflowColumnId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("inflow_column_type", dataColumnFlow.InflowColumnType)
                .AddParameter("outflow_column_type", dataColumnFlow.OutflowColumnType)
                .AddParameter("description", dataColumnFlow.Description)
                .AddParameter("lineage_source", dataColumnFlow.LineageSource)
                .AddParameter("transformation", dataColumnFlow.Transformation)
                .AddParameter("line_from", dataColumnFlow.LineFrom)
                .AddParameter("line_to", dataColumnFlow.LineTo)
                .AddParameter("char_from", dataColumnFlow.CharFrom)
                .AddParameter("char_to", dataColumnFlow.CharTo)
                .AddParameter("index_from", dataColumnFlow.IndexFrom)
                .AddParameter("index_to", dataColumnFlow.IndexTo)
                .AddParameter("status", dataColumnFlow.Status)
                .AddParameter("is_direct", dataColumnFlow.IsDirect)
                .AddParameter("block_edit", dataColumnFlow.BlockEdit);
            SetCustomFieldsForUpdate(command, dataColumnFlow, true);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Removes DataColumnFlow's
        /// </summary>
        /// <param name="dataColumnsFlowIDs"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void DeleteDataColumnsFlows(List<int> dataColumnsFlowIDs, DbTransaction transaction = null)
        {
            // The ids are joined into one comma-separated string, so [3, 7, 9] becomes "3,7,9",
            // and this is passed through AddCustomParameter under the name IDS instead of as typed
            // parameters. A null list makes string.Join throw ArgumentNullException, as the doc
            // comment states.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", dataColumnsFlowIDs))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Removes DataColumnFlow's
        /// </summary>
        /// <param name="dataColumnsFlowIDs"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void SoftDeleteDataColumnsFlows(List<int> dataColumnsFlowIDs, DbTransaction transaction = null)
        {
            // Same joining and IDS parameter as DeleteDataColumnsFlows; only the command obtained
            // for this method differs.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", dataColumnsFlowIDs))
                .ExecuteNonQueryManaged();
        }

        public void RestoreDataColumnFlow(int dataColumnFlowId, DbTransaction transaction = null)
        {
            // Restores one column flow by id; there is no list form here, unlike the soft delete,
            // which takes a list.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("data_columns_flow_id", dataColumnFlowId)
                .ExecuteNonQueryManaged();
        }       

        /// <summary>
        /// The method's own command, run later, gets no parameters, so its input is what the
        /// staging steps put into the temp table.
        /// </summary>
        public void BulkMergeObjectsDataFlows(DataFlowObject[] dataFlowObjects, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            // Table names are literals here, not the repository table definitions used by the
            // inserts; the # prefix makes the staging table a SQL Server temporary table local to
            // the connection's session.
            string tableName = "[data_flows]";
            string tempTableName = "#temp_data_flows";

            RunTransactionally(internalTransaction =>
            {
                // Drops any staging table already on this session, such as one left by an earlier
                // call that failed before its final drop, so the SELECT INTO below does not fail
                // on an existing name.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                   $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();

                // SELECT INTO with WHERE 1=0 copies the listed columns' names and types from
                // data_flows into a new table, and because no row matches, the table starts empty.
                CreateCommand($@"
                    SELECT 
                        flow_id,
                        process_id,
                        direction,
                        object_type,
                        object_id,
                        source,
                        lineage_source,
                        created_by,
                        modified_by,
                        status
                    INTO {tempTableName}
                    FROM {tableName} 
                    WHERE 1=0;
                    ", internalTransaction).ExecuteNonQueryManaged();

                // KeepIdentity makes the bulk copy keep the supplied flow_id values rather than
                // generated identity values. Status falls back to "A" when it is null or empty, so
                // a null Status is written as "A" while any non-empty value is copied unchanged.
                // Each row gets the current user as both creator and modifier.
                CreateBulkInsertOperation<DataFlowObject>(tempTableName)
                    .AddField("flow_id", typeof(int), x => x.FlowId)
                    .AddField("process_id", typeof(int), x => x.ProcessId)
                    .AddField("direction", typeof(string), x => x.Direction)
                    .AddField("object_type", typeof(string), x => x.ObjectType)
                    .AddField("object_id", typeof(int), x => x.ObjectId)
                    .AddField("source", typeof(string), x => x.Source)
                    .AddField("lineage_source", typeof(string), x => x.LineageSource)
                    .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())                    
                    .AddField("status", typeof(string), x => string.IsNullOrEmpty(x.Status) ? "A" : x.Status)
                    .AddSqlBulkCopyOptions(Microsoft.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity)
                    .BulkInsertObjects(dataFlowObjects, internalTransaction);

                // Runs after staging and before the drop, on the same transaction, so it sees the
                // bulk-copied rows.
                GetCommand(method, internalTransaction)
                    .ExecuteNonQueryManaged();

                // Final drop of the staging table; an exception earlier in the delegate skips this
                // line, and the drop at the start of the next call removes such a leftover.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                   $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Follows the same staging sequence as BulkMergeObjectsDataFlows for column flows, with
        /// two bulk insert builders chosen by whether custom fields are present.
        /// </summary>
        public void BulkMergeColumnsDataFlows(DataColumnFlow[] dataColumnFlows, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            string tableName = "[data_columns_flows]";

            RunTransactionally(internalTransaction =>
            {
                string tempTableName = "#temp_data_columns_flows";
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                    $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();

                // SELECT * copies every column of data_columns_flows, so the staging table also
                // holds any columns that the field mappings below leave unmapped.
                CreateCommand($@"
                    SELECT * INTO {tempTableName} FROM {tableName} WHERE 1=0;
                    ", internalTransaction).ExecuteNonQueryManaged();

                 // The plain builder is used if even one item has null CustomFields. For example,
                 // three items where only one has null CustomFields all go through the plain
                 // builder. The custom-field builder runs only when every item has them set, and
                 // also for an empty array, since Any is false then. A null array makes Any throw
                 // ArgumentNullException.
                 if(dataColumnFlows.Any(x => x.CustomFields == null))
                {
                    // source is fixed to "DBMS" for every row whatever the item holds.
                    // creation_date and last_modification_date are DateTime.Now rendered as
                    // strings in the current culture, read each time the lambda is called.
                    // process_id is fed from DataProcessId.
                    CreateBulkInsertOperation<DataColumnFlow>(tempTableName)
                    .AddField("data_columns_flow_id", typeof(int), x => x.DataColumnsFlowId)
                    .AddField("inflow_id", typeof(int), x => x.InflowId)
                    .AddField("inflow_column_id", typeof(int), x => x.InflowColumnId)
                    .AddField("outflow_id", typeof(int), x => x.OutflowId)
                    .AddField("outflow_column_id", typeof(int), x => x.OutflowColumnId)
                    .AddField("inflow_column_type", typeof(string), x => x.InflowColumnType)
                    .AddField("outflow_column_type", typeof(string), x => x.OutflowColumnType)
                    .AddField("source", typeof(string), x => "DBMS")
                    .AddField("lineage_source", typeof(string), x => x.LineageSource)
                    .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("creation_date", typeof(string), x => DateTime.Now.ToString())
                    .AddField("last_modification_date", typeof(string), x => DateTime.Now.ToString())
                    .AddField("transformation", typeof(string), x => x.Transformation)
                    .AddField("line_from", typeof(int), x => x.LineFrom)
                    .AddField("line_to", typeof(int), x => x.LineTo)
                    .AddField("char_from", typeof(int), x => x.CharFrom)
                    .AddField("char_to", typeof(int), x => x.CharTo)
                    .AddField("index_from", typeof(int), x => x.IndexFrom)
                    .AddField("index_to", typeof(int), x => x.IndexTo)
                    .AddField("is_direct", typeof(int), x => x.IsDirect)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("status", typeof(string), x => string.IsNullOrEmpty(x.Status) ? "A" : x.Status)
                    .AddField("block_edit", typeof(bool), x => x.BlockEdit)
                    .AddField("inflow_text_value", typeof(string), x => x.InflowTextValue)
                    .AddField("inflow_text_value_type", typeof(string), x => x.InflowTextValueType)
                    .AddField("outflow_text_value", typeof(string), x => x.OutflowTextValue)
                    .AddField("outflow_text_value_type", typeof(string), x => x.OutflowTextValueType)
                    .AddField("process_id", typeof(int), x => x.DataProcessId)
                    .AddSqlBulkCopyOptions(Microsoft.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity)
                    .BulkInsertObjects(dataColumnFlows, internalTransaction);
                }
                else
                {
                    // Same field list and KeepIdentity option as the plain branch; only the
                    // builder differs, the one that also handles CustomFields.
                    CreateBulkInsertWithCFOperation<DataColumnFlow>(tempTableName)
                    .AddField("data_columns_flow_id", typeof(int), x => x.DataColumnsFlowId)
                    .AddField("inflow_id", typeof(int), x => x.InflowId)
                    .AddField("inflow_column_id", typeof(int), x => x.InflowColumnId)
                    .AddField("outflow_id", typeof(int), x => x.OutflowId)
                    .AddField("outflow_column_id", typeof(int), x => x.OutflowColumnId)
                    .AddField("inflow_column_type", typeof(string), x => x.InflowColumnType)
                    .AddField("outflow_column_type", typeof(string), x => x.OutflowColumnType)
                    .AddField("source", typeof(string), x => "DBMS")
                    .AddField("lineage_source", typeof(string), x => x.LineageSource)
                    .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("creation_date", typeof(string), x => DateTime.Now.ToString())
                    .AddField("last_modification_date", typeof(string), x => DateTime.Now.ToString())
                    .AddField("transformation", typeof(string), x => x.Transformation)
                    .AddField("line_from", typeof(int), x => x.LineFrom)
                    .AddField("line_to", typeof(int), x => x.LineTo)
                    .AddField("char_from", typeof(int), x => x.CharFrom)
                    .AddField("char_to", typeof(int), x => x.CharTo)
                    .AddField("index_from", typeof(int), x => x.IndexFrom)
                    .AddField("index_to", typeof(int), x => x.IndexTo)
                    .AddField("is_direct", typeof(int), x => x.IsDirect)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("status", typeof(string), x => string.IsNullOrEmpty(x.Status) ? "A" : x.Status)
                    .AddField("block_edit", typeof(bool), x => x.BlockEdit)
                    .AddField("inflow_text_value", typeof(string), x => x.InflowTextValue)
                    .AddField("inflow_text_value_type", typeof(string), x => x.InflowTextValueType)
                    .AddField("outflow_text_value", typeof(string), x => x.OutflowTextValue)
                    .AddField("outflow_text_value_type", typeof(string), x => x.OutflowTextValueType)
                    .AddField("process_id", typeof(int), x => x.DataProcessId)
                    .AddSqlBulkCopyOptions(Microsoft.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity)
                    .BulkInsertObjects(dataColumnFlows, internalTransaction);
                }
                
                // The method's own parameterless command, run against the staged rows in the same
                // transaction as the bulk copy.
                GetCommand(method, internalTransaction)
                    .ExecuteNonQueryManaged();

                // Drops the staging table at the end; as in the object-level merge, an earlier
                // failure skips this line, and the next call's initial drop removes the leftover.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " +
                    $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
