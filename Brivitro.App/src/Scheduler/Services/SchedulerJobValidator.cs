/*
 * Checks that a scheduler job's command file exists, parses, and holds commands of the type its
 * job type expects. Field problems are collected into the returned Result under control names. A
 * file that does not parse, or one that mixes command types, is thrown as an exception. The type
 * check runs inside a try block, so its exception becomes an error on the command file field
 * instead.
 */
using Brivitro.App.Tools.CommandLine.ExportCommand;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Exceptions;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Services;

public class SchedulerJobValidator : ISchedulerJobValidator
{
    public Result ValidateCommandFilePath(SchedulerJobRawData schedulerJob)
    {
        // Errors accumulate rather than returning early, so an empty or missing path still goes on
        // to parsing below.
        Result result = Result.Empty();

        if (schedulerJob == null)
        {
            ArgumentNullException.ThrowIfNull(schedulerJob);
        }

        if (schedulerJob.JobType == null)
        {
            result.AddError("jobTypeComboBoxEdit", "Choose the task type.");
        }

        var filePath = schedulerJob.ParametersData.FilePath;

        if (string.IsNullOrEmpty(filePath))
        {
            result.AddError("cmdFileButtonEdit",
                "The command file path cannot be empty.");
        }

        if (File.Exists(filePath) == false)
        {
            result.AddError("cmdFileButtonEdit",
                "The provided command file does not exist.");
        }

        Exception fileException = null;
        var commandsBase = BrivitroCommandsBase.GetCommands(filePath, out fileException);
        if (commandsBase == null)
        {
            throw new InvalidCommandFileException(filePath);
        }

        // For example, a file with two Import commands has one distinct type and passes, while a
        // file holding both Import and RefreshLookups commands throws here.
        if (commandsBase.Commands.Select(x => x.GetType()).Distinct().Count() > 1)
        {
            throw new MultipleCommandTypesException(filePath);
        }

        try
        {
            // CsvFileAi and any unlisted job type map to null and are reported as needing no
            // command file. ExportDocumentation accepts any command derived from ExportBase,
            // because the check below uses IsAssignableFrom.
            var requiredType = schedulerJob?.JobType switch
            {
                JobType.CsvFileAi => null,
                JobType.ImportConnector => typeof(Tools.CommandLine.Xml.Import),
                JobType.ExportDocumentation => typeof(Tools.CommandLine.Xml.ExportBase),
                JobType.RefreshDataProfiling => typeof(Tools.CommandLine.Xml.RefreshProfiling),
                JobType.RefreshLookupsByDatabaseId => typeof(Tools.CommandLine.Xml.RefreshLookups),
                JobType.DataQuality => typeof(Tools.CommandLine.Xml.DataQuality),
                _ => null
            };

            if (requiredType == null)
            {
                result.AddError("jobTypeComboBoxEdit",
                    "The provided task type does not require a command file.");
            }

            if (requiredType != null &&
                commandsBase.Commands.All(x => requiredType.IsAssignableFrom(x.GetType())) == false)
            {
                throw new InvalidCommandsTypeException(filePath, requiredType.Name);
            }
        }
        catch (Exception e)
        {
            result.AddError("cmdFileButtonEdit",
                e.Message);
        }

        return result;
    }
}
