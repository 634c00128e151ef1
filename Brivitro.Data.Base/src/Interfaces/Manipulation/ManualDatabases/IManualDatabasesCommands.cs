using Brivitro.Data.Base.Interfaces.Manipulation.Containers;

namespace Brivitro.Data.Base.Interfaces.Manipulation.ManualDatabases
{
    /// <summary>
    /// Manual database changes: created and renamed as containers.
    /// </summary>
    public interface IManualDatabasesCommands : IContainersCommands
    {
    }
}
