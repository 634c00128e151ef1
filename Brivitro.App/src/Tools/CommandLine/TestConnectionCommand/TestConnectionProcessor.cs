/*
 * Runs one test-connection command and returns the number of problems found, so the caller can
 * tell success (zero) from failure. ProcessInternal checks the command's type and enabled flag,
 * connects to the repository, and then calls Initialization, which fills the command's
 * RepositoryDatabaseRow. Only if Initialization logged nothing does TestSourceConnection copy the
 * source connection into that row and try it. Failures are counted in two ways: through a ref
 * counter the helpers increment, and through results stored in GeneralHandlingSupport. The finally
 * block adds the stored results to the count and clears them, so none carry over into the next
 * command.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.App.Tools.CommandLine.TestConnectionCommand
{
    /// <summary>
    /// Runs a TestConnection command: connects to the repository, reads the documentation the
    /// command names, and tries to connect to its source with the connection written in the file.
    /// </summary>
    internal class TestConnectionProcessor : ProcessorBase
    {
        public TestConnectionProcessor(Tools.Log log, string commandsFilePath)
            : base(log, commandsFilePath)
        {
        }

        /// <summary>
        /// Returns the number of logged failures; 0 means the source was reached.
        /// </summary>
        protected override int ProcessInternal(CommandBase command, IExceptionHandler exceptionHandler, string importFileGeneratedVersion, Form owner = null)
        {
            int handlingResultsCount = 0;

            // The pattern both checks the type and binds testConnectionCommand. An invalid or
            // disabled command returns 1 before the stopwatch starts, so no elapsed time or
            // outcome line is logged for it.
            if (!(command is TestConnection testConnectionCommand))
            {
                Log.Write("Command is not valid.");
                return 1;
            }
            if (!command.IsEnabled)
            {
                Log.Write("Command is not enabled.");
                return 1;
            }

            // The timing covers the repository connection, the lookup and the test, and it is
            // logged in finally even when an exception escapes.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // A false result from InitializeRepository counts as exactly one failure and skips
                // both later steps.
                if (InitializeRepository(testConnectionCommand))
                {
                    Initialization(testConnectionCommand, ref handlingResultsCount);
                    // The test runs only if Initialization counted nothing, so
                    // TestSourceConnection can rely on SourceDatabaseConnection and
                    // RepositoryDatabaseRow being set.
                    if (handlingResultsCount == 0)
                    {
                        TestSourceConnection(testConnectionCommand, exceptionHandler, ref handlingResultsCount);
                    }
                }
                else
                {
                    handlingResultsCount++;
                }
            }
            catch (Exception ex)
            {
                // Stored only: the finally block logs and counts it.
                GeneralHandlingSupport.StoreResult(GeneralExceptionHandling.Handle(ex,
                    HandlingMethodEnumeration.HandlingMethod.LogInErrorLog, false, owner));
            }
            finally
            {
                // Whatever LogHandlingResults returns for the stored results, including one stored
                // by the catch above, is added to the count. The store is then cleared so the next
                // command starts empty.
                handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
                GeneralHandlingSupport.ClearStoredHandlingResults();

                stopWatch.Stop();
                // The format prints hours, minutes and seconds, so a run of 90 seconds is logged
                // as 00:01:30.
                Log.WriteSimple($"Elapsed time: {stopWatch.Elapsed:hh\\:mm\\:ss}.");
                if (handlingResultsCount > 0)
                {
                    Log.Write("Test connection failed.");
                }
                else
                {
                    Log.Write("Test connection succeeded.");
                }
            }

            return handlingResultsCount;
        }

        /// <summary>
        /// Checks that a source connection is given and sets the RepositoryDatabaseRow that
        /// TestSourceConnection later reads. Each problem is logged and adds one to the shared
        /// counter.
        /// </summary>
        private void Initialization(TestConnection testConnectionCommand, ref int handlingResultsCount)
        {
            if (testConnectionCommand.SourceDatabaseConnection == null)
            {
                Log.Write("Unable to test the connection.",
                    "The source database connection (\"SourceDatabaseConnection\" element in command file) is not set.");
                handlingResultsCount++;
                return;
            }

            if (testConnectionCommand.RepositoryDocumentationId != null)
            {
                testConnectionCommand.RepositoryDatabaseRow = new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(testConnectionCommand.RepositoryDocumentationId.Value));
                // An Id of null on the loaded row is taken to mean that no documentation has this
                // ID.
                if (testConnectionCommand.RepositoryDatabaseRow?.Id == null)
                {
                    Log.Write("Unable to test the connection.",
                        $"The documentation (ID: {testConnectionCommand.RepositoryDocumentationId}) " +
                        $"not found in {testConnectionCommand.RepositoryConnection.GetDatabaseFull()}.");
                    handlingResultsCount++;
                    return;
                }
            }
            else
            {
                // Without a documentation the connection is tested on a new row.
                testConnectionCommand.RepositoryDatabaseRow = new DatabaseRow();
            }

            Log.Write($"Test connection: {testConnectionCommand.SourceDatabaseConnection.GetDatabaseFull()}");
        }

        /// <summary>
        /// Copies the source connection settings into the row and then tries to connect. Any
        /// failure adds one to the counter instead of throwing.
        /// </summary>
        private void TestSourceConnection(TestConnection command, IExceptionHandler exceptionHandler, ref int handlingResultsCount)
        {
            // If the settings can't be copied into the row, one failure is counted and no
            // connection is attempted.
            if (!command.SourceDatabaseConnection.SetDataInDatabaseRow(command.RepositoryDatabaseRow, exceptionHandler))
            {
                handlingResultsCount++;
                return;
            }

            command.RepositoryDatabaseRow.SSHConnectionDetailsJson = command.SourceDatabaseConnection.SSHConnection;
            // CommandsWithTimeout holds its timeout statically, so it is set on every test.
            // Without a value, timeouts are switched off rather than left as a previous command
            // set them.
            if (command.SourceDatabaseConnection.Timeout != null)
            {
                CommandsWithTimeout.Timeout = command.SourceDatabaseConnection.Timeout.Value;
            }
            else
            {
                CommandsWithTimeout.SetNotToUseTimeout();
            }

            // The finally closes the SSH connection whether the attempt succeeds, fails or throws;
            // a thrown exception still reaches the catch in ProcessInternal.
            try
            {
                var result = command.RepositoryDatabaseRow.TryConnection(exceptionHandler);
                if (!result.IsSuccess)
                {
                    // A failed result with no exception logs an empty detail line.
                    Log.Write("Could not connect to the database " + command.RepositoryDatabaseRow.Name + ".",
                        result.Exception?.Message ?? string.Empty);
                    handlingResultsCount++;
                }
            }
            finally
            {
                command.RepositoryDatabaseRow.CloseSSHConnection();
            }
        }
    }
}
