/*
 * Groups an asset, its data source and one ExtendedSimpleColumnDTO into a single settable record;
 * the type neither fills nor checks any of them.
 */
using Brivitro.CommonModels.Models.Common;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.CommonModels.Models.Features.Columns;
using System.Dynamic;

namespace Brivitro.CommonModels.Models.Features.StewardHub {
    public class ColumnForTermSuggestionDTO {
        public SimpleAssetDTO Asset { get; set; }
        public SimpleDataSourceDTO DataSource { get; set; }
        public ExtendedSimpleColumnDTO Column { get; set; }
    }
}
