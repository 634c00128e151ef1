/*
 * Writes linked-source records: deleting, updating, renaming, moving to another database,
 * creating, and setting one column for many rows. Most methods resolve a stored command through
 * GetCommand, bind their values, stamp modified_by (and created_by on create) with the current
 * user name, and run inside RunTransactionally with the caller's optional transaction. List-based
 * methods return without touching the database when the list is null or empty. They pass the ids
 * as one comma-joined custom parameter. Creation returns the identity read on the same internal
 * transaction, and one update saves domain and area links alongside the row itself.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using Brivitro.Data.Base.Interfaces.Manipulation.LinkedSources;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Common.Objects;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Repository = Brivitro.Repository.Definitions.TablesDefinitions;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Lookups
{
    public class LinkedSourcesCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, ILinkedSourcesCommands
        where ConnectionType : DbConnection, new()
    {
        public LinkedSourcesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.LinkedSources") { }

        /// <summary>
        /// Deletes every given linked source with a single command.
        /// </summary>
        public void DeleteLinkedSources(IEnumerable<int> linkedSourcesIds, DbTransaction transaction = null)
        {
            // A null or empty list returns before any command or transaction is created.
            if (linkedSourcesIds == null || !linkedSourcesIds.Any())
            {
                return;
            }

            // Captured before the lambda, since inside it the current method would be the lambda's
            // own method rather than this one.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The ids are joined into one text value through AddCustomParameter instead of
                // AddParameter; for example, 3, 8 and 15 become "3,8,15".
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("IDS", string.Join(",", linkedSourcesIds))
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Writes the editable fields of item, keyed by item.Id; item must not be null, since its
        /// members are read inside the transaction.
        /// </summary>
        public void UpdateLinkedSource(LinkedSource item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("linked_source_id", item.Id)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("source_database_id", item.SourceDatabaseId)
                    .AddParameter("sql_dialect", item.SqlDialect)
                    .AddParameter("default_schema", item.DefaultSchema)
                    .AddParameter("connection_details", item.ConnectionDetails)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Saves the item's domain and area links, keyed by its id and object type, and the row
        /// itself through UpdateLinkedSource. Both actions are handed to one RunTransactionally
        /// call with the caller's transaction.
        /// </summary>
        public void UpdateLinkedSourceWithLinkedDomainAndAreas(LinkedSource item, DbTransaction transaction = null)
        {
            RunTransactionally(transaction,
                new ActionData<ObjectWithLinkedDomainsAreas>(
                    (x, y) => SaveAreasAndDomainsLinks(new ObjectWithIdAndType(item.Id, item.ObjectType), x, y), item),
                new ActionData<LinkedSource>(UpdateLinkedSource, item));
        }

        public void UpdateLinkedSourceForSynchronization(LinkedSourceForSynchronization linkedSourceForSynchronization, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // Unlike UpdateLinkedSource, this writes name, external id, database id, source and
            // description_search but not title.
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                .AddParameter("linked_source_id", linkedSourceForSynchronization.Id)
                .AddParameter("name", linkedSourceForSynchronization.Name)
                .AddParameter("external_id", linkedSourceForSynchronization.ExternalId)
                .AddParameter("database_id", linkedSourceForSynchronization.DatabaseId)
                .AddParameter("source", linkedSourceForSynchronization.Source)
                .AddParameter("source_database_id", linkedSourceForSynchronization.SourceDatabaseId)
                .AddParameter("sql_dialect", linkedSourceForSynchronization.SqlDialect)
                .AddParameter("connection_details", linkedSourceForSynchronization.ConnectionDetails)
                .AddParameter("default_schema", linkedSourceForSynchronization.DefaultSchema)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("description", linkedSourceForSynchronization.Description)
                .AddParameter("description_plain", linkedSourceForSynchronization.DescriptionPlain)
                .AddParameter("description_search", linkedSourceForSynchronization.DescriptionSearch)
                .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Changes only the name and the modifying user of one linked source.
        /// </summary>
        public void UpdateLinkedSourceName(int linkedSourceId, string name, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("linked_source_id", linkedSourceId)
                    .AddParameter("name", name)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Moves the listed linked sources to targetDatabaseId in one command, with the same
        /// empty-list guard and comma-joined id list as DeleteLinkedSources.
        /// </summary>
        public void UpdateLinkedSourcesDatabase(IEnumerable<int> linkedSourcesIds, int targetDatabaseId, DbTransaction transaction = null)
        {
            if (linkedSourcesIds == null || !linkedSourcesIds.Any())
            {
                return;
            }

            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("LINKED_SOURCES_IDS", string.Join(",", linkedSourcesIds))
                    .AddParameter("target_database_id", targetDatabaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// The command name comes from MethodName.GetMethodName with a literal string instead of
        /// reflection. GetIdentity then runs on the same internal transaction as the insert, asking
        /// for the identity of the LinkedSources table.
        /// </summary>
        public int? CreateLinkedSource(string name, string external_id, int databaseId, string source, int? sourceDatabaseId, string sqlDialect, string defaultSchema, string connectionDetails, string description = null, string descriptionPlain = null, string descriptionSearch = null, DbTransaction transaction = null)
        {
            string method = MethodName.GetMethodName("CreateLinkedSource");
            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("external_id", external_id)
                    .AddParameter("name", name)
                    .AddParameter("default_schema", defaultSchema)
                    .AddParameter("source", source)
                    .AddParameter("source_database_id", sourceDatabaseId)
                    .AddParameter("sql_dialect", sqlDialect)
                    .AddParameter("connection_details", connectionDetails)
                    .AddParameter("description", description)
                    .AddParameter("description_plain", descriptionPlain)
                    .AddParameter("description_search", descriptionSearch)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
                return GetIdentity(internalTransaction, Brivitro.Repository.Definitions.TablesDefinitions.LinkedSources.TableName);
            }, transaction, false, -1);
        }

        /// <summary>
        /// Sets one column to the same value for every id in ids; a null or empty list returns at
        /// once.
        /// </summary>
        public void BulkCopyLinkedSourcesUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }

            // Maps shorthand field names to column names; for example, "sourcedatabase" or
            // "source_database" becomes "source_database_id". Any other name, such as "title",
            // passes through unchanged.
            switch (fieldName)
            {
                case "defaultschema":
                    fieldName = "default_schema";
                    break;
                case "sourcedatabase":
                case "source_database":
                    fieldName = "source_database_id";
                    break;
                case "sqldialect":
                    fieldName = "sql_dialect";
                    break;
            }

            // The field name goes in as a custom parameter, not a bound value, so only
            // identifier-shaped names proceed. For example, "default_schema" passes, while
            // "title;x" or "1col" make the method return without updating anything.
            if (fieldName != null && !Regex.IsMatch(fieldName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return;
            }

            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The value is bound once and applies to every id in the joined list.
                GetCommand(method, internalTransaction)
                    .AddParameter("value", value)
                    .AddCustomParameter("FIELD_NAME", fieldName)
                    .AddCustomParameter("IDS", string.Join(",", ids))
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
