/*
 * Holds a status's published flag, display color and name, all init-only.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class StatusQueryModel
{
    public bool IsPublished { get; init; }
    public string Color { get; init; }
    public string Name { get; init; }
}
