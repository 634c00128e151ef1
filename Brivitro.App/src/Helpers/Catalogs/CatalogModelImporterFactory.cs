/*
 * Maps a database type to a new catalog model importer, picking the Apache Atlas, Purview or
 * Cloudera helper.
 */
using Brivitro.App.Helpers.Catalogs.ApacheAtlas;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs;

public static class CatalogModelImporterFactory
{
    /// <summary>
    /// Returns null for catalog types that have no importer, so callers must check the result.
    /// </summary>
    public static ICatalogModelImporter GetCatalogModelImporter(SharedDatabaseTypeEnum.DatabaseType databaseType)
    {
        // Each matching case builds a new helper instance, so no two calls share one.
        switch (databaseType)
        {
            // AzureDataLake has no importer of its own and shares the Apache Atlas helper.
            case SharedDatabaseTypeEnum.DatabaseType.AzureDataLake:
            case SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas:
                return new ApacheAtlasModelHelper();
            case SharedDatabaseTypeEnum.DatabaseType.Purview:
                return new Purview.PurviewModelHelper();
            case SharedDatabaseTypeEnum.DatabaseType.Cloudera:
                return new Cloudera.ClouderaModelHelper();
            default:
                return null;
        }
    }
}
