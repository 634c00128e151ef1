/*
 * Reads an in-memory command file and returns its first command only when that command is a
 * repository documentation command with a source database. A null or empty command list, a command
 * of another type, or any thrown exception all yield null.
 */
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using System.IO;
using System.Linq;

namespace Brivitro.App.Scheduler.Services
{
    public class CommandFromCommandLineFileParser : ICommandFromCommandLineFileParser
    {
        public RepositoryDocumentationCommandBaseWithSourceDatabase Parse(string filename, byte[] fileContent)
        {
            try
            {
                using (var stream = new MemoryStream(fileContent))
                {
                    System.Exception exception = null;
                    var commands = BrivitroCommandsBase.GetCommands(stream, filename, null, out exception);
                    var command = commands?.Commands?.FirstOrDefault();
                    return command as RepositoryDocumentationCommandBaseWithSourceDatabase;
                }
            }
            catch
            {
                // no error hanlding
            }
            return null;
        }
    }
}
