/*
 * Validates a command file, read from a path or given as bytes plus a name, as the
 * RepositoryCommandBase type T.
 */
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.ImportConnector
{
    public interface IJobCommandValidator
    {
        Result Validate<T>(string filePath)
            where T : RepositoryCommandBase;
        Result Validate<T>(byte[] fileContent, string fileName)
            where T : RepositoryCommandBase;
    }
}
