/*
 * Init-only query record holding a total count and a classified count for an object class.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;

public record ClassificationStats
{
    public int TotalCount { get; init; }
    public int ClassifiedCount { get; init; }
    public string ObjectClass { get; init; }
}
