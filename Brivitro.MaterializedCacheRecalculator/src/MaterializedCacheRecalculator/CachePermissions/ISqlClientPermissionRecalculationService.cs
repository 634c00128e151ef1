namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;

/// <summary>
/// Recalculates permission caches over a given connection string without the data context.
/// </summary>
public interface ISqlClientPermissionRecalculationService
{
    /// <summary>
    /// Recalculate all tables in Repository.
    /// </summary>
    /// <param name="connectionString">Connection string to database</param>
    Task RecalculateAll(string connectionString);
    /// <param name="connectionString">Connection string to database</param>
    /// <param name="permissionObjectType"> enum value of type SharedObjectTypeEnum.ObjectType or string value from PermissionDictionaryValues 
    /// PERMISSION_REPOSITORY = REPOSITORY</param>
    Task Recalculate(string connectionString, string permissionObjectType);

    /// <summary>
    /// Rebuilds the area ancestors cache only, outside a transaction.
    /// </summary>
    Task AreaAncestorsRecalculate(string connectionString);

}
