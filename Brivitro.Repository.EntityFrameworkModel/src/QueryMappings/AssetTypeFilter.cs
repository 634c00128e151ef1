/*
 * Pairs a group label with an integer count in a plain mutable holder.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings {
    public class AssetTypeFilter {
        public string Group { get; set; }
        public int Count { get; set; }
    }
}
