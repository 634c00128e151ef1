/*
 * Pairs one asset with one data source in a single result object. Both properties are init-only,
 * so they are fixed once the object is built.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.UseCases.GetChildrenList;

public sealed class ChildrenListDTO
{
    public BaseAssetModelWithDescription Asset { get; init; }
    public SimpleDataSourceDTO DataSource { get; init; }
}
