using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Columns
{
    /// <summary>
    /// A column of a NetSuite table read through SuiteAnalytics Connect. The catalog has no
    /// database, so the column belongs to the database the import documents.
    /// </summary>
    public class ColumnSynchronizationForNetSuiteObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForNetSuiteObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
            DatabaseName = databaseName;
        }
    }
}
