using System.Linq;
using Brivitro.App;
using Brivitro.App.Helpers.CustomConnectors;

namespace Brivitro.Helpers.CustomConnectors
{
    /// <summary>
    /// Questions about the custom connector a documented database was imported with.
    /// </summary>
    public static class CustomConnectorHelper
    {
        /// <summary>
        /// Whether the database was imported with a custom connector whose definition holds
        /// data profiling queries; false for any other database or an unknown id.
        /// </summary>
        public static bool CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(int databaseId)
        {
            var database = StaticData.UnitOfWork.Database.Query()?.FirstOrDefault(x => x.DatabaseId == databaseId);
            if (database == null || !database.IsCustomConnector)
            {
                return false;
            }

            var profilingCommands = CustomConnectorFileHelper.LoadCommandsForDataProfiling(database.CustomConnectorFilePath, database.CustomConnectorId);
            return profilingCommands != null && profilingCommands.Count > 0;
        }
    }
}
