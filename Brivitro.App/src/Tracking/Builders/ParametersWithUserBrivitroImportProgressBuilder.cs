/*
 * Builds the dictionary for an import step. The base supplies the session and program keys, and
 * three optional groups follow: progress (status, object count, time), connection (database type,
 * connection type, SSH) and the import run (identifier, update id, import type). A null group
 * gives null values under all of its keys, so every call produces the same key set. The
 * update-not-required event passes null progress, and the timeout subclass does the same before
 * overwriting time.
 */
using System.Collections.Generic;
using Brivitro.Import.Interfaces;
using Brivitro.Tracking.Interfaces;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Session and program parameters plus one import step's progress, connection and import run.
    /// </summary>
    public class ParametersWithUserBrivitroImportProgressBuilder : ParametersWithUserBrivitroBuilder
    {
        private readonly ITrackingImportProgressParameters progressParameters;
        private readonly ITrackingConnectionParameters connectionParameters;
        private readonly ITrackingImportParameters importParameters;

        public ParametersWithUserBrivitroImportProgressBuilder(ITrackingImportProgressParameters progressParameters,
            ITrackingConnectionParameters connectionParameters, ITrackingImportParameters importParameters,
            TrackingUserParameters userParameters, TrackingBrivitroParameters brivitroParameters)
            : base(userParameters, brivitroParameters)
        {
            this.progressParameters = progressParameters;
            this.connectionParameters = connectionParameters;
            this.importParameters = importParameters;
        }

        public override Dictionary<string, string> Build()
        {
            // All group keys are written after the base keys, which lets subclasses overwrite any
            // of them afterwards.
            var parameters = base.Build();
            parameters["status"] = progressParameters?.Status;
            parameters["objects_count"] = progressParameters?.ObjectsCount;
            parameters["time"] = progressParameters?.Time;
            parameters["database_type"] = connectionParameters?.DatabaseType;
            parameters["connection_type"] = connectionParameters?.ConnectionType;
            // UseSsh is a nullable bool: true and false become "True" and "False", and null stays
            // null because ?. stops before ToString.
            parameters["use_ssh"] = connectionParameters?.UseSsh?.ToString();
            parameters["import_guid"] = importParameters?.ImportGuid;
            parameters["update_id"] = importParameters?.UpdateId;
            parameters["import_type"] = importParameters?.ImportType;
            return parameters;
        }
    }
}
