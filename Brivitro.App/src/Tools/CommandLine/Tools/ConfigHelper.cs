using System;

namespace Brivitro.App.Tools.CommandLine.Tools
{
    /// <summary>
    /// Settings of the program's run that do not come from the commands file.
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// The name of the environment variable that marks a developing build's run.
        /// </summary>
        public const string DevelopingVersionVariable = "BRIVITRO_DEVELOPING_VERSION";

        /// <summary>
        /// Whether this is a developing version: a development prerelease ("10.2.1-dev") or a run
        /// with BRIVITRO_DEVELOPING_VERSION set to true.
        /// </summary>
        public static bool GetIsDevelopingVersionConfigValue()
        {
            if (bool.TryParse(Environment.GetEnvironmentVariable(DevelopingVersionVariable), out var value))
            {
                return value;
            }

            return ProgramVersion.ReleaseType?.StartsWith("dev", StringComparison.OrdinalIgnoreCase) == true;
        }
    }
}
