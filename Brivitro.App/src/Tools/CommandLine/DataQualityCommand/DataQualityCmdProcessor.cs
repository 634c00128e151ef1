/*
 * Runs one data quality command read from a command file. ProcessInternal checks the command's
 * type and enabled flag and opens the repository. Initialization then loads the documentation row,
 * and ProcessDataQuality sets up and tests the source connection before handing the work to
 * DataQualityProcessor. Failures are counted in handlingResultsCount, which is passed by ref
 * through the helpers and returned, so zero means success. Handling results stored in
 * GeneralHandlingSupport are logged and cleared, and each logged result adds to the count.
 */
#nullable enable

using System;
using System.Diagnostics;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataQuality.Services;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.DataQuality.Services;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Log = Brivitro.App.Tools.CommandLine.Tools.Log;

namespace Brivitro.App.Tools.CommandLine.DataQualityCommand;

internal class DataQualityCmdProcessor : ProcessorBase
{
    public DataQualityCmdProcessor(Tools.Log log, string commandsFilePath)
        : base(log, commandsFilePath)
    {
    }

    protected override int ProcessInternal(CommandBase? command, IExceptionHandler exceptionHandler,
        string importFileGeneratedVersion, Form? owner = null)
    {
        int handlingResultsCount = 0;
        // The cast yields null both for a null command and for any other command type, and either
        // case returns 1.
        var dataQualityCommand = command as Xml.DataQuality;
        if (dataQualityCommand == null)
        {
            Log.Write("Command is not valid.");
            return 1;
        }

        var stopwatch = new Stopwatch();
        stopwatch.Start();
        // This return happens before the try block, so no elapsed time and no success or failure
        // line is logged for a disabled command.
        if (!command!.IsEnabled)
        {
            Log.Write("Command is not enabled.");
            return 1;
        }

        // Stays true until the data quality run itself starts, and is passed to
        // GeneralExceptionHandling.Handle for any exception caught below.
        bool allowCancel = true;
        try
        {
            if (!InitializeRepository(command as RepositoryDocumentationCommandBase, null))
            {
                handlingResultsCount++;
            }
            else
            {
                Initialization(dataQualityCommand, ref handlingResultsCount);
                // Initialization has already counted its own failure, and this adds one more. For
                // example, a missing documentation ID yields 1 + 1 = 2.
                if (handlingResultsCount > 0)
                {
                    handlingResultsCount++;
                }
                else
                {
                    allowCancel = false;
                    ProcessDataQuality(dataQualityCommand, exceptionHandler, ref handlingResultsCount);
                    // LogHandlingResults returns a number that is added to the failure count, so
                    // stored results make the run fail.
                    handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
                    GeneralHandlingSupport.ClearStoredHandlingResults();
                }
            }
        }
        catch (Exception ex)
        {
            GeneralHandlingSupport.StoreResult(GeneralExceptionHandling.Handle(
                ex,
                HandlingMethodEnumeration.HandlingMethod.All,
                allowCancel,
                owner));
            handlingResultsCount++;
        }
        finally
        {
            // Runs on every path that enters the try block, including after the catch has stored a
            // result. Because the try block clears what it logs, results are not logged twice.
            handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
            GeneralHandlingSupport.ClearStoredHandlingResults();

            stopwatch.Stop();
            Log.WriteSimple(string.Empty);
            // The hh:mm:ss format shows 75 seconds as 00:01:15. Whole days are not shown.
            Log.WriteSimple("Elapsed time: " +
                            stopwatch.Elapsed.ToString(@"hh\:mm\:ss") + ".");
            if (handlingResultsCount > 0)
            {
                Log.Write("Data Quality failed.");
            }
            else
            {
                Log.Write("Data Quality succeeded.");
            }
        }

        return handlingResultsCount;
    }

    /// <summary>
    /// Fetches the documentation row by RepositoryDocumentationId and keeps it on the command for
    /// ProcessDataQuality. The row counts as found only when its Id is set.
    /// </summary>
    private void Initialization(Xml.DataQuality dataQualityCommand, ref int handlingResultsCount)
    {
        if (dataQualityCommand?.RepositoryDocumentationId != null)
        {
            dataQualityCommand.RepositoryDatabaseRow =
                new DatabaseRow(
                    StaticData.UnitOfWork.Database.GetDataById(dataQualityCommand.RepositoryDocumentationId.Value));

            if (dataQualityCommand.RepositoryDatabaseRow?.Id != null)
            {
                Log.Write("Data Quality: " + dataQualityCommand.SourceDatabaseConnection.GetDatabaseFull() +
                          " => " + dataQualityCommand.RepositoryConnection.GetDatabaseFull());
            }
            else
            {
                Log.Write("Unable to perform Data Quality.",
                    "The documentation for Data Quality " +
                    "(ID: " + dataQualityCommand?.RepositoryDocumentationId + ") " +
                    "not found in " + dataQualityCommand.RepositoryConnection.GetDatabaseFull() + ".",
                    "Data Quality failed.");
                handlingResultsCount++;
            }
        }
        else
        {
            Log.Write("Unable to perform Data Quality.",
                "The documentation for Data Quality (\"RepositoryDocumentationId\" element in command file) is not set.");
            handlingResultsCount++;
        }
    }

    private void ProcessDataQuality(Xml.DataQuality command, IExceptionHandler exceptionHandler,
        ref int handlingResultsCount)
    {
        try
        {
            // The row is built here only if Initialization has not already set it. With no ID, an
            // empty DatabaseRow is used instead.
            command.RepositoryDatabaseRow ??= command.RepositoryDocumentationId != null
                ? new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(command.RepositoryDocumentationId.Value))
                : new DatabaseRow();
            // A false result is counted and the method returns. The finally block still closes the
            // row's connection.
            if (!command.SourceDatabaseConnection.SetDataInDatabaseRow(command.RepositoryDatabaseRow, exceptionHandler))
            {
                handlingResultsCount++;
                return;
            }

            command.RepositoryDatabaseRow.SSHConnectionDetailsJson = command.SourceDatabaseConnection.SSHConnection;

            // CommandsWithTimeout.Timeout is static, so this setting also applies to any code that
            // uses it afterwards.
            if (command.SourceDatabaseConnection.Timeout != null)
            {
                CommandsWithTimeout.Timeout = command.SourceDatabaseConnection.Timeout.Value;
            }
            else
            {
                CommandsWithTimeout.SetNotToUseTimeout();
            }

            ConnectionResult connectionResult = command.RepositoryDatabaseRow.TryConnection(exceptionHandler);
            if (!connectionResult.IsSuccess)
            {
                // Rethrowing lets ProcessInternal's catch record the failure through general
                // exception handling.
                if (connectionResult.Exception != null)
                {
                    throw connectionResult.Exception;
                }
                throw new Exception("Could not connect to the database " + command.RepositoryDatabaseRow.Name + ".");
            }

            // Each dependency is resolved from the application's Autofac container and used for
            // this single run.
            var dataQualityProcessor = new DataQualityProcessor(
                BrivitroDesktopController.Container.Resolve<IUnitOfWork>(),
                BrivitroDesktopController.Container.Resolve<IDataQualityPrerequisitesProvider>(),
                BrivitroDesktopController.Container.Resolve<IObjectRepositoryDataProvider>(),
                BrivitroDesktopController.Container.Resolve<IRuleInstanceProcessor>(),
                BrivitroDesktopController.Container.Resolve<IDataQualityRuleRunSaveService>());
            dataQualityProcessor.ProcessDataQuality(command, Log);
        }
        finally
        {
            try
            {
                // Errors from closing are ignored so they cannot replace an exception already
                // thrown from the try block.
                command?.RepositoryDatabaseRow?.CloseConnection();
            }
            catch
            {
            }
        }
    }
}
