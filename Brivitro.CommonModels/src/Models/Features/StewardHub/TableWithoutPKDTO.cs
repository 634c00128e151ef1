/*
 * Reuses the asset and data source pair from StewardHubAssetDTO and attaches a TableStatsDTO, all
 * settable.
 */
using Brivitro.CommonModels.Models.Common;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.CommonModels.Models.Features.Tables;

namespace Brivitro.CommonModels.Models.Features.StewardHub {
    public class TableWithoutPKDTO : StewardHubAssetDTO {
        public TableStatsDTO TableStats { get; set; }
    }
}
