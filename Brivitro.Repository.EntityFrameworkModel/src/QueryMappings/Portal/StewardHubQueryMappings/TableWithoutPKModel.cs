/*
 * Adds a nullable, settable row count to BaseAssetModel.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class TableWithoutPKModel : BaseAssetModel
{
    public long? StatsRowCount { get; set; }
}
