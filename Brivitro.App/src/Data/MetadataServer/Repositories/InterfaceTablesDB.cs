/*
 * Every public method hands one command-layer call to one of two private wrappers. Run is for
 * commands: it returns true or false and reports failures to an optional IImportExceptionHandler.
 * Read is for queries: it returns the result, or null after GeneralExceptionHandling has reported
 * the error. The two combined checks chain the single-table checks with short-circuit && in a
 * fixed order. The two combined error reads run all their queries inside a single Read, so one
 * failing query discards the errors already gathered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Import.Interfaces;
using Brivitro.Model.Data.InterfaceTables;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;

    /// <summary>
    /// Checks the interface (import) tables of a database named in them and reads the errors the
    /// checks found, through the shared command layer of the repository context. A check that
    /// fails is reported through the exception handler and gives false; a read that fails is
    /// reported to the user through the owner form and gives null. The database import checks the
    /// tables, columns, keys, procedures, parameters, triggers and data lineage tables; the
    /// reporting import checks the reports, columns, linked sources, data lineage and data
    /// lineage processes tables.
    /// </summary>
    public sealed class InterfaceTablesDB : Repository, IInterfaceTablesDB
    {
        public InterfaceTablesDB(RepositoryDbContext context) : base(context)
        {
        }

        /// <summary>
        /// As with every command method here, true means only that the command did not throw. With
        /// a null exceptionHandler, a failure leaves no trace except the false result.
        /// </summary>
        public bool ClearInterfaceTablesImportErrors(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ClearInterfaceTablesImportErrors(databaseName), exceptionHandler,
                "Error while clearing the import errors of the interface tables");
        }

        public bool InsertErrorsIntoImportErrorsTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            // Its result and its failure reporting come from Run in the same way as clearing, and
            // nothing here ties the two calls to an order.
            return Run(() => Commands.Manipulation.InterfaceTables.InsertErrorsIntoImportErrorsTable(databaseName), exceptionHandler,
                "Error while saving the import errors of the interface tables");
        }

        /// <summary>
        /// Stops at the first table whose check fails.
        /// </summary>
        public bool ValidateAllImportTables(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            // The order sets what is skipped. For example, if the columns check fails, the keys,
            // foreign keys, procedures, parameters, triggers and lineage checks never run, and the
            // handler has seen only that one error.
            return ValidateImportTablesTable(databaseName, exceptionHandler)
                && ValidateImportColumnsTable(databaseName, exceptionHandler)
                && ValidateImportTablesKeysColumnsTable(databaseName, exceptionHandler)
                && ValidateImportTablesForeignKeysColumnsTable(databaseName, exceptionHandler)
                && ValidateImportProceduresTable(databaseName, exceptionHandler)
                && ValidateImportProceduresParametersTable(databaseName, exceptionHandler)
                && ValidateImportTriggersTable(databaseName, exceptionHandler)
                && ValidateImportDataLineageTable(databaseName, exceptionHandler);
        }

        /// <summary>
        /// Stops at the first table whose check fails.
        /// </summary>
        public bool ValidateAllImportTablesForReportingImport(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            // The columns and data lineage checks are shared with the database import chain. The
            // reports, linked sources and lineage processes checks are private and are reached
            // only through this chain.
            return ValidateImportReportsTable(databaseName, exceptionHandler)
                && ValidateImportColumnsTable(databaseName, exceptionHandler)
                && ValidateImportLinkedSourcesTable(databaseName, exceptionHandler)
                && ValidateImportDataLineageTable(databaseName, exceptionHandler)
                && ValidateImportDataLineageProcessesTable(databaseName, exceptionHandler);
        }

        public bool ValidateImportColumnsTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            // Every single-table check passes the same error text, so the handler's message does
            // not say which table failed; only the exception itself can.
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportColumnsTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public bool ValidateImportDataLineageTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportDataLineageTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public bool ValidateImportProceduresParametersTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportProceduresParametersTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public bool ValidateImportProceduresTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportProceduresTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public bool ValidateImportTablesForeignKeysColumnsTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportTablesForeignKeysColumnsTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public bool ValidateImportTablesKeysColumnsTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportTablesKeysColumnsTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public bool ValidateImportTablesTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportTablesTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public bool ValidateImportTriggersTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportTriggersTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        private bool ValidateImportReportsTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            // Private, like the other two reporting-only checks, and called only from
            // ValidateAllImportTablesForReportingImport.
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportReportsTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        private bool ValidateImportLinkedSourcesTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportLinkedSourcesTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        private bool ValidateImportDataLineageProcessesTable(string databaseName, IImportExceptionHandler exceptionHandler)
        {
            return Run(() => Commands.Manipulation.InterfaceTables.ValidateImportDataLineageProcessesTable(databaseName), exceptionHandler,
                "Error while checking the interface table");
        }

        public List<string> GetDatabaseNamesForImport(Form owner = null)
        {
            // Null means the read failed, while an empty list means the query found no database
            // names.
            return Read(() => Commands.Select.InterfaceTables.GetDatabaseNamesForImport(), owner);
        }

        public List<string> GetDatabaseNamesForReportingImport(Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetDatabaseNamesForReportingImport(), owner);
        }

        /// <summary>
        /// The errors of every table the database import checks, table after table.
        /// </summary>
        public List<InterfaceTableErrorObject> GetAllImportErrors(string databaseName, Form owner = null)
        {
            // All eight queries run inside one Read. A query that returns null is skipped, but an
            // exception in any of them throws away every list already read and gives null. For
            // example, if tables gives 2 errors, columns gives 3, keys gives null and the rest are
            // empty, the result holds 5 errors with the table errors first.
            return Read(() => new[]
            {
                Commands.Select.InterfaceTables.GetImportTablesTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportColumnsTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportTablesKeysColumnsTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportTablesForeignKeysColumnsTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportProceduresTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportProceduresParametersTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportTriggersTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportDataLineageTableErrors(databaseName)
            }.Where(errors => errors != null).SelectMany(errors => errors).ToList(), owner);
        }

        /// <summary>
        /// The errors of every table the reporting import checks, table after table.
        /// </summary>
        public List<InterfaceTableErrorObject> GetReportsImportErrors(string databaseName, Form owner = null)
        {
            // This uses the same pattern as GetAllImportErrors over the five reporting tables, in
            // the reporting check chain's order.
            return Read(() => new[]
            {
                Commands.Select.InterfaceTables.GetImportReportsTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportColumnsTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportLinkedSourcesTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportDataLineageTableErrors(databaseName),
                Commands.Select.InterfaceTables.GetImportDataLineageProcessesTableErrors(databaseName)
            }.Where(errors => errors != null).SelectMany(errors => errors).ToList(), owner);
        }

        public List<InterfaceTableErrorObject> GetImportColumnsTableErrors(string databaseName, Form owner = null)
        {
            // Unlike the combined reads, the single-table reads do not filter nulls, so a null
            // list from the query is returned as it is.
            return Read(() => Commands.Select.InterfaceTables.GetImportColumnsTableErrors(databaseName), owner);
        }

        public List<InterfaceTableErrorObject> GetImportDataLineageTableErrors(string databaseName, Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetImportDataLineageTableErrors(databaseName), owner);
        }

        public List<InterfaceTableErrorObject> GetImportProceduresParametersTableErrors(string databaseName, Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetImportProceduresParametersTableErrors(databaseName), owner);
        }

        public List<InterfaceTableErrorObject> GetImportProceduresTableErrors(string databaseName, Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetImportProceduresTableErrors(databaseName), owner);
        }

        public List<InterfaceTableErrorObject> GetImportTablesForeignKeysColumnsTableErrors(string databaseName, Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetImportTablesForeignKeysColumnsTableErrors(databaseName), owner);
        }

        public List<InterfaceTableErrorObject> GetImportTablesKeysColumnsTableErrors(string databaseName, Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetImportTablesKeysColumnsTableErrors(databaseName), owner);
        }

        public List<InterfaceTableErrorObject> GetImportTablesTableErrors(string databaseName, Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetImportTablesTableErrors(databaseName), owner);
        }

        public List<InterfaceTableErrorObject> GetImportTriggersTableErrors(string databaseName, Form owner = null)
        {
            return Read(() => Commands.Select.InterfaceTables.GetImportTriggersTableErrors(databaseName), owner);
        }

        private static bool Run(Action command, IImportExceptionHandler exceptionHandler, string errorMessage)
        {
            try
            {
                // The lambdas capture databaseName, so the command runs with the caller's argument
                // at this point.
                command();
                return true;
            }
            catch (Exception ex)
            {
                // The null-conditional call lets callers pass no handler, and false is returned
                // either way.
                exceptionHandler?.Handle(ex, errorMessage);
                return false;
            }
        }

        /// <summary>
        /// The class constraint allows null as the failure value. A query that itself returns null
        /// gives the same null, so callers cannot tell the two cases apart.
        /// </summary>
        private static T Read<T>(Func<T> query, Form owner) where T : class
        {
            try
            {
                return query();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while reading the interface tables", owner);
                return null;
            }
        }
    }
}
