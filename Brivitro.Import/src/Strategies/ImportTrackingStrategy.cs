/*
 * Connection-failure tracking goes through a swappable static strategy. Callers use the static
 * ImportTrackingStrategy method, which passes every argument on to the IImportTrackingStrategy
 * currently installed. Until SetStrategy is called, that object is BaseImportTrackingStrategy,
 * whose method body is empty, so tracking does nothing.
 */
using Brivitro.Import.Strategies;
using Brivitro.Shared.Enums;
using System.Collections.Concurrent;

namespace Brivitro.Import.Strategies
{
    public class ImportTrackingStrategy
    {
        /// <summary>
        /// One instance is shared by every caller in the process and is replaced as a whole by
        /// SetStrategy.
        /// </summary>
        private static IImportTrackingStrategy strategy = new BaseImportTrackingStrategy();
        public static void SetStrategy(IImportTrackingStrategy strategy)
        {
            ImportTrackingStrategy.strategy = strategy;
        }

        public static void TrackParametersWithUserBrivitroConnectionBuilderEventSpecificDescription_ConnectionFail(string dbmsVersion, SharedDatabaseTypeEnum.DatabaseType? databaseType, string sslMode, string connectionType, bool? useSSH, string host, string description)
        {
            strategy.TrackParametersWithUserBrivitroConnectionBuilderEventSpecificDescription_ConnectionFail(dbmsVersion, databaseType, sslMode, connectionType, useSSH, host, description);
        }

    }
    public class BaseImportTrackingStrategy : IImportTrackingStrategy
    {
        /// <summary>
        /// Virtual so a subclass can override it; this version ignores all of its arguments.
        /// </summary>
        public virtual void TrackParametersWithUserBrivitroConnectionBuilderEventSpecificDescription_ConnectionFail(string dbmsVersion, SharedDatabaseTypeEnum.DatabaseType? databaseType, string sslMode, string connectionType, bool? useSSH, string host, string description)
        {
            
        }
    }
}
