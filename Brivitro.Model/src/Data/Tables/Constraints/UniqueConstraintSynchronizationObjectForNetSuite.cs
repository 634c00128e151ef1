using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Constraints
{
    /// <summary>
    /// A primary key column of a NetSuite table read through SuiteAnalytics Connect. The catalog
    /// has no database, so the key belongs to the database the import documents.
    /// </summary>
    public class UniqueConstraintSynchronizationObjectForNetSuite : UniqueConstraintSynchronizationObject
    {
        public UniqueConstraintSynchronizationObjectForNetSuite(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
            DatabaseName = databaseName;
        }
    }
}
