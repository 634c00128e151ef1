/*
 * Pairs an integer id with a class label in plain mutable properties.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class DataLineageDistinctModel
{
    public int Id { get; set; }
    public string Class { get; set; }
}
