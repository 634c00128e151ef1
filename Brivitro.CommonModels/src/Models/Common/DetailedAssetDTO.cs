/*
 * Inherits all SimpleAssetDTO fields and adds an init-only TypeDisplayName string.
 */
namespace Brivitro.CommonModels.Models.Common {
    public class DetailedAssetDTO : SimpleAssetDTO {
        public string TypeDisplayName { get; init; }
    }
}
