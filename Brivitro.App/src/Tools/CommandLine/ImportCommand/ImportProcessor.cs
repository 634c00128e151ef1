/*
 * Runs one Import command from a command file. It checks the command, loads the documentation to
 * update when one is named, updates the schema filter, applies the source settings and runs a
 * DocumentationImport the way the import screen does. The result is a count of failures kept in a
 * ref counter: each step can increase it, and later steps run only while it is zero.
 * ImportDatabase connects, maps the command's options onto the import parameters through a
 * callback and logs every task that had errors. It always closes the database and SSH connections.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.CustomFields;
using Brivitro.App.Synchronization;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.ImportProgress;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Enums;
using Brivitro.Import.Tools.SqlCommands;
using IExceptionHandler = Brivitro.Import.Interfaces.Exceptions.IExceptionHandler;

namespace Brivitro.App.Tools.CommandLine.ImportCommand
{
    /// <summary>
    /// Imports (or updates) a documentation from its source as an Import command says, through the
    /// import screen's DocumentationImport with the command's options.
    /// </summary>
    internal class ImportProcessor : ProcessorBase
    {
        public ImportProcessor(Tools.Log log, string commandsFilePath)
            : base(log, commandsFilePath)
        {
        }

        /// <summary>
        /// Returns the number of failures, so 0 means success; an invalid or disabled command returns
        /// 1.
        /// </summary>
        protected override int ProcessInternal(CommandBase command, IExceptionHandler exceptionHandler,
            string importFileGeneratedVersion, Form owner = null)
        {
            // Any other command type is rejected as one failure.
            if (!(command is Xml.Import importCommand))
            {
                Log.Write("Command is not valid.");
                return 1;
            }

            // The lambda returns this import's failure count, and the import step runs only when
            // initialization logged no failure.
            return ProcessOnRepository(importCommand, "Import", () =>
            {
                int handlingResultsCount = 0;
                Initialization(importCommand, ref handlingResultsCount);
                if (handlingResultsCount == 0)
                {
                    // The schema filter is updated for the file's generated version before the
                    // import reads the command's filter rules.
                    ImportCommandFiltersUpdater.UpdateSchemaFilter(importCommand, importFileGeneratedVersion);
                    ProcessImport(importCommand, exceptionHandler, owner, ref handlingResultsCount);
                }
                return handlingResultsCount;
            }, owner);
        }

        /// <summary>
        /// Reads the documentation to update; a command without one imports a new documentation.
        /// </summary>
        private void Initialization(Xml.Import importCommand, ref int handlingResultsCount)
        {
            if (importCommand.SourceDatabaseConnection == null)
            {
                Log.Write("Unable to import.", "The source (\"SourceDatabaseConnection\" element in command file) is not set.");
                handlingResultsCount++;
                return;
            }

            if (importCommand.RepositoryDocumentationId != null)
            {
                // The fetched data is wrapped in a row; when the documentation is not found, the
                // row ends up with no Id, which is checked next.
                importCommand.RepositoryDatabaseRow = new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(importCommand.RepositoryDocumentationId.Value));
                if (importCommand.RepositoryDatabaseRow.Id == null)
                {
                    Log.Write("Unable to import.",
                        $"The documentation to update (ID: {importCommand.RepositoryDocumentationId}) not found in {importCommand.RepositoryConnection.GetDatabaseFull()}.");
                    handlingResultsCount++;
                    return;
                }
            }

            Log.Write($"Import: {importCommand.SourceDatabaseConnection.GetDatabaseFull()} => {importCommand.RepositoryConnection.GetDatabaseFull()}");
        }

        private void ProcessImport(Xml.Import command, IExceptionHandler exceptionHandler, Form owner, ref int handlingResultsCount)
        {
            // With no documentation to update, an empty row makes the import create a new
            // documentation.
            var databaseRow = command.RepositoryDatabaseRow ?? new DatabaseRow();
            // The source connection writes its details into the row. A failure here counts as one
            // failure and stops before any connection is tried.
            if (!command.SourceDatabaseConnection.SetDataInDatabaseRow(databaseRow, exceptionHandler))
            {
                handlingResultsCount++;
                return;
            }

            databaseRow.SSHConnectionDetailsJson = command.SourceDatabaseConnection.SSHConnection;
            // The timeout is static and shared by later commands; a missing value turns the
            // timeout off instead of keeping an earlier one.
            if (command.SourceDatabaseConnection.Timeout != null)
            {
                CommandsWithTimeout.Timeout = command.SourceDatabaseConnection.Timeout.Value;
            }
            else
            {
                CommandsWithTimeout.SetNotToUseTimeout();
            }

            // A false import result adds one failure; errors are already logged inside
            // ImportDatabase.
            if (!ImportDatabase(command, databaseRow, exceptionHandler, owner))
            {
                handlingResultsCount++;
            }
        }

        /// <summary>
        /// Connects to the source and imports it into the documentation of the row (a new one when the
        /// row has no id); false when the import did not succeed.
        /// </summary>
        internal bool ImportDatabase(Xml.Import command, DatabaseRow databaseRow, IExceptionHandler exceptionHandler, Form owner = null)
        {
            try
            {
                // Command filter rules replace the row's filter only when present; otherwise the
                // filter already stored on the row stays.
                if (command.FilterRules != null)
                {
                    databaseRow.Filter = command.FilterRules;
                }

                var connectionResult = databaseRow.TryConnection(exceptionHandler);
                if (!connectionResult.IsSuccess)
                {
                    // Throwing sends a connection failure into the catch below, where it is logged
                    // like any other error. The fallback message is used when the result holds no
                    // exception.
                    throw connectionResult.Exception ?? new Exception("Could not connect to the database " + databaseRow.Name + ".");
                }

                var progressService = new ImportProgressService();
                // An execution id marks a scheduled run; without one, the import is recorded as a
                // command-line import.
                var imported = new DocumentationImport(databaseRow, exceptionHandler).Synchronize(new ImportProgressManager(progressService), new BackgroundWorkerManager(null), null,
                    command.ExecutionId.HasValue ? ImportTypeEnum.ImportType.Scheduler : ImportTypeEnum.ImportType.CMD, owner, parameters =>
                    {
                        // The callback fills the import parameters, starting with this
                        // documentation's custom fields, which are matched to the command's
                        // extended properties by custom field id.
                        var customFields = StaticData.UnitOfWork.CustomField.GetDocumentationCustomFields(databaseRow.Id);
                        var extendedProperties = command.ExtendedPropertiesImport?.ExtendedProperties;
                        // When the command lists no extended properties, the Where skips every
                        // field and their stored selection stays. Otherwise a field the command
                        // does not list is deselected.
                        foreach (var customField in customFields.Where(_ => extendedProperties != null))
                        {
                            var extendedProperty = extendedProperties.FirstOrDefault(x => x.CustomFieldId == customField.CustomFieldId);
                            customField.IsSelected = extendedProperty?.IsSelected == true;
                            customField.ExtendedProperty = extendedProperty?.ExtendedProperty;
                        }

                        // If the source cannot import into custom fields, no field is used,
                        // whatever the command selected.
                        var selectedCustomFields = customFields.Where(x => x.IsSelected && databaseRow.DatabaseSupport.CanImportToCustomFields).ToArray();
                        // The command can only switch full import on: false keeps the value the
                        // parameters already had.
                        parameters.FullImport |= command.FullReimport;
                        parameters.UpdateEntireDocumentation = command.UpdateEntireDocumentation;
                        // A null option keeps the parameter's default. Example: ImportReportsUsage
                        // null keeps the default, false turns usage import off.
                        parameters.ImportAutomaticLineage = command.ImportAutomaticLineage ?? parameters.ImportAutomaticLineage;
                        parameters.ImportRowCountAndStatistics = command.ImportBasicStatistics ?? parameters.ImportRowCountAndStatistics;
                        parameters.ImportReportsUsage = command.ImportReportsUsage ?? parameters.ImportReportsUsage;
                        parameters.ImportCopyHistory = command.ImportCopyHistory ?? parameters.ImportCopyHistory;
                        parameters.ObjectsCustomFields = new ObjectsCustomFields(selectedCustomFields);
                        parameters.HasImportUsingCustomFields = selectedCustomFields.Any();
                        parameters.Log = Log;
                    }, command.ExecutionId);
                // Task errors are logged even when the import as a whole reports success.
                foreach (var row in progressService.DataSource.Where(x => x.HasErrors))
                {
                    Log.Write($"{row.TaskString}: {row.ErrorMessages}");
                }

                return imported;
            }
            catch (Exception ex)
            {
                // Any error is logged with the handled exception's message and returned as a
                // failed import instead of being rethrown.
                Log.Write("Unable to import.", GeneralExceptionHandling.Handle(ex, setDefaultHandlingSettings: false, owner: owner).Message);
                return false;
            }
            finally
            {
                // Runs after success and failure alike, so neither the database connection nor the
                // SSH connection stays open.
                databaseRow.CloseConnection();
                databaseRow.CloseSSHConnection();
            }
        }
    }
}
