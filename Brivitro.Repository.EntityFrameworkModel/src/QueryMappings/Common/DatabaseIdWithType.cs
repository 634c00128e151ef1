/*
 * Id and type string pair that object initializers must set and that stays fixed afterwards.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

public class DatabaseIdWithType
{
    public required int Id { get; init; }
    public required string Type { get; init; }
}
