using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// A data set, report, dashboard or visualization staged in the interface tables for a
    /// reporting import; it reads the report-like columns (folder, url, embed url) too.
    /// </summary>
    public class ObjectSynchronizationForInterfaceTablesReportObject : ObjectSynchronizationReportLikeObject
    {
        public ObjectSynchronizationForInterfaceTablesReportObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
        }
    }
}
