namespace Brivitro.Model.Data.Databricks
{
    /// <summary>
    /// One column pair of a Unity Catalog foreign key: the referencing table's column and the
    /// referenced table's column, each table named by catalog, schema and name.
    /// </summary>
    public class DatabricksRelation
    {
        public string Name { get; set; }
        public string FkTableCatalogName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkTableName { get; set; }
        public string FkColumn { get; set; }
        public string RefTableCatalogName { get; set; }
        public string RefTableSchema { get; set; }
        public string RefTableName { get; set; }
        public string RefColumn { get; set; }
    }
}
