/*
 * Fills in task details either for an import, with a required full-reimport flag and nullable
 * options, or for data quality, with a set of severity ints; the database type is nullable in
 * both.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerTaskDetailsView : Brivitro.App.Common.IBaseView
    {
        void SetImportCommandDetails(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool fullReimport,
            bool? importAutomaticLineage,
            bool? importCopyHistory, bool? parseSQL, bool? importBasicStatistics, bool? importReportsUsage);

        void SetDataQualityDetails(SharedDatabaseTypeEnum.DatabaseType? databaseType, HashSet<int> severity);
    }
}
