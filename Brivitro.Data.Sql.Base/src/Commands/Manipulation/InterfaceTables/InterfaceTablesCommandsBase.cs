/*
 * Runs validation commands against a named database and executes each one immediately, with no
 * result returned to the caller. Every command comes from the inherited GetCommand, which receives
 * the running method's MethodInfo and the optional transaction, and every command gets a
 * database_name parameter. Some commands also get lists of object types or subtypes built from
 * SharedObjectTypeEnum and SharedObjectSubtypeEnum. The tables, procedures and reports validations
 * first check the full type list in one command, then issue one command per type carrying that
 * type's subtypes. Passing one transaction to each call lets a caller run a whole sequence inside
 * it.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.InterfaceTables
{
    /// <summary>
    /// Generic over the connection type, which must be a DbConnection with a parameterless
    /// constructor, as CommandsBase requires.
    /// </summary>
    public class InterfaceTablesCommandsBase<ConnectionType>
        : CommandsBase<ConnectionType>, Brivitro.Data.Base.Interfaces.Manipulation.InterfaceTables.IInterfaceTablesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the fixed "Manipulation.InterfaceTables" string to CommandsBase together with the
        /// configuration.
        /// </summary>
        public InterfaceTablesCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Manipulation.InterfaceTables")
        {
        }
        /// <summary>
        /// Sends only database_name. The caller's transaction, or null, goes straight to
        /// GetCommand.
        /// </summary>
        public void ClearInterfaceTablesImportErrors(string databaseName, DbTransaction transaction = null)
        {
            // GetCommand gets the running method's MethodInfo, not a literal name, so renaming
            // this method or moving its body elsewhere changes what GetCommand is asked for. The
            // same holds for every method below.
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
        public void ValidateImportTablesTable(string databaseName, DbTransaction transaction = null)
        {
            // The whole type list is checked in one execution before the loop. If
            // GetTypesStoredInTablesTable yields no types, only this command and the external-id
            // command run.
            string objectTypes = SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable();
            ValidateImportTablesTableTypes(databaseName, objectTypes, transaction);

            var objectTypesEnumerable = SharedObjectTypeEnum.GetTypesStoredInTablesTable();
            foreach (var objectType in objectTypesEnumerable)
            {
                // Builds the subtype list string for this type and the type's text form, then runs
                // one command per type.
                var subtypes = SharedObjectSubtypeEnum.GetListOfSubtypesString(objectType);
                var objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
                // This call passes the transaction argument.
                ValidateImportTablesTableObjectTypeSubtype(databaseName, objectTypeString, subtypes, transaction);
            }
            // Runs last, after the type command and every subtype command have executed.
            ValidateImportTablesTableExternalId(databaseName, transaction);
        }
        private void ValidateImportTablesTableExternalId(string databaseName, DbTransaction transaction = null)
        {
            // Besides database_name, supplies REPORTS_IN_TABLES_TABLE from
            // GetListOfReportTypesStoredInTablesTable. ValidateImportDataLineageTable passes the
            // same value.
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("REPORTS_IN_TABLES_TABLE", GetListOfReportTypesStoredInTablesTable())
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Takes the type list string already built by its caller and passes it unchanged as
        /// OBJECT_TYPES.
        /// </summary>
        private void ValidateImportTablesTableTypes(string databaseName, string objectTypes, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("OBJECT_TYPES", objectTypes)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Sends the type name through AddParameter and the subtype list through
        /// AddCustomParameter, so the two values travel by different paths.
        /// </summary>
        private void ValidateImportTablesTableObjectTypeSubtype(string databaseName, string objectType, string subtypes, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddParameter("object_type", objectType)
                .AddCustomParameter("OBJECT_SUBTYPES", subtypes)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Has the same parameters as the tables and procedures subtype helpers but is a separate
        /// method, so GetCommand receives a different MethodInfo. Only ValidateImportReportsTable
        /// calls it.
        /// </summary>
        private void ValidateImportReportsReportObjectTypeSubtype(string databaseName, string objectType, string subtypes, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddParameter("object_type", objectType)
                .AddCustomParameter("OBJECT_SUBTYPES", subtypes)
                .ExecuteNonQueryManaged();
        }
        public void ValidateImportColumnsTable(string databaseName, DbTransaction transaction = null)
        {
            List<string> items = new List<string>();
            // Each column subtype is turned into its text form as an Item subtype and upper-cased
            // with the invariant culture, so the result does not depend on the current culture.
            items.AddRange(SharedObjectSubtypeEnum.ColumnSubtypes.Select(subtype => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Item, subtype).ToUpperInvariant()));
            var itemTypes = items;

            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("ITEM_TYPES", $"'{string.Join("','", itemTypes)}'" )
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Sends only database_name. Anything further that gets checked comes from the command
        /// GetCommand builds for this method.
        /// </summary>
        public void ValidateImportTablesKeysColumnsTable(string databaseName, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Sends only database_name, the same as the keys-columns check above.
        /// </summary>
        public void ValidateImportTablesForeignKeysColumnsTable(string databaseName, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
        public void ValidateImportProceduresTable(string databaseName, DbTransaction transaction = null)
        {
            // Follows the same type-then-subtype sequence as ValidateImportTablesTable, but adds
            // no external-id step at the end.
            string objectTypes = SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable();
            ValidateImportProceduresTableTypes(databaseName, objectTypes, transaction);

            var objectTypesEnumerable = SharedObjectTypeEnum.GetTypesStoredInProceduresTable();
            foreach (var objectType in objectTypesEnumerable)
            {
                var subtypes = SharedObjectSubtypeEnum.GetListOfSubtypesString(objectType);
                var objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
                // This call passes the transaction argument.
                ValidateImportProceduresTableObjectTypeSubtype(databaseName, objectTypeString, subtypes, transaction);
            }
        }
        /// <summary>
        /// Uses the same OBJECT_TYPES parameter name as the tables helper, but a different
        /// MethodInfo.
        /// </summary>
        private void ValidateImportProceduresTableTypes(string databaseName, string objectTypes, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("OBJECT_TYPES", objectTypes)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Called once per procedure type, with that type's subtype list.
        /// </summary>
        private void ValidateImportProceduresTableObjectTypeSubtype(string databaseName, string objectType, string subtypes, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddParameter("object_type", objectType)
                .AddCustomParameter("OBJECT_SUBTYPES", subtypes)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Sends only database_name.
        /// </summary>
        public void ValidateImportProceduresParametersTable(string databaseName, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
        public void ValidateImportTriggersTable(string databaseName, DbTransaction transaction = null)
        {
            // Uses the same transform as the column check, but as Trigger subtypes. The sequence
            // is lazy and is only evaluated when string.Join runs below. An empty subtype set
            // again gives two single quotes.
            var triggersTypes = SharedObjectSubtypeEnum.TriggerSubtypes.Select(subtype => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Trigger, subtype).ToUpperInvariant());

            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("TRIGGER_TYPES", $"'{string.Join("','", triggersTypes)}'")
                .ExecuteNonQueryManaged();
        }
        public void ValidateImportDataLineageTable(string databaseName, DbTransaction transaction = null)
        {
            // Passes four type lists through AddCustomParameter, fetching each one here with a
            // fresh call. Nothing is reused from the tables, procedures or reports validations.
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .AddCustomParameter("REPORTS_IN_TABLES_TABLE", GetListOfReportTypesStoredInTablesTable())
                .ExecuteNonQueryManaged();
        }
        public void ValidateImportReportsTable(string databaseName, DbTransaction transaction = null)
        {
            // Unlike the tables and procedures checks, this type check is built inline rather than
            // in a helper, and its list goes under the name TYPES, not OBJECT_TYPES.
            string objectTypes = SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable();
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("TYPES", objectTypes)
                .ExecuteNonQueryManaged();

            // After the inline type check has executed, runs one subtype command per report type.
            // No types means no further commands.
            var objectTypesEnumerable = SharedObjectTypeEnum.GetTypesStoredInReportsTable();
            foreach (var objectType in objectTypesEnumerable)
            {
                var subtypes = SharedObjectSubtypeEnum.GetListOfSubtypesString(objectType);
                var objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
                // This call passes the transaction argument.
                ValidateImportReportsReportObjectTypeSubtype(databaseName, objectTypeString, subtypes, transaction);
            }
        }
        /// <summary>
        /// Sends only database_name.
        /// </summary>
        public void ValidateImportLinkedSourcesTable(string databaseName, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Sends only database_name.
        /// </summary>
        public void ValidateImportDataLineageProcessesTable(string databaseName, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// No error data comes from the caller. Only database_name is sent, so any rows inserted
        /// are decided by the command itself.
        /// </summary>
        public void InsertErrorsIntoImportErrorsTable(string databaseName, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
    }
}
