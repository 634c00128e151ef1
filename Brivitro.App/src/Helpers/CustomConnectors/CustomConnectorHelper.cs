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
            if (database == null)
            {
                return false;
            }

            return CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(database.IsCustomConnector, database.CustomConnectorFilePath, database.CustomConnectorId);
        }

        /// <summary>
        /// The same question for a database already read: false unless it was imported with a
        /// custom connector whose definition (the file, else the one stored in the repository)
        /// holds data profiling queries.
        /// </summary>
        public static bool CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(bool isCustomConnector, string customConnectorFilePath, int? customConnectorId)
        {
            if (!isCustomConnector)
            {
                return false;
            }

            var profilingCommands = CustomConnectorFileHelper.LoadCommandsForDataProfiling(customConnectorFilePath, customConnectorId);
            return profilingCommands != null && profilingCommands.Count > 0;
        }
    }
}
