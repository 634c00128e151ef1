/*
 * Turns a command file into the DatabaseRow it describes. It parses the command, makes sure the
 * command has a repository row, copies the source connection into that row and, for Import
 * commands, copies three import flags. Any failure along the way, including an exception, returns
 * null.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.CommandLine.Xml;

namespace Brivitro.App.Scheduler.Services;

public class DatabaseRowFromCommandLineFileParser : IDatabaseRowFromCommandLineFileParser
{
    private readonly IUnitOfWork unitOfWork;
    private readonly ICommandFromCommandLineFileParser commandFromCommandLineFileParser;

    public DatabaseRowFromCommandLineFileParser(IUnitOfWork unitOfWork,
        ICommandFromCommandLineFileParser commandFromCommandLineFileParser)
    {
        this.unitOfWork = unitOfWork;
        this.commandFromCommandLineFileParser = commandFromCommandLineFileParser;
    }

    public DatabaseRow Parse(string filename, byte[] fileContent)
    {
        try
        {
            var command = commandFromCommandLineFileParser.Parse(filename, fileContent);
            if (command == null)
            {
                return null;
            }

            // A command without a row gets one loaded by RepositoryDocumentationId when that is
            // set, otherwise an empty DatabaseRow, so the connection copy below always has a
            // target.
            if (command?.RepositoryDatabaseRow == null)
            {
                if (command.RepositoryDocumentationId.HasValue)
                {
                    command.RepositoryDatabaseRow =
                        new DatabaseRow(unitOfWork.Database.GetDataById(command.RepositoryDocumentationId.Value));
                }
                else
                {
                    command.RepositoryDatabaseRow = new DatabaseRow();
                }
            }

            // When SetDataInDatabaseRow reports false, the method falls through to the final null,
            // even though the row is already attached to the command.
            var success = command.SourceDatabaseConnection.SetDataInDatabaseRow(command.RepositoryDatabaseRow,
                new NoHandlingHandler());
            if (success)
            {
                command.RepositoryDatabaseRow.SSHConnectionDetailsJson =
                    command.SourceDatabaseConnection.SSHConnection;
                // Only Import commands carry the lineage, statistics and reports-usage flags;
                // other command types leave those row fields as they were loaded.
                if (command is Tools.CommandLine.Xml.Import import)
                {
                    command.RepositoryDatabaseRow.ImportAutomaticLineage = import.ImportAutomaticLineage;
                    command.RepositoryDatabaseRow.ImportBasicStatistics = import.ImportBasicStatistics;
                    command.RepositoryDatabaseRow.ImportReportsUsage = import.ImportReportsUsage;
                }

                return command?.RepositoryDatabaseRow;
            }
        }
        catch
        {
            // do nothing
        }

        return null;
    }
}
