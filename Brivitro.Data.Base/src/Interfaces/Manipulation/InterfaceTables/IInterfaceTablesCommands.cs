/*
 * Declares commands that clear import errors, validate the import tables, and insert errors into
 * the import errors table, all for one database. Every method is keyed by a database name string
 * rather than an id and returns nothing, so no validation result comes back to the caller.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.InterfaceTables
{
    public interface IInterfaceTablesCommands
    {
        void ClearInterfaceTablesImportErrors(string databaseName, DbTransaction transaction = null);
        /// <summary>
        /// Each Validate command covers one import table: tables, columns, key columns, foreign key
        /// columns, procedures, procedure parameters, triggers, data lineage, reports, linked
        /// sources or lineage processes.
        /// </summary>
        void ValidateImportTablesTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportColumnsTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportTablesKeysColumnsTable(string databaseName, DbTransaction transaction = null);

        void ValidateImportTablesForeignKeysColumnsTable(string databaseName,
            DbTransaction transaction = null);

        void ValidateImportProceduresTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportProceduresParametersTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportTriggersTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportDataLineageTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportReportsTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportLinkedSourcesTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportDataLineageProcessesTable(string databaseName, DbTransaction transaction = null);
        /// <summary>
        /// Takes only the database name and no error data, so the errors it inserts do not come
        /// from the caller's arguments.
        /// </summary>
        void InsertErrorsIntoImportErrorsTable(string databaseName, DbTransaction transaction = null);
    }
}
