/*
 * Filters scheduler database candidates per job type. FilterAllowedDatabases runs
 * IsDatabaseAllowedToPerformTask on each database, and that method answers from the object type,
 * the database type and the support object that DatabaseSupportFactory returns for that type.
 */
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.DataSources.Common.Enums;
using Brivitro.Helpers.CustomConnectors;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Scheduler.Services;

/// <summary>
/// Decides which databases can run each scheduled job type; any job type not listed is never
/// allowed.
/// </summary>
public class SchedulerDatabaseTaskValidator : ISchedulerDatabaseTaskValidator
{
    /// <summary>
    /// Import needs a data source object that is not a manual database and whose support object
    /// exists and can create an import command; a null support object gives false through the ==
    /// true comparison.
    /// </summary>
    public bool IsDatabaseAllowedToPerformTask(ISchedulerDatabaseModel database, JobType taskType)
    {
        try
        {
            // Lookups and profiling share one rule: the database type must support profiling, with
            // the custom connector's profiling check passed as the second argument.
            return taskType switch
            {
                JobType.ImportConnector => database.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.DataSource &&
                                       !SharedDatabaseTypeEnum.IsManualDatabase(database.DatabaseType) &&
                                       DatabaseSupportFactory.GetDatabaseSupport(database.DatabaseType, false)
                                           ?.CanCreateImportCommand == true,
                JobType.RefreshLookupsByDatabaseId or JobType.RefreshDataProfiling =>
                    ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(database.DatabaseType,
                        CustomConnectorHelper.CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(
                            database.IsCustomConnector, database.CustomConnectorFilePath, database.CustomConnectorId)),
                JobType.DataQuality => DatabaseSupportFactory.GetDatabaseSupport(database.DatabaseType, false)
                                           ?.SupportsDataQuality == true,
                _ => false
            };
        }
        catch
        {
            // Any error while checking support means the database is not offered, instead of
            // breaking the list.
            return false;
        }
    }

    /// <summary>
    /// ToList runs the check once per database, so callers can enumerate the result again without
    /// checking again.
    /// </summary>
    public IList<SchedulerDatabaseModel> FilterAllowedDatabases(
        IEnumerable<SchedulerDatabaseModel> databases,
        JobType taskType) =>
        databases
            .Where(d => IsDatabaseAllowedToPerformTask(d, taskType))
            .ToList();
}
