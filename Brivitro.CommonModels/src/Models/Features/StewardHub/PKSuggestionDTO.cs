/*
 * Combines the asset, data source and column references with a PkName, a suggestion id and a
 * probability, all settable after construction.
 */
using Brivitro.CommonModels.Models.Common;
using Brivitro.CommonModels.Models.Features.Columns;
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.CommonModels.Models.Features.StewardHub {
    public class PKSuggestionDTO {
        public SimpleAssetDTO Asset { get; set; }
        public SimpleDataSourceDTO DataSource { get; set; }
        public SimpleColumnDTO Column { get; set; }

        public string PkName { get; set; }
        public int SuggestionId { get; set; }
        /// <summary>
        /// Plain int; this type sets no range or scale for it.
        /// </summary>
        public int PkProbability { get; set; }
    }
}
