namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;

/// <summary>
/// Recalculates permission caches through the application's data context.
/// </summary>
public interface IPermissionRecalculationService
{
    /// <summary>
    /// Recalculate all tables in Repository.
    /// </summary>
    Task RecalculateAll();
    /// <param name="permissionObjectType"> enum value of type SharedObjectTypeEnum.ObjectType or string value from PermissionDictionaryValues 
    /// PERMISSION_REPOSITORY = REPOSITORY</param>
    Task Recalculate(string permissionObjectType);

    /// <summary>
    /// Rebuilds the area ancestors cache only.
    /// </summary>
    Task AreaAncestorsRecalculate();
}
