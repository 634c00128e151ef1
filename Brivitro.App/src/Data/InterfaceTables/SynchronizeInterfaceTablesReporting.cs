/*
 * Reads reporting interface-table objects for a synchronization run: it first validates the import
 * tables, then turns each row of a SQL Server query result into one object. Columns and parameters
 * are fetched through the base import only when a query is supplied, so leaving either query empty
 * skips that step. Errors during validation and while reading objects are not thrown; they go to
 * the optional exception handler and come back as a failed result. A cancel flag on the shared
 * synchronization parameters is checked between rows.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Tools;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Brivitro.App.Data.InterfaceTables
{
    public class SynchronizeInterfaceTablesReporting : SynchronizeInterfaceTables
    {
        /// <summary>
        /// Built once in the constructor from the same parameters given to the base class, so every
        /// read of Commands returns this one instance.
        /// </summary>
        private readonly SynchronizeInterfaceTablesReportingQueryCommands commands;

        public override SynchronizeInterfaceTablesReportingQueryCommands Commands => commands;

        public SynchronizeInterfaceTablesReporting(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeInterfaceTablesReportingQueryCommands(synchronizeParameters);
        }

        protected override DatabaseType DatabaseType => DatabaseType.InterfaceTablesReporting;

        public override bool PreCmdImportOperations()
        {
            // The result is the reporting validation of the import tables for the database being
            // imported. Any exception is passed to ExceptionHandler, or dropped when no handler is
            // set, and the step then returns false.
            try
            {
                return App.StaticData.UnitOfWork.InterfaceTables.ValidateAllImportTablesForReportingImport(
                    DatabaseNameToImport, ExceptionHandler);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }
        }

        public override ObjectsSynchronizationResult GetObjects(Brivitro.Import.Models.ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> syncObjects = new List<ObjectSynchronizationObject>();
            try
            {
                // A null, empty or whitespace-only query counts as a successful step with an empty
                // object list, and no command is opened.
                if (String.IsNullOrWhiteSpace(query.Query))
                {
                    return new ObjectsSynchronizationResult(true, syncObjects);
                }

                using (SqlCommand command = Brivitro.Import.Tools.SqlCommands.CommandsWithTimeout.SqlServer(query.Query, Connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Cancellation is checked before each row becomes an object. On
                            // cancel, the rows already read are discarded and a failed result
                            // without objects is returned.
                            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            {
                                return new ObjectsSynchronizationResult(false);
                            }

                            // GetCustomFieldsData is called once per row, and its result goes to
                            // each new object along with the reader positioned on that row.
                            syncObjects.Add(new ObjectSynchronizationForInterfaceTablesReportObject(reader, GetCustomFieldsData()));
                        }

                        return new ObjectsSynchronizationResult(true, syncObjects);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while running the command or reading rows yields a failed result, and
                // the objects collected so far are not returned.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }
        }

        public override Brivitro.Import.Models.SynchronizationResults.ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            var columnsSynchronizeObjects = new List<Model.Data.Tables.Columns.ColumnSynchronizationObject>();

            // this import step is optional
            if (!String.IsNullOrEmpty(query))
            {
                return base.GetColumns(query, objectsToSynchronize);
            }            

            return new Brivitro.Import.Models.SynchronizationResults.ColumnsSynchronizationResult(true, columnsSynchronizeObjects);
        }

        public override Brivitro.Import.Models.SynchronizationResults.ParametersSynchronizationResult GetParameters(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            // this import step is optional
            if (String.IsNullOrEmpty(query))
            {
                return new Brivitro.Import.Models.SynchronizationResults.ParametersSynchronizationResult(true);
            }

            return base.GetParameters(query, objectsToSynchronize, canReadParameters);
        }

        public override List<Classes.Synchronize.DataLineage.DataProcessRow> GetDataLineage(UserControls.DataLineage.DataLineageCache dataLineageCache, System.Threading.CancellationToken cancellationToken)
        {
            return base.GetDataLineage(dataLineageCache, cancellationToken);
        }
    }
}
