/*
 * Adds an init-only path, description, computed default and display filter to BaseElementModel.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class ExtendedBaseElementModel : BaseElementModel
{
    public string Path { get; init; }
    public string Description { get; init; }
    public string ComputedDefault { get; init; }
    public string DisplayNameFilter { get; init; }
}
