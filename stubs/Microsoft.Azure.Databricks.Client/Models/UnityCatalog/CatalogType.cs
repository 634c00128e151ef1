// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    /// <summary>
    /// Kind of a catalog. Metastore and Hive are the legacy catalogs.
    /// </summary>
    public enum CatalogType
    {
        MANAGED_CATALOG,
        DELTASHARING_CATALOG,
        SYSTEM_CATALOG,
        Metastore,
        Hive
    }
}
