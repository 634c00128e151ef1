/*
 * Removes every interface-table import row tied to one database name and commits the removal as a
 * single save on a shared unit of work. Delete runs eleven private helpers in a fixed order,
 * starting with data lineage processes and lineage and ending with tables, then calls Save once.
 * If any helper or the save throws, the error is reported, pending changes are rejected and false
 * is returned. Each helper reads all rows of one import kind, keeps those whose name matches,
 * collects their ids into a list, and queues a delete for each id.
 */
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.Tools.Exceptions;
using System;
using System.Windows.Forms;
using System.Linq;

namespace Brivitro.App.Data.MetadataServer.Services
{
    public class InterfaceTablesService: IInterfaceTablesService
    {
        /// <summary>
        /// Deletes queued by the helpers build up here and stay pending until Delete calls Save or
        /// RejectChanges, so all eleven kinds succeed or are dropped together.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public InterfaceTablesService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns true once every helper and the save have finished, and false after any
        /// exception. The owner form is passed only to the error handler.
        /// </summary>
        public bool Delete(string databaseName, Form owner = null)
        {
            try
            {
                // Columns, key columns, triggers and the other dependent kinds are removed before
                // the tables themselves, which come last; reordering changes which rows are queued
                // first.
                DeleteImportDataLineageProcesses(databaseName);
                DeleteImportDataLineage(databaseName);
                DeleteImportLinkedSources(databaseName);
                DeleteImportReports(databaseName);
                DeleteImportParameters(databaseName);
                DeleteImportProcedures(databaseName);
                DeleteImportTablesForeignKeysColumns(databaseName);
                DeleteImportTablesKeysColumns(databaseName);
                DeleteImportTriggers(databaseName);
                DeleteImportColumns(databaseName);
                DeleteImportTable(databaseName);

                // A database name that matches no rows queues nothing, so this save has no deletes
                // to commit.
                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                // The error is reported first, then pending deletes are discarded, so queued
                // removals from earlier helpers are not saved later by another caller.
                GeneralExceptionHandling.Handle(ex, "Error while removing data from interface tables:", owner);
                unitOfWork.RejectChanges();

                return false;
            }

            return true;
        }

        private void DeleteImportTable(string databaseName)
        {
            // ToList copies the ids before any Delete runs, so the loop does not read the
            // repository query while it is being changed. For example, three rows named "Sales"
            // give a three-item list and three Delete calls.
            var idsToDelete = unitOfWork.InterfaceTablesImportTables
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x=>x.ImportTableId)
                        .ToList();

            // Each Delete only queues a removal by id; nothing is written until Save in Delete.
            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportTables.Delete(id);
            }
        }
        private void DeleteImportColumns(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportColumns
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportColumnId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportColumns.Delete(id);
            }
        }
        /// <summary>
        /// Same pattern as the table and column helpers, keyed on ImportTriggerId.
        /// </summary>
        private void DeleteImportTriggers(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportTriggers
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportTriggerId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportTriggers.Delete(id);
            }
        }

        private void DeleteImportTablesKeysColumns(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportTablesKeysColumns
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportTablesKeysColumnId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportTablesKeysColumns.Delete(id);
            }
        }

        /// <summary>
        /// Foreign-key columns are deleted before plain key columns, as in the call order in
        /// Delete.
        /// </summary>
        private void DeleteImportTablesForeignKeysColumns(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportTablesForeignKeysColumns
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportTablesForeignKeysColumnId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportTablesForeignKeysColumns.Delete(id);
            }
        }
        private void DeleteImportProcedures(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportProcedures
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportProcedureId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportProcedures.Delete(id);
            }
        }

        /// <summary>
        /// Parameters are queued before procedures.
        /// </summary>
        private void DeleteImportParameters(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportParameters
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportParameterId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportParameters.Delete(id);
            }
        }
        private void DeleteImportReports(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportReports
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportReportId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportReports.Delete(id);
            }
        }
        /// <summary>
        /// Linked sources match on DatabaseName like most helpers, unlike the two lineage helpers
        /// below.
        /// </summary>
        private void DeleteImportLinkedSources(string databaseName)
        {
            var idsToDelete = unitOfWork.InterfaceTablesImportLinkedSources
                        .GetAll()
                        .Where(x => x.DatabaseName == databaseName)
                        .Select(x => x.ImportLinkedSourceId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportLinkedSources.Delete(id);
            }
        }

        private void DeleteImportDataLineage(string databaseName)
        {
            // Lineage rows match on ProcessorDatabaseName, not DatabaseName, so a row is removed
            // only when its processor database matches the given name.
            var idsToDelete = unitOfWork.InterfaceTablesImportDataLineage
                        .GetAll()
                        .Where(x => x.ProcessorDatabaseName == databaseName)
                        .Select(x => x.ImportDataLineageId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportDataLineage.Delete(id);
            }
        }

        private void DeleteImportDataLineageProcesses(string databaseName)
        {
            // Lineage processes use the same ProcessorDatabaseName match and are the first kind
            // Delete queues.
            var idsToDelete = unitOfWork.InterfaceTablesImportDataLineageProcesses
                        .GetAll()
                        .Where(x => x.ProcessorDatabaseName == databaseName)
                        .Select(x => x.ImportDataLineageProcessId)
                        .ToList();

            foreach (var id in idsToDelete)
            {
                unitOfWork.InterfaceTablesImportDataLineageProcesses.Delete(id);
            }
        }
    }
}
