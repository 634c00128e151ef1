/*
 * Carries the SQL dialect for a parsing-started tracking event on top of the base progress fields,
 * and serves as the base of the parsing-ended payload.
 */
using Brivitro.Import.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Tracking.Models
{
    public class TrackingImportProgressSqlParsingStartedParameters : TrackingImportProgressParameters
    {
        /// <summary>
        /// SQL dialect from <see cref="SharedDatabaseTypeEnum.DatabaseType"/>
        /// </summary>
        public string SqlDialect { get; set; }

        public TrackingImportProgressSqlParsingStartedParameters()
        {
        }

        /// <summary>
        /// Only the dialect is set here; Status, ObjectsCount and Time stay null.
        /// </summary>
        public TrackingImportProgressSqlParsingStartedParameters(string sqlDialect)
        {
            SqlDialect = sqlDialect;
        }

        public TrackingImportProgressSqlParsingStartedParameters(ImportProgressStatusEnum.ImportProgressStatus status, int objectsCount, int time,
            bool started) : base(status, objectsCount, time, started)
        {
        }
    }
}
