/*
 * Writes column metadata (columns of a table or of a report) through named SQL commands: updates,
 * inserts, cascading deletes and bulk imports. Every single-row method gets its command from
 * GetCommand using the reflected current method, binds parameters by name and runs it, stamping
 * the current user name from LoginStrategy as modified_by. The plural methods pass each item to
 * the matching single-row method through RunTransactionally, so a batch runs under the caller's
 * transaction or an internal one. Deletes and data-link work create sibling command objects
 * (select columns, glossaries) and hand them this instance's Connection so they run on the same
 * connection.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Log;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using Brivitro.Repository.Definitions;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Glossaries;
using Brivitro.Data.Base.Tools;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Model.Data.Glossary;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables
{
    /// <summary>
    /// Generic over the provider connection type, which must have a parameterless constructor; the
    /// same type argument is passed to the helper command classes created below so they match this
    /// instance's provider.
    /// </summary>
    public class ColumnsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IColumnsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the fixed key "Manipulation.Tables.Columns" to the base class together with the
        /// configuration.
        /// </summary>
        public ColumnsCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Manipulation.Tables.Columns")
        {
            
        }

        #region methods

        #region update methods

        public void UpdateColumns(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally<Column>(UpdateColumn, items, transaction);
        }

        /// <summary>
        /// For each item, an inner transactional block runs the cancellation check, the
        /// custom-field update and then additionalSaveAction with the same inner transaction, so
        /// the extra save shares that item's transaction. afterSavingAction runs after the inner
        /// block returns, outside it, and gets no transaction.
        /// </summary>
        public void UpdateCustomFields(ClassificatorUpdateModel[] items, Action<ClassificatorUpdateModel, DbTransaction> additionalSaveAction = null, Action<ClassificatorUpdateModel> afterSavingAction = null, DbTransaction transaction = null, BackgroundWorker worker = null)
        {
            RunTransactionally<ClassificatorUpdateModel>((x, y) =>
            {
                RunTransactionally(internalTransaction =>
                {
                    // With no worker the null-conditional yields null and ?? turns it into false,
                    // so cancellation is only checked when a BackgroundWorker is supplied. The
                    // exception is thrown before the item is written, so a cancelled item is
                    // neither saved nor passed to afterSavingAction.
                    if(worker?.CancellationPending ?? false)
                    {
                        throw new OperationCanceledException();
                    }    
                    UpdateCustomField(x, internalTransaction);
                    additionalSaveAction?.Invoke(x, internalTransaction);
                }, y);
                afterSavingAction?.Invoke(x);
            }, items, transaction);
        }

        public void UpdateCustomField(ClassificatorUpdateModel item, DbTransaction transaction = null)
        {
            // Binds only the column id and the user here; the custom-field values are added by
            // SetCustomFieldsForUpdate. Unlike UpdateManualColumn, it is called without the third
            // argument.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item);
            command.ExecuteNonQueryManaged();
        }

        public void UpdateColumnsTitleAndDescription(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally<Column>(UpdateColumnTitleAndDescription, items, transaction);
        }

        /// <summary>
        /// Besides title and description, this also rewrites the hierarchy values parent_id, path
        /// and level.
        /// </summary>
        public void UpdateColumnTitleAndDescription(Column item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("column_id", item.ColumnId)
                .AddParameter("description", item.Description)
                .AddParameter("title", item.Title)
                .AddParameter("parent_id", item.ParentId)
                .AddParameter("path", item.Path)
                .AddParameter("level", item.Level)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The target row is identified by table id plus column name, not by column id, so it can
        /// be used when only the name is known.
        /// </summary>
        public void UpdateColumnExternalId(int tableId, string name, string externalId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("name", name)
                .AddParameter("external_id", externalId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void UpdateManualColumns(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally<Column>(UpdateManualColumn, items, transaction);
        }

        public void UpdateColumnsSort(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally<Column>(UpdateColumnSort, items, transaction);
        }

        public void UpdateColumnsWithoutSort(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally<Column>(UpdateColumnWithoutSort, items, transaction);
        }

        /// <summary>
        /// Same column values as UpdateManualColumn but without external_id, sort, subtype,
        /// hierarchy or custom fields.
        /// </summary>
        public void UpdateColumnWithoutSort(Column item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("table_id", item.TableId)
            .AddParameter("description", item.Description)
            .AddParameter("name", item.Name)
            .AddParameter("title", item.Title)
            .AddParameter("datatype", item.DataType)
            .AddParameter("datalen", item.DataLength)
            .AddParameter("nullable", item.Nullable)
            .AddParameter("default_value", item.DefaultValue)
            .AddParameter("is_identity", item.IsIdentity)
            .AddParameter("computed_formula", item.ComputedFormula)
            .AddParameter("column_id", item.ColumnId)
            .AddParameter("is_computed", item.IsComputed)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Writes every editable column value, including external_id, subtype (bound as "type") and
        /// the hierarchy values, then appends custom-field parameters before executing.
        /// </summary>
        public void UpdateManualColumn(Column item, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("table_id", item.TableId)
            .AddParameter("description", item.Description)
            .AddParameter("name", item.Name)
            .AddParameter("external_id", item.ExternalId)
            .AddParameter("title", item.Title)
            .AddParameter("datatype", item.DataType)
            .AddParameter("datalen", item.DataLength)
            .AddParameter("nullable", item.Nullable)
            .AddParameter("default_value", item.DefaultValue)
            .AddParameter("is_identity", item.IsIdentity)
            .AddParameter("computed_formula", item.ComputedFormula)
            .AddParameter("column_id", item.ColumnId)
            .AddParameter("is_computed", item.IsComputed)
            .AddParameter("type", item.Subtype)
            .AddParameter("parent_id", item.ParentId)
            .AddParameter("path", item.Path)
            .AddParameter("level", item.Level)
            .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item, true);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Changes only the sort value, leaving the other column values as they are.
        /// </summary>
        public void UpdateColumnSort(Column item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("column_id", item.ColumnId)
            .AddParameter("sort", item.Sort)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }
        #endregion

        #region insert methods
        /// <summary>
        /// Sorting by Level ascending inserts parents before their children, so InsertManualColumn
        /// can look up a child's parent id. Example: items with levels 3, 1, 2 are inserted in the
        /// order 1, 2, 3. OrderBy is stable, so items on the same level keep their input order.
        /// </summary>
        public void InsertManualColumns(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally<Column>(InsertManualColumn, items.OrderBy(x => x.Level).ToArray(), transaction);
        }

        public void InsertManualColumn(Column item, DbTransaction transaction = null)
        {
            // A column with neither a table nor a report owner is skipped silently, with no error
            // and no ColumnId assigned.
            if (!item.TableId.HasValue && !item.ReportId.HasValue)
                return;
            // Levels above 1 overwrite item.ParentId with the id found from owner, level and path.
            // Level 1 items keep whatever ParentId they already carry. The lookup runs in its own
            // transactional block before the insert.
            RunTransactionally(internalTransaction =>
            {
                if (item.Level > 1)
                    item.ParentId = GetParentColumnId(item.TableId, item.ReportId, item.Level, item.Path,
                        internalTransaction);
            }, transaction);
            // Captured outside the lambda because inside it GetCurrentMethod would return the
            // lambda's own method, not InsertManualColumn, and GetCommand would then receive the
            // wrong method.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // Both created_by and modified_by receive the current user name. Source is
                // converted to text through UserTypeEnum.TypeToString.
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("table_id", item.TableId)
                    .AddParameter("description", item.Description)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("datalen", item.DataLength)
                    .AddParameter("nullable", item.Nullable)
                    .AddParameter("default_value", item.DefaultValue)
                    .AddParameter("is_identity", item.IsIdentity)
                    .AddParameter("computed_formula", item.ComputedFormula)
                    .AddParameter("ordinal_position", item.Position)
                    .AddParameter("is_computed", item.IsComputed)
                    .AddParameter("source", UserTypeEnum.TypeToString(item.Source))
                    .AddParameter("sort", item.Sort)
                    .AddParameter("type", item.Subtype)
                    .AddParameter("parent_id", item.ParentId)
                    .AddParameter("path", item.Path)
                    .AddParameter("level", item.Level)
                    .AddParameter("report_id", item.ReportId)
                    .AddParameter("external_id", item.ExternalId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForInsert(command, item);
                command.ExecuteNonQueryManaged();
                // The new identity for the Columns table is read inside the same transaction and
                // written back into item.ColumnId. If GetIdentity returns null, GetValueOrDefault
                // stores 0.
                item.ColumnId = GetIdentity(internalTransaction, TablesDefinitions.Columns.TableName).GetValueOrDefault();
            }, transaction);
        }


        /// <summary>
        /// Updates name, text, sort, type, hierarchy, formula and source, plus custom fields,
        /// inside one transactional block.
        /// </summary>
        public void UpdateColumn(Column item, DbTransaction transaction = null)
        {
            // Captured before the lambda for the same reason as in InsertManualColumn.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    var command = GetCommand(method, internalTransaction)
                        .AddParameter("column_id", item.ColumnId)
                        .AddParameter("name", item.Name)
                        .AddParameter("title", item.Title)
                        .AddParameter("description", item.Description)
                        .AddParameter("sort", item.Sort)
                        .AddParameter("datatype", item.DataType)
                        .AddParameter("datalen", item.DataLength)
                        .AddParameter("parent_id", item.ParentId)
                        .AddParameter("path", item.Path)
                        .AddParameter("level", item.Level)
                        .AddParameter("computed_formula", item.ComputedFormula)
                        .AddParameter("source", UserTypeEnum.TypeToString(item.Source))
                        .AddParameter("modified_by", LoginStrategy.GetUserName());
                    SetCustomFieldsForUpdate(command, item, true);
                    command.ExecuteNonQueryManaged();
                }, transaction);
        }
        #endregion

        #region delete methods

        /// <summary>
        /// Both constraint updates bind modified_by and pass database_id through the
        /// ExecuteNonQueryManaged overload that takes a parameter name and value, so they act on a
        /// whole database rather than on single columns.
        /// </summary>
        public void UpdateColumnsConstraintsPrimaryKeys(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged("database_id", databaseId);
        }

        public void UpdateColumnsConstraintsSetNotPrimaryKeys(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged("database_id", databaseId);
        }

        public void DeleteColumns(int[] ids, DbTransaction transaction = null)
        {
            DeleteColumnsServer(ids, transaction);
        }

        /// <summary>
        /// Each int is wrapped into an ObjectId with only BaseId set, because DeleteColumnServer
        /// takes an ObjectId.
        /// </summary>
        public void DeleteColumnsServer(int[] ids, DbTransaction transaction = null)
        {
            RunTransactionally(transaction,
                new ActionData<ObjectId>(DeleteColumnServer, ids.Select(o => new ObjectId { BaseId = o }).ToArray()));
        }

        /// <summary>
        /// All cleanup steps for one column share one transactional block and run in this order,
        /// starting with the column's children so the whole subtree is handled first.
        /// </summary>
        public void DeleteColumnServer(ObjectId columnId, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                DeleteChildColumns(columnId.BaseId, internalTransaction);
                DeleteUniqueConstraintColumn(columnId.BaseId, internalTransaction);
                DeleteRelationColumn(columnId.BaseId, internalTransaction);
                DeleteNodeColumn(columnId.BaseId, internalTransaction);
                DeleteLookupValuesCountByColumnId(columnId.BaseId, internalTransaction);
                DeleteColumnDataLinks(columnId.BaseId, internalTransaction);
                DeleteColumnColumn(columnId.BaseId, internalTransaction);
                // Custom field values are removed by element type "COLUMN" plus the column id.
                DeleteCustomFieldsObjectsValues(columnId.BaseId, "COLUMN", internalTransaction);
                DeleteDataColumnsFlowsByColumnId(columnId.BaseId, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// A select-side command object is created on this instance's connection to read the direct
        /// child ids. Each child then goes through DeleteColumnServer, which calls this method
        /// again for its own children. The recursion therefore ends at columns whose child list is
        /// empty, and it issues one child query per visited column.
        /// </summary>
        public void DeleteChildColumns(int columnId, DbTransaction transaction = null)
        {
            var selectCommands = new Select.Tables.ColumnsCommandsBase<ConnectionType>(ConfigurationData);
            selectCommands.SetConnection(Connection);
            RunTransactionally(internalTransaction =>
            {
                var childColumnsIds = selectCommands.GetChildColumns(columnId, internalTransaction);
                RunTransactionally(internalTransaction,
                    new ActionData<ObjectId>(DeleteColumnServer, childColumnsIds.Select(o => new ObjectId { BaseId = o }).ToArray()));
            }, transaction);
        }

        public void DeleteUniqueConstraintColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        private void DeleteRelationColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        private void DeleteNodeColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        private void DeleteLookupValuesCountByColumnId(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        /// <summary>
        /// Null or empty input returns at once without creating the glossary command object or
        /// running any command.
        /// </summary>
        public void DeleteColumnsDataLinks(int[] columnIds, DbTransaction transaction = null)
        {
            if (columnIds == null || columnIds.Length == 0)
                return;
            var glossaryCommands = new GlossariesCommandsBase<ConnectionType>(ConfigurationData);
            glossaryCommands.SetConnection(Connection);
            // Data links are removed by element type "COLUMN" for all given ids in one call, using
            // the caller's transaction as it is.
            glossaryCommands.DeleteElementDataLinks("COLUMN", columnIds, transaction);
        }

        public void DeleteColumnDataLinks(int columnId, DbTransaction transaction = null)
        {
            // Wraps the single id in a one-element array so the batch path does the work.
            DeleteColumnsDataLinks(new[] { columnId }, transaction);
        }

        private void DeleteColumnColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }
        #endregion

        #region get methods

        /// <summary>
        /// Finds a parent by owner (table or report id, either may be null), level and path. It
        /// returns null when the scalar result is null.
        /// </summary>
        protected Int32? GetParentColumnId(Int32? tableId, Int32? reportId, Int32 level, String path, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .AddParameter("report_id", reportId)
                    .AddParameter("level", level)
                    .AddParameter("path", path)
                    .ExecuteScalarManaged<int?>();
        }
        #endregion
        #region merge methods
        /// <summary>
        /// A manual import only touches title, description and custom fields, leaving structure,
        /// type and hierarchy unchanged.
        /// </summary>
        public void UpdateColumnFromManualImport(Column item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // Uses the method captured above so the command lookup gets
            // UpdateColumnFromManualImport rather than the lambda.
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        public void UpdateColumnsFromManualImport(Column[] items, DbTransaction transaction = null, Action<Column, DbTransaction> additionalAction = null)
        {
            // Combining the delegates with += makes one multicast action: for each item,
            // UpdateColumnFromManualImport runs first and then additionalAction, both with the
            // same transaction.
            Action<Column, DbTransaction> actions = UpdateColumnFromManualImport;
            if (additionalAction != null)
                actions += additionalAction;
            var actionables = new ActionData<Column>(actions, items);
            RunTransactionally(transaction, actionables);
        }

        /// <summary>
        /// Replaces each column's data links. The columns are updated, all their existing links are
        /// deleted, and then the supplied links are inserted. Items whose DataLinks is null still
        /// lose their existing links and get none back. Example: two items, one with three links
        /// and one with null, end with three links on the first column and none on the second.
        /// </summary>
        public void UpdateColumnsWithDataLinks(ColumnWithDataLinks[] items, DbTransaction transaction = null)
        {
            var glossaryCommands = new GlossariesCommandsBase<ConnectionType>(ConfigurationData);
            glossaryCommands.SetConnection(Connection);
            RunTransactionally(internalTransaction =>
            {
                UpdateColumns(items.Select(x => x.Column).ToArray(), internalTransaction);
                // Deleting before the insert loop makes the result the supplied set rather than a
                // merge with old links; InsertDataLinkIfNotExist additionally skips links that
                // already exist.
                DeleteColumnsDataLinks(items.Select(x => x.Column.ColumnId).ToArray(), internalTransaction);
                var dataLinks = items.Where(x => x.DataLinks != null).SelectMany(x => x.DataLinks).ToArray();
                RunTransactionally<DataLinkObjectBase>(
                    (x, y) => glossaryCommands.InsertDataLinkIfNotExist(x, y),
                    dataLinks,
                    internalTransaction);
            }, transaction);
        }
        #endregion

        /// <summary>
        /// Removes data column flows that refer to the deleted column; the id is bound as
        /// "deleted_column_id", not "column_id".
        /// </summary>
        private void DeleteDataColumnsFlowsByColumnId(int columnId, DbTransaction internalTransaction)
        {
            GetCommand(MethodBase.GetCurrentMethod(), internalTransaction)
                .AddParameter("deleted_column_id", columnId)
                .ExecuteNonQueryManaged();
        }
        #endregion
    }
}
