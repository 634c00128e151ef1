/*
 * Reports a timed-out import: the import dictionary with progress always null, followed by the
 * elapsed seconds, the last SQL files run and the two timeout values. The base first writes time
 * as null, and this class then overwrites it with seconds, so base.Build() must run before the
 * assignments.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Interfaces;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Import parameters plus what a timed-out import ran last and with which timeouts.
    /// </summary>
    public class ParametersWithUserBrivitroImportTimeoutBuilder : ParametersWithUserBrivitroImportProgressBuilder
    {
        private readonly string seconds;
        private readonly List<string> lastExecutedSqlFiles;
        private readonly int repositoryTimeout;
        private readonly int connectionTimeout;

        /// <summary>
        /// The progress group is fixed to null, so status and objects_count are always sent as null
        /// values.
        /// </summary>
        public ParametersWithUserBrivitroImportTimeoutBuilder(ITrackingConnectionParameters connectionParameters,
            ITrackingImportParameters importParameters, TrackingUserParameters userParameters,
            TrackingBrivitroParameters brivitroParameters, string seconds, List<string> lastExecutedSqlFiles,
            int repositoryTimeout, int connectionTimeout)
            : base(null, connectionParameters, importParameters, userParameters, brivitroParameters)
        {
            this.seconds = seconds;
            this.lastExecutedSqlFiles = lastExecutedSqlFiles;
            this.repositoryTimeout = repositoryTimeout;
            this.connectionTimeout = connectionTimeout;
        }

        public override Dictionary<string, string> Build()
        {
            var parameters = base.Build();
            parameters["time"] = seconds;
            // The file names are joined with commas, so ["a.sql", "b.sql"] becomes "a.sql,b.sql".
            // An empty list gives an empty string and a null list gives null, so the two cases
            // stay apart.
            parameters["last_sql_files"] = lastExecutedSqlFiles == null ? null : string.Join(",", lastExecutedSqlFiles);
            // Both timeouts are non-nullable ints, so they are always present; for example, 0 is
            // sent as "0".
            parameters["repository_timeout"] = repositoryTimeout.ToString();
            parameters["connection_timeout"] = connectionTimeout.ToString();
            return parameters;
        }
    }
}
