/*
 * Picks a connection string by database type. PowerBi, Dataverse and the Dataverse-less Power
 * Platform type share one static string from StaticDataStrategy. Every other type, null included,
 * goes through AsDatabaseType to the support object the factory returns.
 */
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Factories;
using Brivitro.Import.Strategies;
using Brivitro.Shared.Enums;
using Parsers.Domain;
namespace Brivitro.Import.SourcesSupports.Helpers;

/// <summary>
/// Chooses how a connection string is produced for each database type.
/// </summary>
public static class Connections
{
    public static string GetConnectionString(ConnectionStringParameters parameters,
        DatabaseType? databaseType)
    {
        // For the three shared-string types, parameters is never read.
        string connectionString= databaseType switch
        {
            DatabaseType.PowerBi or DatabaseType.Dataverse or DatabaseType.PowerPlatformDataverseWithoutDataverse => StaticDataStrategy.BrivitroConnectionString,
            _ => ConnectionsSupportFactory
                .GetConnectionsSupport(databaseType.AsDatabaseType()).GetConnectionString(parameters)
        };
        return connectionString;
    }
}
