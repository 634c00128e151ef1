using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// How a SQL Server connection declares its workload: the default read-write intent or a
    /// read-only intent (routed to a readable secondary replica); stored as an upper-case code.
    /// </summary>
    public static class SqlServerConnectionModeEnum
    {
        public enum SqlServerConnectionMode
        {
            Default,
            ReadOnly
        }

        public static string TypeToString(SqlServerConnectionMode? mode)
        {
            return mode.HasValue ? EnumCodes.ToCode(mode.Value) : null;
        }

        public static SqlServerConnectionMode? StringToType(string mode)
        {
            return EnumCodes.FromCode<SqlServerConnectionMode>(mode);
        }

        /// <summary>
        /// An empty or unknown code gives Default.
        /// </summary>
        public static SqlServerConnectionMode StringToTypeOrDefault(string mode)
        {
            return StringToType(mode) ?? SqlServerConnectionMode.Default;
        }
    }
}
