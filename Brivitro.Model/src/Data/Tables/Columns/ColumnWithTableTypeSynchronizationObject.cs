using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Columns
{
    /// <summary>
    /// A column read by a query that tells whether its object is a table or a view (table_type,
    /// TABLE or VIEW): that type becomes the column's object type when the row gives none of its
    /// own.
    /// </summary>
    public class ColumnWithTableTypeSynchronizationObject : ColumnSynchronizationObject
    {
        public ColumnWithTableTypeSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
            if (string.IsNullOrEmpty(ObjectObjectType))
            {
                ObjectObjectType = TableType;
            }
        }
    }
}
