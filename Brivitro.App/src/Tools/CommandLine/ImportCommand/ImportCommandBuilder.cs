/*
 * Builds a command-line import command file for a documented database and saves it at a path
 * obtained from an IFilePathProvider. There are two entry points. The scheduler one takes an
 * already loaded row. The other loads the row by id and gets a connected row from the data
 * profiler. Both run the same checks and then hand off to CreateImportCommandFile. That method
 * builds the Xml.Import object through CreateImportCommandObject and SetSourceDatabaseConnection,
 * wraps it in a commands document with log file settings, and writes the XML.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.FilePathProvider;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.ImportCommand.CustomFields;
using Brivitro.App.Tools.CustomFields;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.SqlCommands;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Tools.CommandLine.ImportCommand
{
    static class ImportCommandBuilder
    {
        /// <summary>
        /// Returns true only when the file was saved. Every failed check, a false result from the
        /// path provider and any exception passed to exceptionHandler give false. Only custom
        /// fields marked IsSelected are passed on. A full reimport is requested when either the
        /// database type always forces one or the row itself asks for it.
        /// </summary>
        public static bool CreateImportCommandLineFileForScheduler(IDatabaseRow databaseRow, Data.MetadataServer.IUnitOfWork unitOfWork, IExceptionHandler exceptionHandler, IFilePathProvider filePathProvider, string logDirectory)
        {
            ArgumentNullException.ThrowIfNull(unitOfWork);
            ArgumentNullException.ThrowIfNull(exceptionHandler);
            ArgumentNullException.ThrowIfNull(filePathProvider);

            try
            {
                // A null row and a row without an Id both take this branch: the null-conditional
                // yields null, and ?? turns that into true.
                if (!databaseRow?.Id.HasValue ?? true)
                {
                    return false;
                }
                var databaseCustomFields = unitOfWork.CustomField.GetDocumentationCustomFields(databaseRow.Id);
                if (databaseCustomFields == null)
                {
                    return false;
                }
                // Passes false as the second argument, whereas SetSourceDatabaseConnection passes
                // the row's own IsCustomConnector when it builds the connection model.
                var databaseSupport = DatabaseSupportFactory.GetDatabaseSupport(databaseRow.Type, false);
                if(!databaseSupport.CanCreateImportCommand)
                {
                    return false;
                }
                bool hasFullForcedReimportBeforeEveryImport = databaseSupport.ShouldForceFullReimport;
                return CreateImportCommandFile(databaseRow, hasFullForcedReimportBeforeEveryImport || databaseRow.ForceFullReimport,
                            databaseRow.Filter,
                            databaseCustomFields.Where(x => x.IsSelected).ToList(), databaseRow.ImportAutomaticLineage, databaseRow.ImportBasicStatistics, databaseRow.ImportReportsUsage, filePathProvider, logDirectory);
            }
            catch (Exception exc)
            {
                exceptionHandler.Handle(exc);
            }
            finally
            {
                // Runs on every exit path, including the early returns and a handled exception, so
                // the row's SSH connection is closed whether or not a file was written.
                databaseRow?.CloseSSHConnection();
            }

            return false;
        }

        /// <summary>
        /// Loads the database by id, then gets a connected row from the data profiler, passing
        /// owner and splashScreenManager along; a null result ends with false. Unlike the scheduler
        /// variant, the full reimport flag here comes only from the database type's
        /// ShouldForceFullReimport.
        /// </summary>
        public static bool CreateImportCommandLineFile(int databaseId, Data.MetadataServer.IUnitOfWork unitOfWork, IExceptionHandler exceptionHandler, IFilePathProvider filePathProvider, SplashScreenManager splashScreenManager, Form owner, string logDirectory = null)
        {
            ArgumentNullException.ThrowIfNull(unitOfWork);
            ArgumentNullException.ThrowIfNull(exceptionHandler);
            ArgumentNullException.ThrowIfNull(filePathProvider);
            ArgumentNullException.ThrowIfNull(owner);

            // Declared outside the try so the finally block can close the connected row's SSH
            // connection; it stays null if anything fails before the connection step.
            Classes.Synchronize.DatabaseRow connectedDatabaseRow = null;
            try
            {
                Classes.Synchronize.DatabaseRow databaseRow = new Classes.Synchronize.DatabaseRow(
                    unitOfWork.Database.GetDataById(databaseId),
                    null);

                var documentationCustomFields = unitOfWork.CustomField.GetDocumentationCustomFields(databaseId);

                if ((!databaseRow?.Id.HasValue ?? true) || documentationCustomFields == null)
                {
                    return false;
                }

                var databaseSupport = DatabaseSupportFactory.GetDatabaseSupport(databaseRow.Type, false);
                if (!databaseSupport.CanCreateImportCommand)
                {
                    return false;
                }
                var hasFullForcedReimportBeforeEveryImport = databaseSupport.ShouldForceFullReimport;

                connectedDatabaseRow = DataProfiling.Tools
                                .DataProfiler.ReturnConnectedDatabaseRow(databaseRow, databaseRow.Id.Value, databaseRow.Type, owner, exceptionHandler, splashScreenManager);

                if (connectedDatabaseRow == null)
                {
                    return false;
                }

                return CreateImportCommandFile(connectedDatabaseRow, hasFullForcedReimportBeforeEveryImport,
                    connectedDatabaseRow.Filter,
                    documentationCustomFields.Where(x => x.IsSelected).ToList(), connectedDatabaseRow.ImportAutomaticLineage, connectedDatabaseRow.ImportBasicStatistics, connectedDatabaseRow.ImportReportsUsage, filePathProvider, logDirectory);
            }
            catch (Exception exc)
            {
                exceptionHandler.Handle(exc);
            }
            finally
            {
                connectedDatabaseRow?.CloseSSHConnection();
            }

            return false;
        }

        /// <summary>
        /// Returns false when no command object is built or the path provider's GetFilePath returns
        /// false, and true once the XML has been saved. The selected custom fields, filter rules
        /// and import flags are taken as given from the caller.
        /// </summary>
        public static bool CreateImportCommandFile(IDatabaseRow databaseRow, bool isFullReimport, FilterRulesCollection filterRulesCollection,
            List<DocumentationCustomFieldRow> documentationCustomFields, bool? importAutomaticLineage, bool? importBasicStatistics, bool? importReportsUsage, IFilePathProvider filePathProvider, string logDirectory = null)
        {
            // The repository type, login and timeout come from shared static state rather than
            // from parameters. updateEntireDocumentation is always false here.
            var importCommand = CreateImportCommandObject(StaticData.RepositoryType, LastConnectionInfo.LoginInfo,
                databaseRow, CommandsWithTimeout.Timeout, isFullReimport, false,
                filterRulesCollection, documentationCustomFields, importAutomaticLineage, importBasicStatistics, importReportsUsage);
            if (importCommand == null)
            {
                return false;
            }

            // A row with an Id is labelled as an update, otherwise as an import. The scheduler
            // entry point rejects rows without an Id, so its files always read "Update from".
            string documentationName = databaseRow.Id.HasValue ? "Update from" : "Import from";

            string databaseName = importCommand.SourceDatabaseConnection.GetDatabaseFull();
            // A full database description longer than 200 characters falls back to the host name,
            // so the log and command file names stay short. For example, a 250-character full name
            // is replaced by the host.
            if (databaseName.Length > 200)
            {
                databaseName = importCommand.SourceDatabaseConnection.GetHost();
            }

            var commands = new Xml.BrivitroCommandsVersion1();
            commands.Commands.Add(importCommand);

            // The "{DateTime:yyyy-MM-dd}" part is left unreplaced in the saved file, so each run
            // writes to a dated log, e.g. "Brivitro Update from sales_2024-05-01.log".
            string logFileName = string.Concat("Brivitro ", Paths.RemoveInvalidFilePathCharacters(documentationName + " " + databaseName + " ", "_", true), "{DateTime:yyyy-MM-dd}.log");
            // Without a log directory, the log path is just the bare file name.
            commands.Settings.LogFile.Path = string.IsNullOrEmpty(logDirectory) ? logFileName : Path.Combine(logDirectory, logFileName);
            // The alternative path is attached as an XML comment holding a <Path> element. It
            // places the same log path under the {MyDocuments} placeholder.
            commands.Settings.LogFile.PathAlternative = new XmlCommentObject($"<Path>" +
                $"{{MyDocuments}}\\\\Brivitro\\\\Logs\\\\{commands.Settings.LogFile.Path}" +
                $"</Path>");

            // The extension is cleaned together with the name, so any invalid characters in the
            // database name become underscores but ".brivitrocmd" stays intact.
            var commandFileName = documentationName + Paths.RemoveInvalidFilePathCharacters(" " + databaseName + ".brivitrocmd", "_", true);

            if (filePathProvider.GetFilePath(commandFileName, CommandBuilderBase.FileDialogFilter))
            {
                // FileMode.Create replaces any existing file at the chosen path.
                commands.SaveCommandsXml(filePathProvider.Result, FileMode.Create);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills the import command from the source row, whose Id and Title identify the
        /// documentation being updated. It then adds the repository connection, the source
        /// connection and the filter rules.
        /// </summary>
        static Xml.Import CreateImportCommandObject(DatabaseType repositoryType, LoginInfo loginInfo,
            Brivitro.Import.Interfaces.Synchronize.IDatabaseRow sourceDatabase, int timeout, bool fullReimport,
            bool updateEntireDocumentation, FilterRulesCollection filterRulesCollection, List<DocumentationCustomFieldRow> customFields
            , bool? importAutomaticLineage, bool? importBasicStatistics, bool? importReportsUsage)
        {
            var importCommand = new Xml.Import()
            {
                IsEnabled = true,
                RepositoryDocumentationId = sourceDatabase.Id,
                RepositoryDocumentationIdComment = new XmlCommentObject("Updated documentation: " + sourceDatabase.Title),
                FullReimport = fullReimport,
                UpdateEntireDocumentation = updateEntireDocumentation,
                ImportAutomaticLineage = importAutomaticLineage,
                ImportBasicStatistics = importBasicStatistics,
                ImportReportsUsage = importReportsUsage
            };

            CommandBuilderBase.SetRepositoryConnection(importCommand, repositoryType, loginInfo);
            SetSourceDatabaseConnection(importCommand, sourceDatabase, timeout);
            importCommand.FilterRules = filterRulesCollection;
            // Custom field mappings are written only for database types that support importing
            // into custom fields. Otherwise ExtendedPropertiesImport stays unset and customFields
            // is not used.
            if(DatabaseSupportFactory.GetDatabaseSupport(sourceDatabase.Type, false).CanImportToCustomFields)
            {
                importCommand.ExtendedPropertiesImport = new ExtendedPropertiesImportBase()
                {
                    ExtendedProperties = customFields.Select(x => new ExtendedPropertyModel(x.CustomFieldId, x.IsSelected, x.Title, x.ExtendedProperty)).ToList()
                };
            }

            return importCommand;
        }

        /// <summary>
        /// Picks the XML connection model from the source type and its custom connector flag, then
        /// copies the connection, the SSH details JSON and the timeout into it. The as-cast yields
        /// null when the row is not a Classes.Synchronize.DatabaseRow.
        /// </summary>
        private static void SetSourceDatabaseConnection(Xml.Import importCommand, Brivitro.Import.Interfaces.Synchronize.IDatabaseRow sourceDatabase, int? timeout)
        {
            importCommand.SourceDatabaseConnection = DatabaseSupportFactory.GetDatabaseSupport(sourceDatabase.Type, sourceDatabase.IsCustomConnector).GetXmlConnectionModel();
            importCommand.SourceDatabaseConnection.SetConnection(sourceDatabase as Classes.Synchronize.DatabaseRow);
            importCommand.SourceDatabaseConnection.SSHConnection = sourceDatabase.SSHConnectionDetailsJson;
            importCommand.SourceDatabaseConnection.Timeout = timeout;
        }
    }
}
