using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// A NetSuite table or view read through SuiteAnalytics Connect. The catalog has no database,
    /// so the object belongs to the database the import documents.
    /// </summary>
    public class ObjectSynchronizationForNetSuiteObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForNetSuiteObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
            DatabaseName = databaseName;
        }
    }
}
