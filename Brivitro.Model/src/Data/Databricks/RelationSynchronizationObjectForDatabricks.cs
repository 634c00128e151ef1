using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.Model.Data.Databricks
{
    /// <summary>
    /// A Unity Catalog foreign key column pair as a relation; the catalogs are the databases of
    /// the two tables.
    /// </summary>
    public class RelationSynchronizationObjectForDatabricks : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForDatabricks(DatabricksRelation data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = data.Name;
            FkTableDatabaseName = data.FkTableCatalogName;
            FkTableSchema = data.FkTableSchema;
            FkTableName = data.FkTableName;
            FkColumn = data.FkColumn;
            RefTableDatabaseName = data.RefTableCatalogName;
            RefTableSchema = data.RefTableSchema;
            RefTableName = data.RefTableName;
            RefColumn = data.RefColumn;
            Initialize();
        }
    }
}
