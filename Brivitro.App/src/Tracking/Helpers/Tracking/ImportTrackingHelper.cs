/*
 * Reports two import outcomes. Both build a connection group and an import-run group and send them
 * through TrackingHelper. The update-not-required event uses the progress builder with no progress
 * group. The timeout event uses the timeout builder, adding the seconds, the SQL files and the
 * timeouts. The two methods take the database type from different sources.
 */
using System;
using System.Collections.Generic;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Builders;
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Helpers.Tracking
{
    /// <summary>
    /// Reports imports that needed no update and imports that timed out.
    /// </summary>
    public static class ImportTrackingHelper
    {
        public static void TrackUpdateNotRequired(IImportDatabaseRow databaseRow, SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string connectionType, bool? useSsh, Guid importGuid, int updateId, ImportTypeEnum.ImportType importType)
        {
            // The database type comes from the separate databaseType argument: null gives a null
            // database_type, and otherwise the enum member's name is sent.
            var connection = new TrackingConnectionParameters(databaseType?.ToString(), connectionType, useSsh);
            // The TrackingImportParameters constructor turns the Guid, the update id and the
            // import type into strings.
            var import = new TrackingImportParameters(importGuid, updateId, importType);
            TrackingHelper.Send(TrackingEventEnum.ImportUpdateNotRequired,
                new ParametersWithUserBrivitroImportProgressBuilder(null, connection, import, new TrackingUserParameters(), new TrackingBrivitroParameters()));
        }

        public static void TrackImportTimeout(IImportDatabaseRow databaseRow, string seconds, Guid importGuid, int updateId,
            ImportTypeEnum.ImportType importType, List<string> lastExecutedSqlFiles, int repositoryTimeout, int connectionTimeout)
        {
            // Here the database type comes from the row's Type, and a null row or a null Type
            // gives null. Connection type and SSH are always null for timeouts, so connection_type
            // and use_ssh are sent as null values.
            var connection = new TrackingConnectionParameters(databaseRow?.Type?.ToString(), null, null);
            var import = new TrackingImportParameters(importGuid, updateId, importType);
            TrackingHelper.Send(TrackingEventEnum.ImportTimeout,
                new ParametersWithUserBrivitroImportTimeoutBuilder(connection, import, new TrackingUserParameters(),
                    new TrackingBrivitroParameters(), seconds, lastExecutedSqlFiles, repositoryTimeout, connectionTimeout));
        }
    }
}
