/*
 * Declares one tracking call for a failed connection, passing version, database type, SSL mode,
 * connection type, SSH use, host and description.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Strategies;

public interface IImportTrackingStrategy
{
    void TrackParametersWithUserBrivitroConnectionBuilderEventSpecificDescription_ConnectionFail(string dbmsVersion,
        SharedDatabaseTypeEnum.DatabaseType? databaseType, string sslMode, string connectionType, bool? useSSH, string host, string description);
}
