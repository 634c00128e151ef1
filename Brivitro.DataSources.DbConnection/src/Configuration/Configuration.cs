/*
 * Exposes a static SqlFilesPath fixed to "SqlFiles", which only the class itself can set.
 */
namespace Brivitro.DataSources.DbConnection.Configuration
{
    internal static class Configuration
    {
        static Configuration()
        {
            SqlFilesPath = "SqlFiles";
        }

        public static string SqlFilesPath { get; private set; }
    }
}
