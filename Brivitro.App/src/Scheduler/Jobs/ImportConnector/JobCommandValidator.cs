/*
 * Checks that a command file, given by path or as raw bytes, parses into commands that are all of
 * one class and assignable to the expected command type T. Both overloads collect errors into one
 * Result under the same key instead of stopping at the first problem. They return early only when
 * parsing fails.
 */
using System;
using System.IO;
using System.Linq;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.ImportConnector
{
    public class JobCommandValidator : IJobCommandValidator
    {
        public Result Validate<T>(string filePath) where T : RepositoryCommandBase
        {
            var result = Result.Empty();

            if (string.IsNullOrEmpty(filePath))
            {
                result.AddError("cmdFileButtonEdit", "The command file path cannot be empty.");
            }

            // File.Exists returns false for a null or empty path, so an empty path records both
            // errors and still goes on to parsing.
            if (!File.Exists(filePath))
            {
                result.AddError("cmdFileButtonEdit", "The provided command file does not exist.");
            }

            Exception exception = null;

            var commands = BrivitroCommandsBase.GetCommands(filePath, out exception);

            // A null command set means the file could not be parsed, so the errors gathered so far
            // are returned without the type checks.
            if (commands == null)
            {
                result.AddError("cmdFileButtonEdit", $"The file {filePath} is not a correct Brivitro command file and could not be parsed.");
                return result;
            }

            // Counts distinct runtime classes. Two commands of the same class give a count of 1
            // and pass, one command of each of two classes gives 2 and fails, and an empty list
            // gives 0 and passes.
            var containsMultipleTypeOfCmds = commands.Commands.Select(x => x.GetType()).Distinct().Count() > 1;
            if (containsMultipleTypeOfCmds)
            {
                result.AddError("cmdFileButtonEdit", $"The file {filePath} contains multiple types of commands and cannot be used in scheduler.");
            }

            try
            {
                // IsAssignableFrom also accepts subclasses of T, and an empty list passes All; any
                // exception raised here is recorded as an error rather than thrown.
                var containsOnlyExpectedCmds = commands.Commands.All(x => typeof(T).IsAssignableFrom(x.GetType()));
                if (!containsOnlyExpectedCmds)
                {
                    result.AddError("cmdFileButtonEdit", $"The file {filePath} contains commands of different type then expected ({typeof(T)}).");
                }
            }
            catch (Exception ex)
            {
                result.AddError("cmdFileButtonEdit", ex.Message);
            }

            return result;
        }

        public Result Validate<T>(byte[] fileContent, string fileName) where T : RepositoryCommandBase
        {
            var result = Result.Empty();

            // An empty array records an error, but parsing still runs on the empty stream.
            if (fileContent != null && fileContent.Length == 0)
                result.AddError("cmdFileButtonEdit", $"The command line data was not generated.");

            using (var stream = new MemoryStream(fileContent))
            {
                Exception exception = null;

                // Parses straight from memory using the supplied name, with the same follow-up
                // checks as the path overload.
                var commands = BrivitroCommandsBase.GetCommands(stream, fileName, null, out exception);

                if (commands == null)
                {
                    result.AddError("cmdFileButtonEdit", $"The generated data is not a correct Brivitro command file and could not be parsed.");
                    return result;
                }

                var containsMultipleTypeOfCmds = commands.Commands.Select(x => x.GetType()).Distinct().Count() > 1;
                if (containsMultipleTypeOfCmds)
                {
                    result.AddError("cmdFileButtonEdit", $"The generated data contains multiple types of commands and cannot be used in scheduler.");
                }

                try
                {
                    var containsOnlyExpectedCmds = commands.Commands.All(x => typeof(T).IsAssignableFrom(x.GetType()));
                    if (!containsOnlyExpectedCmds)
                    {
                        result.AddError("cmdFileButtonEdit", $"The generated data contains commands of different type then expected ({typeof(T)}).");
                    }
                }
                catch (Exception ex)
                {
                    result.AddError("cmdFileButtonEdit", ex.Message);
                }

                return result;
            }
        }
    }
}
