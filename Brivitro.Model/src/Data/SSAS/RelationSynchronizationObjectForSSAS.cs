using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.Model.Data.SSAS
{
    /// <summary>
    /// A relation of an Analysis Services model as a relation to import; it is named after the two
    /// tables it joins and covers one column pair.
    /// </summary>
    public class RelationSynchronizationObjectForSSAS : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForSSAS(SsasRelation relation, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = $"{relation.FkTableName}_{relation.RefTableName}";
            FkTableDatabaseName = relation.FkDatabaseName;
            FkTableSchema = relation.FkTableSchema;
            FkTableName = relation.FkTableName;
            FkColumn = relation.FkColumnName;
            RefTableDatabaseName = relation.RefDatabaseName;
            RefTableSchema = relation.RefTableSchema;
            RefTableName = relation.RefTableName;
            RefColumn = relation.RefColumnName;
            OrdinalPosition = 1;
            Initialize();
        }
    }
}
