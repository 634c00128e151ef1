using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Shared.Tools.Exceptions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Tools.CommandLine
{
    /// <summary>
    /// Runs one kind of command of a commands file and writes what happens to the run's log. A
    /// processor returns the number of failures it met, so 0 means success.
    /// </summary>
    public abstract class ProcessorBase
    {
        protected Tools.Log Log { get; }

        /// <summary>
        /// The commands file; paths in a command are taken from its folder.
        /// </summary>
        protected string CommandsFilePath { get; }

        protected ProcessorBase(Tools.Log log, string commandsFilePath)
        {
            Log = log;
            CommandsFilePath = commandsFilePath;
        }

        public int Process(CommandBase command, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler, string importFileGeneratedVersion, Form owner = null)
        {
            return ProcessInternal(command, exceptionHandler, importFileGeneratedVersion, owner);
        }

        protected abstract int ProcessInternal(CommandBase command, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler, string importFileGeneratedVersion, Form owner = null);

        /// <summary>
        /// Connects the program to the repository the command names and checks that the
        /// repository's version fits the program. Each failure is written to the log and gives
        /// false.
        /// </summary>
        protected bool InitializeRepository(RepositoryCommandBase command, Form owner = null)
        {
            if (command?.RepositoryConnection == null)
            {
                Log.Write("Unable to connect to the repository.", "The repository connection (\"RepositoryConnection\" element in command file) is not set.");
                return false;
            }

            try
            {
                var connectionString = command.RepositoryConnection.GetConnectionString(true, false, false);
                // The unit of work follows the command's repository, as the SQL texts do: a command line's is made
                // before its repository is known, and a command may name another repository than the one before. One
                // already on this repository (the scheduler agent's) keeps its context.
                if (StaticData.UnitOfWork.DbContext.Database.GetConnectionString() != connectionString)
                {
                    StaticData.UnitOfWork.ChangeConnection(connectionString);
                }
                StaticData.Initialize(command.RepositoryConnection.GetConnectionCommandType(), connectionString, new ConsoleMessageBoxProvider());
                StaticData.BrivitroConnectionDetails = new ConnectionDetails(connectionString);
                if (!StaticData.LicenseHelper.CheckRepositoryVersion(ProgramVersion.Major, ProgramVersion.Minor, ProgramVersion.Build, out var message, out _))
                {
                    Log.Write("Unable to connect to the repository " + command.RepositoryConnection.GetDatabaseFull() + ".", message);
                    return false;
                }

                return true;
            }
            catch (Exception exception)
            {
                Log.Write("Unable to connect to the repository " + command.RepositoryConnection.GetDatabaseFull() + ".", exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs a command on the repository it names: a disabled command fails at once; otherwise the
        /// repository is connected and <paramref name="process"/> returns the failures of the work.
        /// Exceptions are counted, and the stored handling results, the elapsed time and the outcome
        /// ("{name} failed." or "{name} finished successfully.") are logged.
        /// </summary>
        protected int ProcessOnRepository(RepositoryCommandBase command, string name, Func<int> process, Form owner)
        {
            if (!command.IsEnabled)
            {
                Log.Write("Command is not enabled.");
                return 1;
            }

            var stopwatch = Stopwatch.StartNew();
            int handlingResultsCount = 0;
            try
            {
                handlingResultsCount += InitializeRepository(command, owner) ? process() : 1;
            }
            catch (Exception exception)
            {
                GeneralHandlingSupport.StoreResult(GeneralExceptionHandling.Handle(exception, setDefaultHandlingSettings: false, owner: owner));
                handlingResultsCount++;
            }
            finally
            {
                handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
                GeneralHandlingSupport.ClearStoredHandlingResults();
                Log.WriteSimple($"Elapsed time: {stopwatch.Elapsed:hh\\:mm\\:ss}.");
                Log.Write(handlingResultsCount > 0 ? $"{name} failed." : $"{name} finished successfully.");
            }

            return handlingResultsCount;
        }

        /// <summary>
        /// Writes each stored handling result to the log and returns how many there were.
        /// </summary>
        protected int LogHandlingResults(IEnumerable<IHandlingResult> handlingResults)
        {
            var results = handlingResults?.Where(result => result != null).ToList() ?? new List<IHandlingResult>();
            foreach (var result in results)
            {
                Log.Write(result.ToString());
            }

            return results.Count;
        }
    }
}
