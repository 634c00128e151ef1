/*
 * Holds a fixed relative folder name for SQL files, assigned once by the static constructor.
 */
using Brivitro.Data.Sql.Base.Commands.Common;

namespace Brivitro.Data.Sql.Base.Configuration
{
    static class Configuration
    {
        public static string SqlFilesPath { get; private set; }

        static Configuration()
        {
            SqlFilesPath = "SqlFiles";
        }
    }
}
