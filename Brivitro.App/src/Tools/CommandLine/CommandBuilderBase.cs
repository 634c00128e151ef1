/*
 * Helpers for command-line command files: the file extension and save-dialog filter for them, and
 * attaching a repository connection, built from a database type and login info, to a command.
 */
using System.Data.Common;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;

namespace Brivitro.App.Tools.CommandLine
{
    internal static class CommandBuilderBase
    {
        /// <summary>
        /// Stored without a leading dot, so FileDialogFilter adds the "*." prefix itself.
        /// </summary>
        public const string COMMANDS_FILE_EXTENSION = "brivitrocmd";

        public static string FileDialogFilter
        {
            get
            {
                // The dialog filter format is "description|pattern", which gives "Brivitro commands
                // file (*.brivitrocmd)|*.brivitrocmd".
                return $"Brivitro commands file (*.{COMMANDS_FILE_EXTENSION})|*.{COMMANDS_FILE_EXTENSION}";
            }
        }

        public static void SetRepositoryConnection(RepositoryCommandBase importCommand, DatabaseType repositoryType, LoginInfo loginInfo)
        {
            // Only SqlServer replaces the command's connection with a new SqlServerConnection; for
            // any other type, the connection already on the command receives the login info.
            if (repositoryType == DatabaseType.SqlServer)
            {
				importCommand.RepositoryConnection = new SqlServerConnection();
            }
            importCommand?.RepositoryConnection.SetConnection(loginInfo);
        }
    }
}
