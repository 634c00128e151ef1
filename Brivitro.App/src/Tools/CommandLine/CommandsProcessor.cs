using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.App.Tools.CommandLine.DataQualityCommand;
using Brivitro.App.Tools.CommandLine.ImportCommand;
using Brivitro.App.Tools.CommandLine.RefreshLookupsCommand;
using Brivitro.App.Tools.CommandLine.RefreshProfilingCommand;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;

namespace Brivitro.App.Tools.CommandLine
{
    /// <summary>
    /// Runs the commands of a commands file one after another, each with the processor of its kind,
    /// and writes the run to the log the file's settings name.
    /// </summary>
    public class CommandsProcessor
    {
        /// <summary>
        /// The outcome of running a commands file.
        /// </summary>
        public class CommandsProcessorResult
        {
            /// <summary>
            /// Errors that stopped a command before its processor could count them: a command of an
            /// unknown kind or an exception out of a processor.
            /// </summary>
            public int ErrorsCount { get; set; }

            /// <summary>
            /// Commands that did not succeed: every command with at least one failure.
            /// </summary>
            public int FailedCommandsCount { get; set; }
        }

        /// <summary>
        /// The log of the run; null when the file's settings name no log file.
        /// </summary>
        public Tools.Log Log { get; private set; }

        /// <summary>
        /// Opens the log file the settings name. The placeholders {DateTime:format},
        /// {BrivitroAppData} and {MyDocuments} are filled in, and a relative path is taken from the
        /// commands file's folder.
        /// </summary>
        public void PrepareLog(BrivitroCommandsBase commands)
        {
            var path = commands?.Settings?.LogFile?.Path;
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            path = PathHelpers.GetRootedOrRelative(commands.CommandsFilePath, PathHelpers.FillPlaceholders(path));
            Log = new Tools.Log(path);
        }

        /// <summary>
        /// Brings the filters of the import commands up to date with the sources; when one changed
        /// and the commands came from a file, the file is saved again.
        /// </summary>
        public void UpdateCommandsFilters(BrivitroCommandsBase commands)
        {
            if (commands?.Commands == null)
            {
                return;
            }

            var isChanged = false;
            foreach (var importCommand in commands.Commands.OfType<Xml.Import>())
            {
                isChanged |= ImportCommandFiltersUpdater.UpdateFilters(importCommand);
            }

            if (isChanged && !string.IsNullOrEmpty(commands.CommandsFilePath) && File.Exists(commands.CommandsFilePath))
            {
                commands.SaveCommandsXml(commands.CommandsFilePath, FileMode.Create);
            }
        }

        public async Task<CommandsProcessorResult> ProcessCommandsAsync(BrivitroCommandsBase commands, Brivitro.App.Core.Tools.Exceptions.IExceptionHandler exceptionHandler)
        {
            var result = new CommandsProcessorResult();
            var log = Log ?? CmdImportController.CmdImportLog ?? new Tools.Log();
            // Without a verified licence no command runs: each one is refused and counted as failed.
            if (StaticData.License?.IsValid != true)
            {
                log.Write("Unable to run the commands.", App.Helpers.Licenses.LicenseHelper.CmdImportLicenseRefusedMessage);
                result.ErrorsCount = result.FailedCommandsCount = commands?.Commands?.Count ?? 0;
                return result;
            }

            foreach (var command in commands?.Commands ?? Enumerable.Empty<CommandBase>())
            {
                var processor = CreateProcessor(command, log, commands.CommandsFilePath);
                if (processor == null)
                {
                    log.Write($"Command \"{command?.GetType().Name}\" is not supported.");
                    result.ErrorsCount++;
                    result.FailedCommandsCount++;
                    continue;
                }

                try
                {
                    var failures = await Task.Run(() => processor.Process(command, exceptionHandler, ProgramVersion.VersionWithBuild));
                    if (failures > 0)
                    {
                        result.FailedCommandsCount++;
                    }
                }
                catch (Exception exception)
                {
                    log.Write($"Command \"{command.GetType().Name}\" failed.", exception.ToString());
                    result.ErrorsCount++;
                    result.FailedCommandsCount++;
                }
            }

            return result;
        }

        /// <summary>
        /// The processor of the command's kind; null for a kind this program cannot run.
        /// </summary>
        private static ProcessorBase CreateProcessor(CommandBase command, Tools.Log log, string commandsFilePath)
        {
            return command switch
            {
                Xml.DataQuality => new DataQualityCmdProcessor(log, commandsFilePath),
                RefreshLookups => new RefreshLookupsProcessor(log, commandsFilePath),
                RefreshProfiling => new RefreshProfilingProcessor(log, commandsFilePath),
                TestConnection => new TestConnectionCommand.TestConnectionProcessor(log, commandsFilePath),
                Xml.Import => new ImportProcessor(log, commandsFilePath),
                ExportVersion2 => new ExportCommand.ExportProcessor(log, commandsFilePath),
                _ => null
            };
        }
    }
}
