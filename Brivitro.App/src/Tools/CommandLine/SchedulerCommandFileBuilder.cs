using System;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.SqlCommands;
using System.IO;

namespace Brivitro.App.Tools.CommandLine
{
    /// <summary>
    /// Builds saved command files of the commands that work on one documentation and its source
    /// database (refresh lookups, refresh profiling) for the scheduler: no UI, errors go to the handler.
    /// </summary>
    static class SchedulerCommandFileBuilder
    {
        /// <summary>
        /// Replaces every character that is not allowed in file paths when building the log and
        /// command file names.
        /// </summary>
        const char invalidPathCharacter = '_';

        /// <summary>
        /// The row is used as given, without reconnecting. Any exception is passed to the handler
        /// and reported as false instead of being thrown.
        /// </summary>
        public static bool CreateCommandLineFileForScheduler<TCommand>(string taskType, IDatabaseRow databaseRow, IExceptionHandler exceptionHandler, Brivitro.App.Core.Tools.FilePathProvider.IFilePathProvider filePathProvider, string logDirectory)
            where TCommand : RepositoryDocumentationCommandBaseWithSourceDatabase, new()
        {
            // The command stores the row's Id as its documentation reference.
            ArgumentNullException.ThrowIfNull(databaseRow?.Id, nameof(databaseRow));
            ArgumentNullException.ThrowIfNull(exceptionHandler, nameof(exceptionHandler));
            ArgumentNullException.ThrowIfNull(filePathProvider, nameof(filePathProvider));

            try
            {
                return CreateFile<TCommand>(taskType, databaseRow, filePathProvider, logDirectory);
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the provider gives a path and the file is written.
        /// </summary>
        static bool CreateFile<TCommand>(string taskType, IDatabaseRow connectedDatabaseRow, Brivitro.App.Core.Tools.FilePathProvider.IFilePathProvider filePathProvider, string logDirectory)
            where TCommand : RepositoryDocumentationCommandBaseWithSourceDatabase, new()
        {
            TCommand command = new TCommand()
            {
                IsEnabled = true,
                RepositoryDocumentationId = connectedDatabaseRow.Id,
                RepositoryDocumentationIdComment = new XmlCommentObject($"{taskType}: {connectedDatabaseRow.Title}")
            };
            CommandBuilderBase.SetRepositoryConnection(command, StaticData.RepositoryType, LastConnectionInfo.LoginInfo);
            command.SourceDatabaseConnection = DatabaseSupportFactory.GetDatabaseSupport(connectedDatabaseRow.Type, connectedDatabaseRow.IsCustomConnector).GetXmlConnectionModel();
            command.SourceDatabaseConnection.SetConnection(connectedDatabaseRow as DatabaseRow);
            command.SourceDatabaseConnection.SSHConnection = connectedDatabaseRow.SSHConnectionDetailsJson;
            command.SourceDatabaseConnection.Timeout = CommandsWithTimeout.Timeout;

            string sourceForCommandName = command.SourceDatabaseConnection.GetDatabaseFull();
            // Very long full names are replaced by the host alone so the log and file names stay
            // short.
            if (sourceForCommandName.Length > 200)
                sourceForCommandName = command.SourceDatabaseConnection.GetHost();

            BrivitroCommandsVersion1 commands = new BrivitroCommandsVersion1();
            commands.Commands.Add(command);
            // The doubled braces emit a literal {DateTime:yyyy-MM-dd} placeholder in the saved log
            // path, so each run's date goes into the name.
            string defaultLogName = $"Brivitro {Paths.RemoveInvalidFilePathCharacters($"{taskType} {sourceForCommandName} ", invalidPathCharacter.ToString(), true)}{{DateTime:yyyy-MM-dd}}.log";
            commands.Settings.LogFile.Path = string.IsNullOrEmpty(logDirectory) ? defaultLogName : Path.Combine(logDirectory, defaultLogName);
            commands.Settings.LogFile.PathAlternative = new XmlCommentObject($"<Path>{{MyDocuments}}\\\\Brivitro\\\\Logs\\\\{commands.Settings.LogFile.Path}</Path>");

            string defaultFileName = taskType + Paths.RemoveInvalidFilePathCharacters($" {sourceForCommandName}.brivitrocmd", invalidPathCharacter.ToString(), true);
            if (filePathProvider.GetFilePath(defaultFileName, CommandBuilderBase.FileDialogFilter))
            {
                commands.SaveCommandsXml(filePathProvider.Result, FileMode.Create);
                return true;
            }

            return false;
        }
    }
}
