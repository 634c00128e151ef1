/*
 * Maps each permission cache level (global, database, domain, area and area ancestors) to SQL text
 * that SQLFileReader reads from this assembly. The recalculation services call these getters while
 * building script lists, so every list entry is read fresh and nothing is cached here.
 */
using System.Reflection;
using Brivitro.Shared.Tools;

namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;

public static class PermissionRecalculationQueryProvider
{
    /// <summary>
    /// Lookup uses this exact string, so renaming a SQL file means changing the matching constant.
    /// </summary>
    private const string PERMISSION_GLOBAL_RECALCULATION_SQL_PATH = "CachePermissions.SqlFiles.PermissionsGlobalCacheRecalculation.sql";
    private const string PERMISSION_DOMAIN_RECALCULATION_SQL_PATH = "CachePermissions.SqlFiles.PermissionsDomainsCacheRecalculation.sql";
    private const string PERMISSION_AREA_RECALCULATION_SQL_PATH = "CachePermissions.SqlFiles.PermissionsAreasCacheRecalculation.sql";
    private const string PERMISSION_DATABASE_RECALCULATION_SQL_PATH = "CachePermissions.SqlFiles.PermissionsDatabaseCacheRecalculation.sql";
    private const string PERMISSION_AREA_ANCESTORS_CACHE_RECALCULAION_SQL_PATH = "CachePermissions.SqlFiles.PermissionsAreaAncestorsCacheRecalculation.sql";

    public static string GetGlobalPermissionRecalculationSQL()
    {
        return GetSqlQuery(PERMISSION_GLOBAL_RECALCULATION_SQL_PATH);
    }

    public static string GetDatabasePermissionRecalculationSQL()
    {
        return GetSqlQuery(PERMISSION_DATABASE_RECALCULATION_SQL_PATH);
    }

    public static string GetDomainPermissionRecalculationSQL()
    {
        return GetSqlQuery(PERMISSION_DOMAIN_RECALCULATION_SQL_PATH);
    }

    public static string GetAreaPermissionRecalculationSQL()
    {
        return GetSqlQuery(PERMISSION_AREA_RECALCULATION_SQL_PATH);
    }

    public static string GetAreaPermissionAncestorsCacheRecalculationSQL()
    {
        return GetSqlQuery(PERMISSION_AREA_ANCESTORS_CACHE_RECALCULAION_SQL_PATH);
    }

    /// <summary>
    /// Every getter goes through here, so the assembly searched is the one containing this class,
    /// not the caller's.
    /// </summary>
    private static string GetSqlQuery(string sqlPath)
    {
        var assembly = Assembly.GetExecutingAssembly();
        return SQLFileReader.GetSqlFileContent(assembly, sqlPath);
    }
}
