using System;
using Microsoft.Extensions.Configuration;

namespace Brivitro.App
{
    /// <summary>
    /// Switches of the desktop program. BlockParallelDataLineageImport is read from the program's
    /// appsettings.json, once, on first use; a missing file or a missing or unreadable value leaves
    /// it off.
    /// </summary>
    public static class ConfigHelper
    {
        public const string BLOCK_PARALLEL_DATA_LINEAGE_IMPORT = "BlockParallelDataLineageImport";

        private static readonly Lazy<IConfigurationRoot> config = new Lazy<IConfigurationRoot>(() =>
            new ConfigurationBuilder()
                .SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
                .AddJsonFile("appsettings.json", optional: true)
                .Build());

        /// <summary>
        /// When on, the readers build data lineage one object at a time instead of in parallel.
        /// </summary>
        public static bool BlockParallelDataLineageImport()
        {
            try
            {
                return bool.TryParse(config.Value[BLOCK_PARALLEL_DATA_LINEAGE_IMPORT], out bool value) && value;
            }
            catch (FormatException)
            {
                // An unreadable settings file leaves the switch off.
                return false;
            }
        }

        /// <summary>
        /// Whether this is a developing version of the program.
        /// </summary>
        public static bool GetIsDevelopingVersionConfigValue()
        {
            return Tools.CommandLine.Tools.ConfigHelper.GetIsDevelopingVersionConfigValue();
        }
    }
}
