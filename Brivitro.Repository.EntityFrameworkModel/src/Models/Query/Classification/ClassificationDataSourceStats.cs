/*
 * Query result record that adds one database's id, title and type to the inherited classification
 * counts.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;

public record ClassificationDataSourceStats : ClassificationStats
{
    public int DatabaseId { get; init; }
    public string DatabaseTitle { get; init; }
    public string DatabaseType { get; init; }

}
