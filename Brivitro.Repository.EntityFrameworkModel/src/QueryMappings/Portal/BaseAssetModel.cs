/*
 * Portal asset summary with identity, naming, type, parent and source fields, exposed through
 * IName.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class BaseAssetModel  :  IName
{
    public int Id { get; init; }
    public string DisplayNameFilter { get; init; }
    /// <summary>
    /// Only Name has a public setter and every other property is init-only, so Name is the single
    /// field that can change after object initialization.
    /// </summary>
    public string Name { get; set; }
    public string Title { get; init; }
    public bool ShowSchema { get; init; }
    public string Schema { get; init; }
    public string Type { get; init; }
    public string SubType { get; init; }
    public string SubTypeName { get; init; }
    public int? ParentId { get; init; }
    public string ParentType { get; init; }
    public string Source { get; init; }
    public string Status { get; init; }
    public int? IconId { get; init; }
    public int? DataSourceId { get; init; }
}
