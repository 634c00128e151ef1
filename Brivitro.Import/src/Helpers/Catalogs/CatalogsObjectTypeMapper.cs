/*
 * Maps the type names that Atlas-style metadata catalogs give their entities onto the shared
 * object type enum through one static lookup table that ignores case. Callers pass a type name and
 * get back the matching enum value or null, so unknown catalog types can be told apart from known
 * ones without an exception. The table is built once, when the class is first used, and is only
 * read afterwards.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Helpers.Catalogs
{
    /// <summary>
    /// The object type of the entity types that Atlas-like catalogs (Apache Atlas, Purview) define
    /// themselves. Type names are compared without regard to case.
    /// </summary>
    public static class CatalogsObjectTypeMapper
    {
        /// <summary>
        /// Several catalog names share one target: the hive_ and rdbms_ database, table and column
        /// types map to the same AtlasDatabase, AtlasTable and AtlasColumn values, and only rdbms_
        /// has a view type. Keys must stay unique without regard to case, because the collection
        /// initializer throws on a duplicate key when the class loads; adding "dataset" next to
        /// "DataSet" would fail that way.
        /// </summary>
        private static readonly Dictionary<string, SharedObjectTypeEnum.ObjectType> atlasTypes =
            new Dictionary<string, SharedObjectTypeEnum.ObjectType>(StringComparer.OrdinalIgnoreCase)
            {
                { "DataSet", SharedObjectTypeEnum.ObjectType.ApacheAtlas_DataSet },
                { "azure_blob_path", SharedObjectTypeEnum.ObjectType.ApacheAtlas_Azure_blob_path },
                { "azure_blob_resource_set", SharedObjectTypeEnum.ObjectType.ApacheAtlas_Azure_blob_resourceset },
                { "azure_blob_service", SharedObjectTypeEnum.ObjectType.ApacheAtlas_Azure_blob_service },
                { "azure_datalake_gen2_service", SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Account },
                { "azure_datalake_gen2_filesystem", SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Container },
                { "azure_datalake_gen2_path", SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Directory },
                { "azure_datalake_gen2_resource_set", SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Blob },
                { "azure_sql_db", SharedObjectTypeEnum.ObjectType.AzureSqlDatabase },
                { "azure_sql_mi", SharedObjectTypeEnum.ObjectType.AzureSqlmi },
                { "azure_sql_stored_procedure", SharedObjectTypeEnum.ObjectType.AzureSqlStoredProcedure },
                { "azure_data_factory", SharedObjectTypeEnum.ObjectType.AzureDataFactory },
                { "adf_pipeline", SharedObjectTypeEnum.ObjectType.ADFPipeline },
                { "adf_activity", SharedObjectTypeEnum.ObjectType.AdfActivity },
                { "adf_copy_activity", SharedObjectTypeEnum.ObjectType.AdfCopyActivity },
                { "adf_executessispackage_activity", SharedObjectTypeEnum.ObjectType.AdfExecuteSsisPackage },
                { "hive_db", SharedObjectTypeEnum.ObjectType.AtlasDatabase },
                { "hive_table", SharedObjectTypeEnum.ObjectType.AtlasTable },
                { "hive_column", SharedObjectTypeEnum.ObjectType.AtlasColumn },
                { "rdbms_db", SharedObjectTypeEnum.ObjectType.AtlasDatabase },
                { "rdbms_table", SharedObjectTypeEnum.ObjectType.AtlasTable },
                { "rdbms_column", SharedObjectTypeEnum.ObjectType.AtlasColumn },
                { "rdbms_view", SharedObjectTypeEnum.ObjectType.AtlasView },
            };

        /// <summary>
        /// The object type a known catalog entity type stands for, or null when the type name is
        /// not one the catalogs define.
        /// </summary>
        public static SharedObjectTypeEnum.ObjectType? GetObjectTypeForAtlasLikeCatalog(string typeName)
        {
            // Dictionary.TryGetValue throws ArgumentNullException on a null key, so null is turned
            // away here, and an empty name takes the same path.
            if (string.IsNullOrEmpty(typeName))
                return null;

            // Because the comparer ignores case, "HIVE_TABLE" and "hive_table" both give
            // AtlasTable.
            return atlasTypes.TryGetValue(typeName, out var objectType) ? objectType : null;
        }
    }
}
