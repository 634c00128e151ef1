/*
 * Builds a data-quality command file that the command-line runner or the scheduler can execute
 * later. Both public entry points end in CreateDataQualityFile. It builds an Xml.DataQuality
 * command with the repository connection, the source database connection, optional rule-instance
 * IDs and an optional severity. It then wraps the command in a BrivitroCommandsVersion1 container
 * with a dated log path and saves the XML to the path the file path provider returns. The
 * repository type, login info and timeout are read from static state (StaticData,
 * LastConnectionInfo, CommandsWithTimeout), not passed in.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Scheduler.Jobs;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;
using System.IO;
using System.Windows.Forms;

namespace Brivitro.App.Tools.CommandLine.DataQualityCommand
{
    static class DataQualityCommandBuilder
    {
        /// <summary>
        /// Replaces characters that Paths.RemoveInvalidFilePathCharacters rejects, in both the log
        /// name and the command file name.
        /// </summary>
        const char invalidPathCharacter = '_';

        /// <summary>
        /// Scheduler entry point: after argument checks, any exception while building or saving
        /// goes to exceptionHandler and the result is false. True means a file was written.
        /// </summary>
        public static bool CreateDataQualityCommandLineFileForScheduler(IDatabaseRow databaseRow, IExceptionHandler exceptionHandler, Brivitro.App.Core.Tools.FilePathProvider.IFilePathProvider filePathProvider, string logDirectory, IJobParameters jobParameters = null, List<int> ruleInstancesIds = null)
        {
            // The null-conditional makes this throw when either the row or its Id is null,
            // reporting both cases under the databaseRow name.
            ArgumentNullException.ThrowIfNull(databaseRow?.Id, nameof(databaseRow));
            ArgumentNullException.ThrowIfNull(exceptionHandler, nameof(exceptionHandler));
            ArgumentNullException.ThrowIfNull(filePathProvider, nameof(filePathProvider));

            try
            {
                return CreateDataQualityFile(databaseRow, filePathProvider, jobParameters, logDirectory, ruleInstancesIds);
            }
            catch (System.Exception ex)
            {
                exceptionHandler.Handle(ex);
            }
            return false;
        }

        /// <summary>
        /// Interactive entry point: it has no try/catch of its own and passes no rule-instance IDs,
        /// so RuleInstanceIds stays null in the saved command.
        /// </summary>
        public static bool CreateDataQualityCommandLineFile(IDatabaseRow databaseRow, int databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseTypeOriginal, IExceptionHandler exceptionHandler, Brivitro.App.Core.Tools.FilePathProvider.IFilePathProvider filePathProvider, SplashScreenManager splashScreenManager, Form owner, IJobParameters jobParameters = null, string logDirectory = null)
        {
            DatabaseRow connectedDatabaseRow = DataProfiler.ReturnConnectedDatabaseRow(databaseRow as DatabaseRow, databaseId, databaseTypeOriginal, owner, exceptionHandler, splashScreenManager);

            // No connected row means no file is written.
            if (connectedDatabaseRow == null)
                return false;

            return CreateDataQualityFile(connectedDatabaseRow, filePathProvider, jobParameters, logDirectory);
        }

        static bool CreateDataQualityFile(IDatabaseRow connectedDatabaseRow, Brivitro.App.Core.Tools.FilePathProvider.IFilePathProvider filePathProvider, IJobParameters jobParameters = null, string logDirectory = null, List<int> ruleInstancesIds = null)
        {
            // This returns null only for a null row, which also happens when the IDatabaseRow is
            // not a DatabaseRow, because of the as-cast.
            Xml.DataQuality dataQualityCommand = CreateDataQualityCommandObject(StaticData.RepositoryType, LastConnectionInfo.LoginInfo, connectedDatabaseRow as DatabaseRow, CommandsWithTimeout.Timeout, jobParameters, ruleInstancesIds);
            if (dataQualityCommand == null)
                return false;

            string taskType = "Data Quality";
            string sourceForCommandName = dataQualityCommand.SourceDatabaseConnection.GetDatabaseFull();
            // When the full database name is over 200 characters, only the host goes into the log
            // and file names.
            if (sourceForCommandName.Length > 200)
                sourceForCommandName = dataQualityCommand.SourceDatabaseConnection.GetHost();

            BrivitroCommandsVersion1 importCommands = new BrivitroCommandsVersion1();
            importCommands.Commands.Add(dataQualityCommand);
            // The doubled braces leave the literal placeholder {DateTime:yyyy-MM-dd} in the name.
            // With source "db1" the result is "Brivitro Data Quality Data Quality db1
            // {DateTime:yyyy-MM-dd}.log".
            string defaultLogName = $"Brivitro Data Quality {Paths.RemoveInvalidFilePathCharacters($"{taskType} {sourceForCommandName} ", invalidPathCharacter.ToString(), true)}{{DateTime:yyyy-MM-dd}}.log";
            // Without a log directory the path stays a bare file name.
            importCommands.Settings.LogFile.Path = string.IsNullOrEmpty(logDirectory) ? defaultLogName : Path.Combine(logDirectory, defaultLogName);
            // Stored as an XML comment, this alternative prefixes the chosen path with
            // {MyDocuments}\\Brivitro\\Logs\\; each "\\\\" in the literal emits two backslashes.
            importCommands.Settings.LogFile.PathAlternative = new XmlCommentObject($"<Path>{{MyDocuments}}\\\\Brivitro\\\\Logs\\\\{importCommands.Settings.LogFile.Path}</Path>");

            // With source "db1" this gives "Data Quality db1.brivitrocmd".
            string defaultFileName = taskType + Paths.RemoveInvalidFilePathCharacters($" {sourceForCommandName}.brivitrocmd", invalidPathCharacter.ToString(), true);
            // When GetFilePath returns false, nothing is saved; otherwise Result holds the path to
            // write.
            if (filePathProvider.GetFilePath(defaultFileName, CommandBuilderBase.FileDialogFilter))
            {
                // FileMode.Create overwrites any existing file at that path.
                importCommands.SaveCommandsXml(filePathProvider.Result, FileMode.Create);
                return true;
            }

            return false;
        }

        static Xml.DataQuality CreateDataQualityCommandObject(Brivitro.Data.Commands.Enums.DatabaseType repositoryType, LoginInfo loginInfo, IDatabaseRow sourceDatabase, int timeout, IJobParameters jobParameters = null, List<int> ruleInstancesIds = null)
        {
            if (sourceDatabase == null)
                return null;

            Xml.DataQuality importCommand = new Xml.DataQuality()
            {
                IsEnabled = true,

                RepositoryDocumentationId = sourceDatabase.Id,
                RepositoryDocumentationIdComment = new XmlCommentObject($"Data Quality: {sourceDatabase.Title}"),
                RuleInstanceIds = ruleInstancesIds,

            };
            // Severity is set only for DataQualityJobParameters; any other or null parameters
            // leave it null.
            importCommand.Severity = (jobParameters as Brivitro.Scheduler.Jobs.DataQualityJobParameters)?.Severity;

            CommandBuilderBase.SetRepositoryConnection(importCommand, repositoryType, loginInfo);
            SetSourceDatabaseConnection(importCommand, sourceDatabase, timeout);
            return importCommand;
        }

        static void SetSourceDatabaseConnection(Xml.DataQuality importCommand, IDatabaseRow sourceDatabase, int? timeout)
        {
            // The connection model type is chosen by database type and custom-connector flag. SSH
            // details and timeout are then copied onto it.
            importCommand.SourceDatabaseConnection = DatabaseSupportFactory.GetDatabaseSupport(sourceDatabase.Type, sourceDatabase.IsCustomConnector).GetXmlConnectionModel();
            importCommand.SourceDatabaseConnection.SetConnection(sourceDatabase as DatabaseRow);
            importCommand.SourceDatabaseConnection.SSHConnection = sourceDatabase.SSHConnectionDetailsJson;
            importCommand.SourceDatabaseConnection.Timeout = timeout;
        }
    }
}
