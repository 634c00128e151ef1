using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Scheduler
{
    /// <summary>
    /// What the scheduler needs to know of a database to decide which jobs it can run.
    /// </summary>
    public interface ISchedulerDatabaseModel
    {
        SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; }

        SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; }

        bool IsCustomConnector { get; }

        string CustomConnectorFilePath { get; }

        int? CustomConnectorId { get; }
    }
}
