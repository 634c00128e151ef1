// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    /// <summary>
    /// Kind of a table. The mixed-case names are the same values as the upper-case ones.
    /// </summary>
    public enum TableType
    {
        MANAGED,
        EXTERNAL,
        VIEW,
        MATERIALIZED_VIEW,
        STREAMING_TABLE,
        Managed = MANAGED,
        External = EXTERNAL,
        View = VIEW,
        MaterializedView = MATERIALIZED_VIEW,
        StreamingTable = STREAMING_TABLE
    }
}
