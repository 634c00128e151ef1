/*
 * Declares checks on import interface tables. One method lists database names available for
 * import. A set of methods, each keyed by database name, returns InterfaceTableErrorObject rows
 * for one kind of imported data, such as tables, columns, keys, procedures, triggers, lineage,
 * reports or linked sources. A further method lists names for reporting import, and no member has
 * an async form.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.InterfaceTables;

namespace Brivitro.Data.Base.Interfaces.Select.InterfaceTables
{
    public interface IInterfaceTablesCommands
    {
        List<string> GetDatabaseNamesForImport(DbTransaction transaction = null);
        /// <summary>
        /// Every error query shares this shape, a database name plus an optional transaction. A
        /// caller can take a name from GetDatabaseNamesForImport and run each check with it in
        /// turn.
        /// </summary>
        List<InterfaceTableErrorObject> GetImportTablesTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportColumnsTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportTablesKeysColumnsTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportTablesForeignKeysColumnsTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportProceduresTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportProceduresParametersTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportTriggersTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportDataLineageTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportReportsTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportLinkedSourcesTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportDataLineageProcessesTableErrors(string databaseName, DbTransaction transaction = null);
        /// <summary>
        /// Separate from GetDatabaseNamesForImport above. Both return plain name strings.
        /// </summary>
        List<string> GetDatabaseNamesForReportingImport(DbTransaction transaction = null);
    }
}
