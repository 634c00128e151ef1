/*
 * Runs the command-line lookups refresh. It checks the command's type and enabled flag, then loads
 * the repository documentation row and connects to the source database. After that it asks the
 * lookups service to refresh lookup values for that row. Failures are counted into a
 * handling-results total, which is the return value, with zero meaning success. Handling results
 * stored in GeneralHandlingSupport are logged and cleared after processing and again in the
 * finally block, followed by the elapsed time and a success or failure line.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Lookups;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Import.Interfaces.Exceptions;
using IExceptionHandler = Brivitro.Import.Interfaces.Exceptions.IExceptionHandler;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Tools.CommandLine.RefreshLookupsCommand
{
    internal class RefreshLookupsProcessor : ProcessorBase
    {
        public RefreshLookupsProcessor(Tools.Log log, string commandsFilePath)
            : base(log, commandsFilePath)
        {
        }
        /// <summary>
        /// Returns 1 straight away for a command of the wrong type or a disabled command; these
        /// returns sit outside the try, so no elapsed time or final status is logged for them.
        /// Otherwise it returns the accumulated failure count.
        /// </summary>
        protected override int ProcessInternal(CommandBase command,
            IExceptionHandler exceptionHandler,
            string importFileGeneratedVersion,
            Form owner = null)        
        {
            int handlingResultsCount = 0;

            if (!(command is RefreshLookups refreshLookupsForExportCommand))
            {
                Log.Write("Command is not valid.");
                return 1;
            }
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            if (!command.IsEnabled)
            {
                Log.Write("Command is not enabled.");
                return 1;
            }
            // Stays true until Initialization has succeeded, and is passed to
            // GeneralExceptionHandling.Handle so exceptions thrown before and during processing
            // are handled with different settings.
            bool setDefaultHandlingSettings = true;
   
            try
            {                
                if (InitializeRepository(command as RepositoryDocumentationCommandBase))
                {
                    // Initialization adds one to the count when the documentation ID is missing or
                    // its row is not found, so a nonzero count here means the refresh is skipped.
                    Initialization(refreshLookupsForExportCommand, ref handlingResultsCount);
                    if (handlingResultsCount == 0)
                    {
                        setDefaultHandlingSettings = false;
                        ProcessRefreshLookups(refreshLookupsForExportCommand, exceptionHandler, ref handlingResultsCount);
                        // Results stored during processing are logged and cleared here so the same
                        // logging in the finally block does not count them a second time.
                        handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
                        GeneralHandlingSupport.ClearStoredHandlingResults();
                    }
                    else
                    {
                        handlingResultsCount++;
                    }
                }
                else
                {
                    // InitializeRepository returned false; counting one failure makes the final
                    // log report a failed refresh.
                    handlingResultsCount++;
                }
            }
            catch (Exception ex)
            {
                // The exception becomes a stored handling result, which the finally block logs and
                // counts along with any others.
                GeneralHandlingSupport.StoreResult(GeneralExceptionHandling.Handle(ex,
                    setDefaultHandlingSettings: setDefaultHandlingSettings, owner: owner));
                handlingResultsCount++;
            }
            finally
            {
                // Picks up results stored by the catch block or left over by an exception thrown
                // before the logging above.
                handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
                GeneralHandlingSupport.ClearStoredHandlingResults();

                stopWatch.Stop();
                Log.WriteSimple($"Elapsed time: {stopWatch.Elapsed:hh\\:mm\\:ss}.");
                if (handlingResultsCount > 0)
                {
                    Log.Write("Lookups refresh failed.");
                }
                else
                {
                    Log.Write("Lookups refreshed successfully.");
                }
            }

            return handlingResultsCount;
        }

        /// <summary>
        /// Example: with RepositoryDocumentationId set to 5 but no row with that ID in the
        /// repository, the row's Id is null, so a message naming ID 5 and the repository database
        /// is logged and the count goes from 0 to 1.
        /// </summary>
        private void Initialization(RefreshLookups importCommand, ref int handlingResultsCount)
        {
            if (importCommand?.RepositoryDocumentationId != null)
            {
                importCommand.RepositoryDatabaseRow = new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(importCommand.RepositoryDocumentationId.Value));

                if (importCommand.RepositoryDatabaseRow?.Id != null)
                {
                    Log.Write($"Refresh lookups: {importCommand.SourceDatabaseConnection.GetDatabaseFull()} => {importCommand.RepositoryConnection.GetDatabaseFull()}");
                }
                else
                {
                    Log.Write("Unable to refresh lookups.", 
                       $"The documentation for refreshing lookups (ID: {importCommand?.RepositoryDocumentationId}) " +
                        $"not found in {importCommand.RepositoryConnection.GetDatabaseFull()}.",
                        "Refresh lookups failed.");
                    handlingResultsCount++;
                }
            }
            else
            {
                Log.Write("Unable to refresh lookups.", 
                    "The documentation for refreshing lookups (\"RepositoryDocumentationId\" element in command file) is not set.");
                handlingResultsCount++;
            }
        }

        /// <summary>
        /// Reloads the documentation row when it is missing, so the method does not depend on
        /// Initialization having run. With no ID at all, an empty row is used instead.
        /// </summary>
        private void ProcessRefreshLookups(RefreshLookups command,
            IExceptionHandler exceptionHandler, ref int handlingResultsCount)
        {
            if (command?.RepositoryDatabaseRow is null)
            {
                if (command.RepositoryDocumentationId != null)
                {
                    command.RepositoryDatabaseRow =
                        new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(command.RepositoryDocumentationId.Value));
                }
                else
                {
                    command.RepositoryDatabaseRow = new DatabaseRow();
                }
            }          
        
            // Copies the source connection's settings into the row; a false result counts one
            // failure and returns without throwing.
            if (!command.SourceDatabaseConnection.SetDataInDatabaseRow(command.RepositoryDatabaseRow, exceptionHandler))
            {
                handlingResultsCount++;
                return;
            }
        

            command.RepositoryDatabaseRow.SSHConnectionDetailsJson = command.SourceDatabaseConnection.SSHConnection;
            // The source connection's timeout, when set, applies to SQL commands run afterwards;
            // without one, timeout use is switched off.
            if (command.SourceDatabaseConnection.Timeout != null)
            {
                CommandsWithTimeout.Timeout = command.SourceDatabaseConnection.Timeout.Value;
            }
            else
            {
                CommandsWithTimeout.SetNotToUseTimeout();
            }

            // A failed connection is thrown rather than counted, so ProcessInternal's catch turns
            // it into one handling result.
            var result = command.RepositoryDatabaseRow.TryConnection(exceptionHandler);
            if (!result.IsSuccess)
            {
                if (result.Exception != null)
                {
                    throw result.Exception;
                }
                else
                {
                    throw new Exception("Could not connect to the database " + command.RepositoryDatabaseRow.Name + ".");
                }
            }
            var dataProfilingManagerService = new DataProfilingManagerService();
            var dataProfilingService = new DataProfilingService(StaticData.UnitOfWork, dataProfilingManagerService, new ColumnProfilingTypeConverter());
            dataProfilingService.RefreshDataProfilingKillerSwitchMode();
            var lookupsService = new LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService); 
          

            // Blocking on Result waits for the async refresh; an exception it raises arrives
            // wrapped in an AggregateException and is caught by ProcessInternal.
            Result refreshLookupsResult = lookupsService.RefreshLookupsValuesByDatabaseIdAsync(
                command.RepositoryDatabaseRow, new NoHandlingHandler(), Log).Result;

            if (!refreshLookupsResult.IsSuccess)
            {
                // Only the first error's message is carried into the thrown exception; any further
                // errors are not reported.
                throw new Exception(refreshLookupsResult.Errors.First().Message);
            }
        }
    }
}
