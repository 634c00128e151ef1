/*
 * Builds a command file holding one enabled TestConnection command for a database row and saves it
 * where the file path provider points. The command takes its repository connection from the shared
 * repository type and last login. Its source connection, SSH details and timeout come from the
 * row. A log file path with a date placeholder is set, plus an alternative path stored as an XML
 * comment. The public method returns true only when the file was saved. A null row, GetFilePath
 * returning false, or an exception passed to exceptionHandler all give false, and the row's SSH
 * connection is closed in every case.
 */
using System;
using Brivitro.Shared.Enums;
using Brivitro.Data.Commands.Enums;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.App.Core.Tools.FilePathProvider;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.Import.Interfaces.Synchronize;
using System.IO;
using Brivitro.App.DatabasesSupport;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Interfaces;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.App.Tools.CommandLine.TestConnectionCommand;
static class TestConnectionCommandBuilder
{
    public static bool CreateTestConnectionCommandLineFile(IDatabaseRow databaseRow, IExceptionHandler exceptionHandler, IFilePathProvider filePathProvider, string logDirectory = null)
    {
        ArgumentNullException.ThrowIfNull(exceptionHandler, nameof(exceptionHandler));
        ArgumentNullException.ThrowIfNull(filePathProvider, nameof(filePathProvider));

        try
        {
            if (databaseRow == null)
            {
                return false;
            }

            return CreateTestConnectionCommandFile(databaseRow, filePathProvider, logDirectory);
        }
        catch (Exception exc)
        {
            exceptionHandler.Handle(exc);
        }
        finally
        {
            databaseRow?.CloseSSHConnection();
        }

        return false;
    }

    private static bool CreateTestConnectionCommandFile(IDatabaseRow databaseRow, IFilePathProvider filePathProvider, string logDirectory = null)
    {
        // Reads the repository type, login and timeout from static members, so these must already
        // be set when this runs.
        var command = CreateTestConnectionCommandObject(StaticData.RepositoryType, LastConnectionInfo.LoginInfo, databaseRow, CommandsWithTimeout.Timeout);
        if (command == null)
        {
            return false;
        }

        var databaseName = "Test connection";
        var sourceName = command.SourceDatabaseConnection.GetDatabaseFull();
        // A source name longer than 200 characters is replaced by the host alone, which keeps the
        // log and command file names short.
        if (sourceName.Length > 200)
        {
            sourceName = command.SourceDatabaseConnection.GetHost();
        }

        var commandsXml = new BrivitroCommandsVersion1();
        commandsXml.Commands.Add(command);

        var fileNameSuffix = databaseName + " " + sourceName + " ";
        // The {DateTime:yyyy-MM-dd} part stays literal here, in the form that
        // PathHelpers.FillPlaceholders replaces with the current date.
        var fileName = "Brivitro " + Paths.RemoveInvalidFilePathCharacters($"{fileNameSuffix}", "_", true) + "{DateTime:yyyy-MM-dd}.log";
        // Without a logDirectory, the path is just the file name, which makes it relative.
        commandsXml.Settings.LogFile.Path = string.IsNullOrEmpty(logDirectory) ? fileName : Path.Combine(logDirectory, fileName);
        commandsXml.Settings.LogFile.PathAlternative = new XmlCommentObject("<Path>"
                                                                    + "{MyDocuments}"
                                                                    + $"\\\\Brivitro\\\\Logs\\\\{commandsXml.Settings.LogFile.Path}</Path>");

        var fileDialogFileName = databaseName + Paths.RemoveInvalidFilePathCharacters($" {sourceName}.brivitrocmd", "_", true);
        // GetFilePath reports whether a path was chosen and exposes that path as Result.
        // FileMode.Create overwrites any existing file.
        if (filePathProvider.GetFilePath(fileDialogFileName, CommandBuilderBase.FileDialogFilter))
        {
            commandsXml.SaveCommandsXml(filePathProvider.Result, FileMode.Create);
            return true;
        }

        return false;
    }

    private static TestConnection CreateTestConnectionCommandObject(DatabaseType repositoryType, LoginInfo loginInfo, IDatabaseRow sourceDatabase, int timeout)
    {
        var commandObj = new TestConnection
        {
            IsEnabled = true,
            RepositoryDocumentationId = sourceDatabase.Id,
            RepositoryDocumentationIdComment = new XmlCommentObject("Test connection: " + sourceDatabase.Title)
        };

        CommandBuilderBase.SetRepositoryConnection(commandObj, repositoryType, loginInfo);
        SetSourceDatabaseConnection(commandObj, sourceDatabase, timeout);

        return commandObj;
    }

    private static void SetSourceDatabaseConnection(TestConnection importCommand, IDatabaseRow sourceDatabase, int? timeout)
    {
        // The connection model type is chosen from the database type and the custom-connector
        // flag. SetConnection then copies the row's settings into it.
        importCommand.SourceDatabaseConnection = DatabaseSupportFactory.GetDatabaseSupport(sourceDatabase.Type, sourceDatabase.IsCustomConnector).GetXmlConnectionModel();
        importCommand.SourceDatabaseConnection.SetConnection((IImportDatabaseRow)(sourceDatabase as DatabaseRow));
        importCommand.SourceDatabaseConnection.SSHConnection = sourceDatabase.SSHConnectionDetailsJson;
        importCommand.SourceDatabaseConnection.Timeout = timeout;
    }
}
