using Brivitro.Data.Base.Interfaces.Select.Containers;

namespace Brivitro.Data.Base.Interfaces.Select.ManualDatabases
{
    /// <summary>
    /// Manual database queries: the title checks every container type offers.
    /// </summary>
    public interface IManualDatabasesCommands : IContainersCommands
    {
    }
}
