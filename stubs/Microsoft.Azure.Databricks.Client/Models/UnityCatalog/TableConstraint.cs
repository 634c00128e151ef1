// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    /// <summary>
    /// A constraint of a table; the subclasses tell which kind.
    /// </summary>
    public class TableConstraint
    {
    }
}
