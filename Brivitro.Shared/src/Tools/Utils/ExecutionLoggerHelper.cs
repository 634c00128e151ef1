using System;

namespace Brivitro.Shared.Tools.Utils
{
    /// <summary>
    /// Reads the system environment variables that switch the application's logs off.
    /// </summary>
    public static class ExecutionLoggerHelper
    {
        /// <summary>
        /// Environment variable that turns the execution log off when set to "1" or "true".
        /// </summary>
        public const string DISABLE_EXECUTION_LOGGER_VARIABLE = "BRIVITRO_DISABLE_EXECUTION_LOG";

        /// <summary>
        /// Environment variable that turns the Entity Framework log off when set to "1" or "true".
        /// </summary>
        public const string DISABLE_ENTITY_FRAMEWORK_LOGGER_VARIABLE = "BRIVITRO_DISABLE_EF_LOG";

        /// <summary>
        /// True when the execution log is disabled by the system environment variable.
        /// </summary>
        public static bool IsExecutionLoggerDisabled()
        {
            return IsSwitchedOn(DISABLE_EXECUTION_LOGGER_VARIABLE);
        }

        /// <summary>
        /// True when the Entity Framework log is disabled by the system environment variable.
        /// </summary>
        public static bool IsEntityFrameworkLoggerDisabled()
        {
            return IsSwitchedOn(DISABLE_ENTITY_FRAMEWORK_LOGGER_VARIABLE);
        }

        private static bool IsSwitchedOn(string variableName)
        {
            string value = Environment.GetEnvironmentVariable(variableName);
            return value != null && (value.Trim() == "1" || value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase));
        }
    }
}
