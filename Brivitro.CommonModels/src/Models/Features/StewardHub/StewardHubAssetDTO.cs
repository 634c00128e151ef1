/*
 * Pairs a shared asset record with its data source; TableWithoutPKDTO extends it with table
 * statistics.
 */
using Brivitro.CommonModels.Models.Common;
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.CommonModels.Models.Features.StewardHub {
    public class StewardHubAssetDTO {
        public SimpleAssetDTO Asset { get; set; }
        public SimpleDataSourceDTO DataSource { get; set; }
    }
}
