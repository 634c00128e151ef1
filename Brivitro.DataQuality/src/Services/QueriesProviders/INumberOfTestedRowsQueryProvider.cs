/*
 * Builds the SQL that counts the rows a rule tests, from its context, the database type and the
 * processed instance query. It returns plain text, with no Result to report failure.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Models.QueriesProviders;
using Brivitro.Shared.Enums;

namespace Brivitro.DataQuality.Services.QueriesProviders;

internal interface INumberOfTestedRowsQueryProvider
{
    string Provide(
        NumberOfTestedRowsQueryProviderContext context,
        SharedDatabaseTypeEnum.DatabaseType databaseType,
        InstanceQueryProcessedData instanceQueryProcessedData);
}
