using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// An object read from an Oracle catalog, which names no database: the object belongs to the
    /// database the import documents.
    /// </summary>
    public class ObjectSynchronizationForOracleObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForOracleObject(DbDataReader dbDataReader, string databaseName, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
            DatabaseName = databaseName;
        }
    }
}
