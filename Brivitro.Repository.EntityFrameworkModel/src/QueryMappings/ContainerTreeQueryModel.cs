/*
 * Extends TreeQueryModel with an optional icon id, a grouping label and a list name.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class ContainerTreeQueryModel : TreeQueryModel
{
    public int? IconId { get; set; }
    public string GroupBy { get; set; }
    public string ListName { get; set; }
}
