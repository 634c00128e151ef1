/*
 * Reads procedures and similar objects, told apart by an ObjectType turned into text, for export,
 * menus, summary views, lookups by name or external id, deleted-object lists and an existence
 * check. Most methods fetch a stored command by their own method name from the section set in the
 * constructor, bind values through DbCommandParametersExtensions, and splice id lists or filters
 * into the text through custom parameters. Many also add custom field columns for a table alias
 * before mapping the rows. The async variants and the summary views are the exceptions. The async
 * methods reuse the text of their sync counterparts by name, and the summary views build their
 * text with ProcedureSummaryViewCommandFactory and run inside RunTransactionally.
 */
using Brivitro.Data.Base.Interfaces.Select.Procedures;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Data.Sql.Base.Commands.Select.Procedures
{
    public class ProceduresCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IProceduresCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Both segments come from nameof(Procedures), which names the last namespace segment, so
        /// the section is "Select.Procedures.Procedures".
        /// </summary>
        public ProceduresCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, $"Select.{nameof(Procedures)}.{nameof(Procedures)}")
        {
        }

        #region Export

        public List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, ObjectType? objectType, DbTransaction transaction = null)
        {
            // The stored text is found by this method's name, so renaming the method also changes
            // which command it runs.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            // The nullable objectType is turned into its shared text form before binding, so the
            // query compares against type names, not enum numbers.
            DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));

            // Export queries pass the alias "p" and the other queries here pass "procedures", so
            // the first argument follows the alias each stored text gives the procedures table.
            command.SetCustomFieldsForSelect("p", "CUSTOM_FIELDS");

            return command.ExecuteForObjects<ExtendedBaseDataObjectWithHost>();
        }

        public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null)
        {
            // A null or empty list returns an empty list without querying, so the IDS placeholder
            // is never filled with an empty string.
            if (objectIDs == null || objectIDs.Count == 0)
            {
                return new List<ExtendedBaseDataObjectWithHost>();
            }
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            // The ids are written into the text, not bound, for example [4, 8, 15] becomes
            // "4,8,15".
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "IDS", string.Join(",", objectIDs));

            command.SetCustomFieldsForSelect("p", "CUSTOM_FIELDS");

            return command.ExecuteForObjects<ExtendedBaseDataObjectWithHost>();

        }

        [Obsolete("DEV-9910 Export, delete SQL when deleting method")]
        public List<ObjectDocObject> GetObjectsForExportDoc(int databaseId, ObjectType? objectType, DbTransaction transaction = null)
        {
            // Binds the same values and custom fields as GetObjectsByDatabaseForExport, but maps
            // rows to ObjectDocObject.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));

            command.SetCustomFieldsForSelect("p", "CUSTOM_FIELDS");

            return command.ExecuteForObjects<ObjectDocObject>();
        }

        public List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs, DbTransaction transaction = null)
        {
            // Same guard as GetObjectsByIDsForExport, so an empty or null list gives an empty list
            // of ObjectDocObject without querying.
            if (objectIDs == null || objectIDs.Count == 0)
            {
                return new ();
            }
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "IDS", string.Join(",", objectIDs));

            command.SetCustomFieldsForSelect("p", "CUSTOM_FIELDS");

            return command.ExecuteForObjects<ObjectDocObject>();

        }

        #endregion

        #region GetObjects

        public ProcedureObject GetObject(int procedureId, DbTransaction transaction = null)
        {
            // Returns a single mapped object read from the command's result; custom fields come
            // from the "procedures" alias.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "procedure_id", procedureId);
            command.SetCustomFieldsForSelect("procedures", "CUSTOM_FIELDS");

            return command.ExecuteForObject<ProcedureObject>();
        }

        public List<ProcedureObject> GetObjectsByIDs(List<int> proceduresIDs, DbTransaction transaction = null)
        {
            // Guards the IDS splice the same way as the export variant before the ids are joined
            // into the text.
            if (proceduresIDs == null || proceduresIDs.Count == 0)
            {
                return new ();
            }
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "IDS", string.Join(",", proceduresIDs));
            command.SetCustomFieldsForSelect("procedures", "CUSTOM_FIELDS");

            return command.ExecuteForObjects<ProcedureObject>();

        }

        /// <summary>
        /// Binds database, type text and status to exclude, and returns only the procedure_id
        /// column of each row.
        /// </summary>
        public List<int> GetObjectsIdsByDatabase(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);

            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));
            DbCommandParametersExtensions.AddParameter(command, "not_status", notWithStatus);

            return command.ExecuteForValues<int>("procedure_id");
        }

        /// <summary>
        /// Same bindings as GetObjectsIdsByDatabase, but maps whole rows to BaseDataObject.
        /// </summary>
        public List<BaseDataObject> GetObjectsByDatabase(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);

            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));
            DbCommandParametersExtensions.AddParameter(command, "not_status", notWithStatus);

            return command.ExecuteForObjects<BaseDataObject>();
        }

        public List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, ObjectType? objectType, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));

            return command.ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Binds nothing, so the result covers whatever the stored text selects across all
        /// databases.
        /// </summary>
        public List<ObjectForMenuObject> GetAllObjectsForMenu(DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);

            return command.ExecuteForObjects<ObjectForMenuObject>();
        }

        public async Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync(DbTransaction transaction = null)
        {
            // Looks up the command under the sync method's name, so both variants run the same
            // text.
            var command = GetCommand(nameof(GetAllObjectsForMenu), transaction);

            return await command.ExecuteForObjectsAsync<ObjectForMenuObject>();
        }

        public List<ObjectForMenuObject> GetObjectsByTypeForMenu(ObjectType? objectType, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));

            return command.ExecuteForObjects<ObjectForMenuObject>();
        }

        public async Task<List<ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(ObjectType? objectType, DbTransaction transaction = null)
        {
            // Uses the sync method's name and binds the same type text, so it matches
            // GetObjectsByTypeForMenu.
            var command = GetCommand(nameof(GetObjectsByTypeForMenu), transaction);
            DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));

            return await command.ExecuteForObjectsAsync<ObjectForMenuObject>();
        }
        #endregion

        #region Summary view

        public List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            // The method is captured before the lambda, because GetCurrentMethod called inside the
            // lambda would report the lambda's own method and the name lookup would not find this
            // command.
            var method = MethodBase.GetCurrentMethod();
            // The work runs through RunTransactionally, which hands the lambda an
            // internalTransaction, and the command is created on that transaction.
            return RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction);

                DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
                DbCommandParametersExtensions.AddParameter(command, "type", SharedObjectTypeEnum.TypeToString(objectType));
                DbCommandParametersExtensions.AddParameter(command, "not_status", notWithStatus);

                command.SetCustomFieldsForSelect("procedures", "CUSTOM_FIELDS");

                return command.ExecuteForObjects<RegularObjectForSummaryView>();
            }, transaction);
        }

        public List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, ObjectType? objectType, bool isTreeView, bool includeNestedAreas, int? documentationId = default, string notWithStatus = null, DbTransaction transaction = null)
        {
            return RunTransactionally(internalTransaction =>
            {
                // The text is picked from four factory texts. Nested areas or direct links form
                // one choice, each with or without the documentation filter. The filter applies
                // only in tree view when a documentation id is given.
                string commandText;
                if (includeNestedAreas)
                {
                    commandText = isTreeView && documentationId.HasValue
                        ? ProcedureSummaryViewCommandFactory.GetDomainCommandForNestedWithDocumentationFilter()
                        : ProcedureSummaryViewCommandFactory.GetDomainCommandForNested();
                }
                else
                {
                    commandText = isTreeView && documentationId.HasValue
                        ? ProcedureSummaryViewCommandFactory.GetDomainCommandWithDocumentationFilter()
                        : ProcedureSummaryViewCommandFactory.GetDomainCommand();
                }
                var command = CreateCommand(commandText, transaction);
                DbCommandParametersExtensions.AddParameter(command, "domain_id", domainId);
                // Binds the type text as object_type, which is a different name from the "type"
                // used by the database-scoped queries.
                DbCommandParametersExtensions.AddParameter(command, "object_type", SharedObjectTypeEnum.TypeToString(objectType));
                DbCommandParametersExtensions.AddParameter(command, "not_status", notWithStatus);

                command.SetCustomFieldsForSelect("procedures", "CUSTOM_FIELDS");

                // documentation_id is added under the same condition that picked a filtered text,
                // so the parameter is bound only when the text uses it.
                if (isTreeView && documentationId.HasValue)
                {
                    DbCommandParametersExtensions.AddParameter(command, "documentation_id", documentationId.Value);
                }

                return command.ExecuteForObjects<RegularObjectForSummaryView>();
            }, transaction);
        }

        public List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, ObjectType? objectType, bool isTreeView, bool includeNestedAreas, int? documentationId = default, string notWithStatus = null, DbTransaction transaction = null)
        {
            return RunTransactionally(internalTransaction =>
            {
                // Mirrors the domain variant, choosing among the four area texts with the same
                // nesting and documentation conditions.
                string commandText;
                if (includeNestedAreas)
                {
                    commandText = isTreeView && documentationId.HasValue
                        ? ProcedureSummaryViewCommandFactory.GetAreaCommandForNestedWithDocumentationFilter()
                        : ProcedureSummaryViewCommandFactory.GetAreaCommandForNested();
                }
                else
                {
                    commandText = isTreeView && documentationId.HasValue
                        ? ProcedureSummaryViewCommandFactory.GetAreaCommandWithDocumentationFilter()
                        : ProcedureSummaryViewCommandFactory.GetAreaCommand();
                }

                var command = CreateCommand(commandText, transaction);
                DbCommandParametersExtensions.AddParameter(command, "area_id", areaId);
                DbCommandParametersExtensions.AddParameter(command, "object_type", SharedObjectTypeEnum.TypeToString(objectType));
                DbCommandParametersExtensions.AddParameter(command, "not_status", notWithStatus);

                command.SetCustomFieldsForSelect("procedures", "CUSTOM_FIELDS");

                // Bound only when a filtered area text was chosen, which keeps the text and the
                // parameters in step.
                if (isTreeView && documentationId.HasValue)
                {
                    DbCommandParametersExtensions.AddParameter(command, "documentation_id", documentationId.Value);
                }

                return command.ExecuteForObjects<RegularObjectForSummaryView>();
            }, transaction);
        }

        #endregion

        /// <summary>
        /// Looks up one object by name, schema and subtype within a database; subtype is bound as
        /// given, without enum conversion.
        /// </summary>
        public BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "name", name);
            DbCommandParametersExtensions.AddParameter(command, "schema", schema);
            DbCommandParametersExtensions.AddParameter(command, "subtype", subtype);

            return command.ExecuteForObject<BaseDataObject>();
        }

        /// <summary>
        /// The same single-object lookup, keyed by externalId instead of name and schema.
        /// </summary>
        public BaseDataObject GetObjectByExternalId(int databaseId, string externalId, string subtype, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "external_id", externalId);
            DbCommandParametersExtensions.AddParameter(command, "subtype", subtype);

            return command.ExecuteForObject<BaseDataObject>();
        }

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string filter, string objectType, 
            DbTransaction transaction = null)
        {
           // A non-blank filter is spliced as raw text in three forms. For example, "x = 1" gives
           // FILTER "x = 1", AND_FILTER "AND x = 1" and OR_NOT_FILTER "OR NOT x = 1". A blank or
           // null filter gives empty strings for the two prefixed forms, while FILTER receives the
           // value unchanged.
           var andFilter = !string.IsNullOrWhiteSpace(filter) ? $"AND {filter}" : string.Empty;
           var orNotFilter = !string.IsNullOrWhiteSpace(filter) ? $"OR NOT {filter}" : string.Empty;

            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            // objectType is already a string here and is bound as is, unlike the enum-based
            // methods above.
            DbCommandParametersExtensions.AddParameter(command, "object_type", objectType);
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "FILTER", filter);
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "AND_FILTER", andFilter);
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "OR_NOT_FILTER", orNotFilter);

            return command.ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string filter,
            string objectType, DbTransaction transaction = null)
        {
            // Only the AND form is built, e.g. "x = 1" becomes "AND x = 1", and a blank filter
            // becomes an empty string so the placeholder adds no condition.
            filter = String.IsNullOrWhiteSpace(filter) ? string.Empty : "AND " + filter;

            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "object_type", objectType);
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "FILTER", filter);

            return command.ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        public bool CheckIfProcedureRecordAlreadyExists(int databaseId, string name, string schema, string objectType, int procedureRecordId = -1, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "database_id", databaseId);
            DbCommandParametersExtensions.AddParameter(command, "name", name);
            DbCommandParametersExtensions.AddParameter(command, "schema", schema);
            DbCommandParametersExtensions.AddParameter(command, "object_type", objectType);
            // procedureRecordId defaults to -1 when the caller gives none, and that value is bound
            // as procedure_id.
            DbCommandParametersExtensions.AddParameter(command, "procedure_id", procedureRecordId);

            // The answer is read from the procedure_exists column of the result.
            return command.ExecuteForBoolean("procedure_exists");
        }

        public List<string> GetExistingObjectTypesForDatabase(List<int?> databaseIDs, DbTransaction transaction = null)
        {
            // Null entries are dropped. A null list, an empty list or a list of only nulls all set
            // noDatabases to true.
            var validDatabaseIDs = databaseIDs?.Where(x => x.HasValue);
            bool noDatabases = validDatabaseIDs?.Any() != true;
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            DbCommandParametersExtensions.AddParameter(command, "get_for_all_databases", noDatabases);
            // For example, [3, null, 5] gives "3,5" with get_for_all_databases false, while null
            // or [null] gives "-1" with the flag true.
            DbCommandCustomParametersExtensions.AddCustomParameter(command, "DATABASE_IDS",
                !noDatabases ? string.Join(",", validDatabaseIDs) : "-1");

            // Returns the object_type column of each row as text.
            return command.ExecuteForValues<string>("object_type");
        }
    }
}
