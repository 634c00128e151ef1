/*
 * Writes lookups and their values to a SQL database: it deletes lookups and values, renames
 * lookups and moves them to another database, inserts and updates values with custom fields,
 * records per-column value counts, and links columns to lookups. Public methods build commands
 * through GetCommand or the base class's bulk operations, and most wrap them in RunTransactionally
 * or RunTransactionallyAsync together with an optional caller transaction. Multi-step flows keep a
 * fixed order of insert values, then read back their ids, then write count rows. The ids of new
 * values are recovered by matching their text, and count rows need those ids. The current user
 * name from LoginStrategy fills the created_by and modified_by columns, and ProgressInvoker, when
 * set, gets label and step updates.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Manipulation.Lookups;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Repository.Definitions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Lookups
{
    /// <summary>
    /// Generic over the connection type, which must derive from DbConnection and have a
    /// parameterless constructor; ConnectionType is also used to build the select-side lookup
    /// commands in FillIdsOfInsertedValues.
    /// </summary>
    public class LookupsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ILookupsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Accepts names that start with a letter or underscore and continue with letters, digits
        /// or underscores. For example, "title" and "_x1" match, while "1x", "map-to" and "a b" do
        /// not.
        /// </summary>
        private static readonly Regex FieldNameRegex = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*$");

        /// <summary>
        /// Passes the configuration and the fixed string "Manipulation.Lookups" to the base
        /// constructor.
        /// </summary>
        public LookupsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData,
            "Manipulation.Lookups")
        {
        }

        public void DeleteLookups(IEnumerable<int> lookupsIds, DbTransaction transaction = null)
        {
            // A null or empty id list returns before any command is built or any transaction is
            // started.
            if (lookupsIds == null || !lookupsIds.Any())
                return;

            // The method is captured here, outside the lambda, because calling GetCurrentMethod
            // inside the lambda would return the lambda's own method instead of DeleteLookups.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The ids go in as one comma-joined custom parameter, so ids 3, 7 and 9 become
                // "3,7,9".
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("IDS", string.Join(",", lookupsIds))
                    .AddParameter("object_type", "LOOKUP")
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        public async Task DeleteLookupValuesAsync(IEnumerable<int> valuesIds,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            if (valuesIds == null || !valuesIds.Any())
                return;

            // Each id is wrapped in an ObjectId so the bulk delete operations can read it through
            // BaseId.
            var ids = valuesIds.Select(o => new ObjectId() { BaseId = o }).ToArray();
            await RunTransactionallyAsync(async internalTransaction =>
            {
                // Three bulk deletes share one transaction, in this order: value count rows, value
                // rows, then custom field values tagged LOOKUP_VALUE. Only the last delete steps
                // the progress form.
                await CreateBulkDeleteOperation<ObjectId>("lookups_values_count")
                        .AddInField("value_id", typeof(int), x => x.BaseId)
                        .BulkDeleteObjectsAsync(ids, cancellationToken, internalTransaction);
                await CreateBulkDeleteOperation<ObjectId>("lookups_values")
                        .AddInField("value_id", typeof(int), x => x.BaseId)
                        .BulkDeleteObjectsAsync(ids, cancellationToken, internalTransaction);
                await CreateBulkDeleteOperation<ObjectId>("custom_fields_values")
                       .StepProgress(true)
                       .AddInField("object_id", typeof(int), x => x.BaseId)
                       .AddEqualField("object_type", typeof(string), "LOOKUP_VALUE")
                       .BulkDeleteObjectsAsync(ids, cancellationToken, internalTransaction);
            }, cancellationToken, customTransaction: transaction);
        }

        private async Task DeleteLookupValueCountsByIdAsync(ObjectId[] valuesIds, CancellationToken cancellationToken,
            DbTransaction transaction = null)
        {
            // Returns on null as well as on empty, because null?.Length gives null and null > 0 is
            // false.
            if (!(valuesIds?.Length > 0))
                return;

            await RunTransactionallyAsync(async internalTransaction =>
            {
                await CreateBulkDeleteOperation<ObjectId>("lookups_values_count")
                        .AddInField("value_id", typeof(int), x => x.BaseId)
                        .BulkDeleteObjectsAsync(valuesIds, cancellationToken, internalTransaction);
            }, cancellationToken, customTransaction: transaction);
        }

        /// <summary>
        /// The steps run inside one transaction in a fixed order: update the name and title, delete
        /// the removed values, insert the new values and fill in their ids, then update the changed
        /// values. A failure in any step stops the steps after it.
        /// </summary>
        public async Task UpdateLookupFromDesignerAsync(int lookupId, string name, string title,
            LookupValue[] valuesForInserting, LookupValue[] valuesForUpdate, int[] valuesForDeleting,
            CancellationToken cancellationToken, int minorActionStep, DbTransaction transaction = null)
        {
            await RunTransactionallyAsync(async internalTransaction =>
            {
                // UpdateLookupAsync has no transaction wrapper of its own, so it relies on the
                // internal transaction passed here.
                await UpdateLookupAsync(lookupId, name, title, cancellationToken, internalTransaction);
                ProgressInvoker?.ChangeWaitFormLabel("Deleting values...");
                await DeleteLookupValuesAsync(valuesForDeleting, cancellationToken, internalTransaction);
                ProgressInvoker?.StepProgressWaitForm(minorActionStep, "Inserting new values...");

                await InsertValuesWithCustomFieldsAsync(lookupId, valuesForInserting, cancellationToken, true,
                    internalTransaction);
                // Reads back the ids of the newly inserted values by their text and sets item.Id
                // on each match.
                FillIdsOfInsertedValues(lookupId, valuesForInserting, cancellationToken, internalTransaction);
                ProgressInvoker?.ChangeWaitFormLabel("Updating values...");
                await UpdateValuesWithCustomFieldsAsync(valuesForUpdate, cancellationToken, internalTransaction);
            }, cancellationToken, customTransaction: transaction);
            // The last progress step is reported only after the whole transaction has finished.
            ProgressInvoker?.StepProgressWaitForm(minorActionStep);
        }

        public void UpdateLookupNameTitle(int lookupId, string name, string title, DbTransaction transaction = null)
        {
            // Captured outside the lambda so that GetCommand receives UpdateLookupNameTitle and
            // not the lambda's method.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                        .AddParameter("lookup_id", lookupId)
                        .AddParameter("name", name)
                        .AddParameter("title", title)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Runs its command directly on the given transaction with no transaction wrapper. The
        /// callers in this class pass their internal transaction.
        /// </summary>
        private async Task UpdateLookupAsync(int lookupId, string name, string title,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await GetCommand(MethodName.GetMethodName(), transaction)
                        .AddParameter("lookup_id", lookupId)
                        .AddParameter("name", name)
                        .AddParameter("title", title)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        public void UpdateLookupWithCustomFields(Lookup lookup, DbTransaction transaction = null)
        {
            // Passes the lookup and UpdateLookupInformationWithCustomFields as one ActionData to
            // RunTransactionally together with the caller's transaction.
            RunTransactionally(transaction,
                new ActionData<Lookup>(UpdateLookupInformationWithCustomFields, lookup));
        }

        public void UpdateLookupWithCustomFieldsAndLinkedDomainAndAreas(Lookup lookup,
            DbTransaction transaction = null)
        {
            // Two ActionData entries are passed to one RunTransactionally call. The first saves
            // the area and domain links, keyed by the lookup's Id and ObjectType. The second
            // updates the lookup's fields and custom fields.
            RunTransactionally(transaction,
                new ActionData<ObjectWithLinkedDomainsAreas>((x, y) => SaveAreasAndDomainsLinks(
                    new ObjectWithIdAndType(lookup.Id, lookup.ObjectType), x, y),
                    lookup),
                new ActionData<Lookup>(UpdateLookupInformationWithCustomFields, lookup));
        }

        private void UpdateLookupInformationWithCustomFields(Lookup item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                .AddParameter("lookup_id", item.Id)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("description_plain", item.DescriptionPlain)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("workflow_status_id", item.WorkflowStatusId);
                    
                
                // The custom field parameters are added to the same command before it runs, so
                // standard fields and custom fields are written by one statement.
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        public async Task UpdateValuesWithCustomFieldsAsync(LookupValue[] lookupValues,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // A null or empty array returns without opening a transaction.
            if (!(lookupValues?.Length > 0))
                return;
            await RunTransactionallyAsync(async internalTransaction =>
            {
                await BulkUpdateValueInformationWithCustomFieldsAsync(lookupValues.ToArray(), cancellationToken,
                    true, internalTransaction);
            }, cancellationToken, customTransaction: transaction);
        }

        private async Task BulkUpdateValueInformationWithCustomFieldsAsync(LookupValue[] lookupValues,
            CancellationToken cancellationToken, bool stepProgress, DbTransaction internalTransaction)
        {
            if (!(lookupValues?.Length > 0))
                return;

            // Updates rows keyed by value_id. The four AddNotNullField columns get no value
            // selector from LookupValue.
            await CreateBulkUpdateWithCFOperation<LookupValue>("lookups_values")
                    .StepProgress(stepProgress)
                    .AddPrimaryKey("value_id", typeof(int), x => x.Id)
                    .AddField("value", typeof(string), x => x.Value)
                    .AddField("trailing_spaces_count", typeof(int), x => x.Value.Length - x.Value.TrimEnd(' ').Length)
                    .AddField("title", typeof(string), x => x.Title)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("map_to", typeof(string), x => x.MapTo)
                    .AddField("status", typeof(char), x => x.ValueStatus)
                    .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddNotNullField("lookup_id", typeof(int))
                    .AddNotNullField("sort", typeof(int))
                    .AddNotNullField("creation_date", typeof(DateTime))
                    .AddNotNullField("last_modification_date", typeof(DateTime))
                .BulkUpdateObjectsAsync(lookupValues, cancellationToken, internalTransaction);
            // After the update, count rows are deleted for values whose IsValueChanged is set, so
            // no stored counts remain for their text after the update.
            var ids = lookupValues.Where(x => x.IsValueChanged).Select(x => new ObjectId(x.Id)).ToArray();
            await DeleteLookupValueCountsByIdAsync(ids, cancellationToken, internalTransaction);
        }

        public void UpdateLookupsDatabase(IEnumerable<int> lookupsIds, int targetDatabaseId, DbTransaction transaction = null)
        {
            // An empty list returns before the method is captured or any command is built.
            if (lookupsIds == null || !lookupsIds.Any())
                return;

            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The lookup ids go in comma-joined as a custom parameter, while the target
                // database id and user go in as regular parameters.
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("LOOKUPS_IDS", string.Join(",", lookupsIds))
                    .AddParameter("target_database_id", targetDatabaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        public async Task<int?> CreateLookupAsync(string lookupName, string lookupTitle, int databaseId,
            int workflowStatusId, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Forwards to AddNewLookupAsync and returns the new lookup's identity, or null.
            return await AddNewLookupAsync(lookupName, lookupTitle, databaseId, workflowStatusId, cancellationToken,
                transaction);
        }

        public async Task LinkColumnAndAddValuesAfterCreatingLookupAsync(int lookupId, int columnId,
            LookupValueFromDatabase[] columnValues, CancellationToken cancellationToken, int minorActionStep,
            DbTransaction transaction = null)
        {
            // A column id of zero or less returns at once, and no values are inserted.
            if (columnId <= 0)
                return;

            await RunTransactionallyAsync(async internalTransaction =>
            {
                // Cancellation is checked between steps so a cancelled run stops before the next
                // bulk operation.
                cancellationToken.ThrowIfCancellationRequested();
                // Inserts every column value. ValueIds are then filled by text match, and the
                // count rows are inserted with those ValueIds.
                await BulkInsertValuesWithoutCustomFieldsAsync(lookupId, columnValues, cancellationToken,
                    internalTransaction);
                cancellationToken.ThrowIfCancellationRequested();
                FillIdsOfInsertedValues(lookupId, columnValues, cancellationToken, internalTransaction);
                ProgressInvoker?.StepProgressWaitForm(minorActionStep);
                await BulkInsertValuesCountsAsync(columnValues, cancellationToken, true, internalTransaction);
                ProgressInvoker?.StepProgressWaitForm(minorActionStep);
            }, cancellationToken, customTransaction: transaction);
            // The linking and the synchronization date update run outside the
            // RunTransactionallyAsync wrapper, on the caller's transaction as passed, which may be
            // null.
            cancellationToken.ThrowIfCancellationRequested();
            ProgressInvoker?.ChangeWaitFormLabel("Linking column to Lookup...");
            LinkColumnsToLookup(lookupId, new[] { columnId }, transaction);
            cancellationToken.ThrowIfCancellationRequested();
            ProgressInvoker?.StepProgressWaitForm(minorActionStep);
            // DateTime.Now is local time. The same value is written to the column.
            var syncDate = DateTime.Now;
            UpdateColumnsLastLookupSynchronizationDate(new[] { columnId }, syncDate, transaction);
            ProgressInvoker?.StepProgressWaitForm(minorActionStep);
        }

        private async Task<int?> AddNewLookupAsync(string name, string title, int databaseId,
            int workflowStatusId, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // The name is resolved before the lambda so the lambda does not alter it.
            var method = MethodName.GetMethodName();
            return await RunTransactionallyAsync(async internalTransaction =>
            {
                await GetCommand(method, internalTransaction)
                       .AddParameter("database_id", databaseId)
                       .AddParameter("name", name)
                       .AddParameter("title", title)
                       .AddParameter("created_by", LoginStrategy.GetUserName())
                       .AddParameter("modified_by", LoginStrategy.GetUserName())
                       .AddParameter("workflow_status_id", workflowStatusId)
                       .ExecuteNonQueryManagedAsync(cancellationToken);
                // The identity is read on the same internal transaction as the insert, for the
                // Lookups table.
                return GetIdentity(internalTransaction, TablesDefinitions.Lookups.TableName);
            }, cancellationToken, customTransaction: transaction);
        }

        public void LinkColumnsToLookup(int? lookupId, IEnumerable<int> columnsIds,
            DbTransaction transaction = null)
        {
            // An empty column list returns before the null check, so a null lookupId with no
            // columns does nothing.
            if (columnsIds == null || !columnsIds.Any())
                return;

            // A null lookupId means unlink. The call is delegated to UnlinkColumnsFromLookup, and
            // the link command is never built.
            if (!lookupId.HasValue)
            {
                UnlinkColumnsFromLookup(columnsIds, transaction);
                return;
            }
            var method = MethodBase.GetCurrentMethod();

            // Runs directly on the given transaction with no transaction wrapper.
            GetCommand(method, transaction)
                .AddCustomParameter("IDS", string.Join(",", columnsIds))
                .AddParameter("lookup_id", lookupId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void UnlinkColumnsFromLookup(IEnumerable<int> columnsIds, DbTransaction transaction = null)
        {
            if (columnsIds == null || !columnsIds.Any())
                return;

            var method = MethodBase.GetCurrentMethod();

            // Like LinkColumnsToLookup, it runs directly on the given transaction and sends only
            // the comma-joined column ids and the user.
            GetCommand(method, transaction)
                .AddCustomParameter("IDS", string.Join(",", columnsIds))
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public async Task<LinkColumnWithValuesResult> LinkColumnAndAddValuesAsync(int lookupId,
            int columnId, List<LookupValueFromDatabase> columnValues, CancellationToken cancellationToken, int minorActionStep, DbTransaction transaction = null)
        {
            // A non-positive column id returns LinkColumnWithValuesResult.Default() without
            // touching the database.
            if (columnId <= 0)
                return LinkColumnWithValuesResult.Default();

            // This count is set inside the lambda and read after the transaction for the result.
            var numberOfAddedValues = 0;
            await RunTransactionallyAsync(async internalTransaction =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Only values that have no ValueId yet are inserted. Values that already have one
                // keep it.
                var columnValuesToInsert = columnValues.Where(x => !x.ValueId.HasValue).ToArray();
                ProgressInvoker?.ChangeWaitFormLabel("Inserting missing values into Lookup...");
                // Progress stepping is turned off for this insert, because this method steps the
                // form itself after the call.
                await BulkInsertValuesWithoutCustomFieldsAsync(lookupId, columnValuesToInsert, cancellationToken,
                    internalTransaction, false);
                numberOfAddedValues = columnValuesToInsert.Length;
                ProgressInvoker?.StepProgressWaitForm(minorActionStep);
                // Sets ValueId on the inserted values whose text is found among the lookup's
                // stored values.
                FillIdsOfInsertedValues(lookupId, columnValuesToInsert, cancellationToken, internalTransaction);
                ProgressInvoker?.StepProgressWaitForm(minorActionStep);
                // Existing count rows for this lookup and column are cleared before new counts are
                // inserted.
                await ClearValuesCountByColumnAsync(lookupId, columnId, cancellationToken, internalTransaction);
                ProgressInvoker?.StepProgressWaitForm(minorActionStep);
                // Counts are written only for values that now have a ValueId. This takes in the
                // values that had one on entry and the new ones matched just above. A value still
                // without an id gets no count row.
                await BulkInsertValuesCountsAsync(columnValues.Where(x => x.ValueId.HasValue).ToArray(), cancellationToken, true,
                    internalTransaction);
            }, cancellationToken, customTransaction: transaction);
            LinkColumnsToLookup(lookupId, new[] { columnId }, transaction);
            cancellationToken.ThrowIfCancellationRequested();
            ProgressInvoker?.StepProgressWaitForm(minorActionStep);
            var syncDate = DateTime.Now;
            // This call passes the same transaction as the linking call above it.
            UpdateColumnsLastLookupSynchronizationDate(new[] { columnId }, syncDate, transaction);
            ProgressInvoker?.StepProgressWaitForm(minorActionStep);
            // Returns the synchronization date written to the column and the number of values sent
            // for insertion. For example, 10 values with 4 lacking ids give a count of 4.
            return new LinkColumnWithValuesResult(syncDate, numberOfAddedValues);
        }

        private void FillIdsOfInsertedValues(int lookupId, LookupValueFromDatabase[] valuesForInserting,
            CancellationToken cancellationToken, DbTransaction internalTransaction)
        {
            // Null or empty input returns before any select command is created.
            if (valuesForInserting == null || valuesForInserting.Length == 0)
                return;

            ProgressInvoker?.ChangeWaitFormLabel("Getting inserted values ids...");
            // Builds the select-side lookup commands class from the same configuration to read the
            // lookup's stored values.
            var commands = new Brivitro.Data.Sql.Base.Commands.Select.Lookups.LookupsCommandsBase<ConnectionType>(this.ConfigurationData);
            // The returned dictionary is keyed by value text and yields an int id. Only exact key
            // matches are applied, and items with no match keep their previous ValueId.
            var valueIdStringDictionary = commands.GetLookupRawValues(lookupId, internalTransaction);
            foreach (var item in valuesForInserting)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (valueIdStringDictionary.TryGetValue(item.Value, out int valueId))
                    item.ValueId = valueId;
            }
        }

        /// <summary>
        /// Works the same way as the LookupValueFromDatabase overload but sets Id instead of
        /// ValueId.
        /// </summary>
        private void FillIdsOfInsertedValues(int lookupId, LookupValue[] valuesForInserting,
            CancellationToken cancellationToken, DbTransaction internalTransaction)
        {
            if (valuesForInserting == null || valuesForInserting.Length == 0)
                return;

            ProgressInvoker?.ChangeWaitFormLabel("Getting inserted values ids...");
            var commands = new Brivitro.Data.Sql.Base.Commands.Select.Lookups.LookupsCommandsBase<ConnectionType>(this.ConfigurationData);
            var valueIdStringDictionary = commands.GetLookupRawValues(lookupId, internalTransaction);

            foreach (var item in valuesForInserting)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (valueIdStringDictionary.TryGetValue(item.Value, out int valueId))
                    item.Id = valueId;
            }
        }
        private async Task ClearValuesCountByColumnAsync(int lookupId, int columnId,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            ProgressInvoker?.ChangeWaitFormLabel("Clearing values count...");
            // Sends the lookup id, the column id and the user name as both created_by and
            // modified_by.
            await GetCommand(MethodName.GetMethodName(), transaction)
               .AddParameter("lookup_id", lookupId)
               .AddParameter("column_id", columnId)
               .AddParameter("created_by", LoginStrategy.GetUserName())
               .AddParameter("modified_by", LoginStrategy.GetUserName())
               .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        public async Task InsertValuesWithCustomFieldsAsync(int lookupId, LookupValue[] lookupValues,
            CancellationToken cancellationToken, bool stepProgress, DbTransaction transaction = null)
        {
            // Returns on null or empty input. Otherwise it inserts and then fills ids in one
            // transaction, so the read-back sees the new rows.
            if (!(lookupValues?.Length > 0))
                return;
            await RunTransactionallyAsync(async internalTransaction =>
            {
                await BulkInsertValuesWithCustomFieldsAsync(lookupId, lookupValues, cancellationToken,
                    internalTransaction, stepProgress);
                FillIdsOfInsertedValues(lookupId, lookupValues, cancellationToken, internalTransaction);
            }, cancellationToken, customTransaction: transaction);
        }

        /// <summary>
        /// This is the only insert that goes through the custom field operation and writes title
        /// and description. It is called from InsertValuesWithCustomFieldsAsync.
        /// </summary>
        private async Task BulkInsertValuesWithCustomFieldsAsync(int lookupId, LookupValue[] lookupValues,
            CancellationToken cancellationToken, DbTransaction internalTransaction, bool stepProgress = false)
        {
            await CreateBulkInsertWithCFOperation<LookupValue>("lookups_values")
                .StepProgress(stepProgress)
                .AddField("lookup_id", typeof(int), x => lookupId)
                .AddField("value", typeof(string), x => x.Value)
                .AddField("trailing_spaces_count", typeof(int), x => x.Value.Length - x.Value.TrimEnd(' ').Length)
                .AddField("status", typeof(char), x => x.ValueStatus)
                .AddField("title", typeof(string), x => x.Title)
                .AddField("description", typeof(string), x => x.Description)
                .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                .BulkInsertObjectsAsync(lookupValues, cancellationToken, internalTransaction);
        }

        /// <summary>
        /// Takes no null check of its own. Both callers pass arrays built in this class.
        /// </summary>
        private async Task BulkInsertValuesCountsAsync(LookupValueFromDatabase[] lookupValues,
            CancellationToken cancellationToken, bool stepProgress, DbTransaction internalTransaction)
        {
            ProgressInvoker?.ChangeWaitFormLabel("Inserting values counts...");
            await CreateBulkInsertOperation<LookupValueFromDatabase>("lookups_values_count")
                .StepProgress(stepProgress)
                .AddField("value_id", typeof(int), x => x.ValueId)
                .AddField("column_id", typeof(int), x => x.ColumnId)
                .AddField("row_count", typeof(long), x => x.ValueCounter)
                .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                .BulkInsertObjectsAsync(lookupValues, cancellationToken, internalTransaction);
        }

        /// <summary>
        /// stepProgress defaults to true. LinkColumnAndAddValuesAsync passes false and steps
        /// progress itself.
        /// </summary>
        private async Task BulkInsertValuesWithoutCustomFieldsAsync(int lookupId,
            LookupValueFromDatabase[] lookupValues, CancellationToken cancellationToken,
            DbTransaction internalTransaction, bool stepProgress = true)
        {
            if (!(lookupValues?.Length > 0))
                return;

            await CreateBulkInsertOperation<LookupValueFromDatabase>("lookups_values")
                .StepProgress(stepProgress)
                .AddField("lookup_id", typeof(int), x => lookupId)
                .AddField("value", typeof(string), x => x.Value)
                .AddField("trailing_spaces_count", typeof(int), x => x.Value.Length - x.Value.TrimEnd(' ').Length)
                .AddField("status", typeof(char), x => x.ValueStatus)
                .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                .BulkInsertObjectsAsync(lookupValues, cancellationToken, internalTransaction);
        }

        /// <summary>
        /// Used only after linking, with a single column id and the date the caller computed.
        /// </summary>
        private void UpdateColumnsLastLookupSynchronizationDate(IEnumerable<int> columnsIds, DateTime synchDate,
            DbTransaction transaction = null)
        {
            if (columnsIds == null || !columnsIds.Any())
                return;

            var method = MethodBase.GetCurrentMethod();

            GetCommand(method, transaction)
                .AddCustomParameter("IDS", string.Join(",", columnsIds))
                .AddParameter("last_lookup_synchronization_date", synchDate)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void BulkCopyLookupsUpdateSingle(int id, Dictionary<string, object> keyValuePairs,
            DbTransaction transaction = null)
        {
            // A null or empty dictionary returns without starting a transaction.
            if (keyValuePairs == null || keyValuePairs.Count == 0)
                return;
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                .AddParameter("lookup_id", id)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
                // The dictionary entries add both the SET list and their parameters to the same
                // command before it runs.
                SetFields(command, keyValuePairs);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }
        private void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var keyValuePair in keyValuePairs)
            {
                // Each key is checked against FieldNameRegex before it is appended to the text,
                // and a key that does not match throws an ArgumentException.
                EnsureValidFieldName(keyValuePair.Key);
                stringBuilder.Append(keyValuePair.Key);
                stringBuilder.Append("=");
                stringBuilder.Append($"@{keyValuePair.Key}");

                // The separator is skipped only for the entry equal to the dictionary's last pair,
                // so the list has no trailing comma.
                if (!keyValuePair.Equals(keyValuePairs.LastOrDefault()))
                {
                    stringBuilder.Append(", ");
                }
                command.AddParameter(keyValuePair.Key, keyValuePair.Value);
            }

            // The assembled list is sent as the UPDATE_FIELDS custom parameter.
            command.AddCustomParameter("UPDATE_FIELDS", stringBuilder.ToString());
        }
        public void BulkCopyLookupsUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
                return;
            // The field name is checked before the transaction starts, so an invalid name throws
            // before any command is created.
            EnsureValidFieldName(fieldName);
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The field name goes in as a custom parameter while the value stays a regular
                // parameter.
                GetCommand(method, internalTransaction)
                        .AddParameter("value", value)
                        .AddCustomParameter("FIELD_NAME", fieldName)
                        .AddCustomParameter("IDS", string.Join(",", ids))
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
            }, transaction);
        }

        private static void EnsureValidFieldName(string fieldName)
        {
            // Null or empty names pass without an exception. Any other name must match
            // FieldNameRegex, or an ArgumentException is thrown.
            if (!string.IsNullOrEmpty(fieldName) && !FieldNameRegex.IsMatch(fieldName))
                throw new ArgumentException("Invalid field name.", nameof(fieldName));
        }
    }
}
