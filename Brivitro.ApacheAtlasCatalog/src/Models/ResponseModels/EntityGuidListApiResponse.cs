/*
 * Search reply wrapper whose results carry the matched entity references.
 */
namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
    internal class EntityGuidListApiResponse
    {
        public QueryType SearchResults { get; set; } 
    }
}
