using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Snowlfake
{
    /// <summary>
    /// A stream as SHOW STREAMS lists it: the object it tracks (table_name, a fully qualified
    /// name) and the kind of that object (source_type: Table, View, External Table, Directory
    /// Table ...).
    /// </summary>
    public class ObjectSynchronizationObjectForSnowflakeStreams : ObjectSynchronizationObject
    {
        public ObjectSynchronizationObjectForSnowflakeStreams(DbDataReader reader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = SnowflakeParameter.Text(reader, "name");
            Schema = SnowflakeParameter.Text(reader, "schema_name");
            DatabaseName = SnowflakeParameter.Text(reader, "database_name");
            Description = SnowflakeParameter.Text(reader, "comment");
            SourceObjectName = SnowflakeParameter.Text(reader, "table_name");
            SourceType = SnowflakeParameter.Text(reader, "source_type");
            Mode = SnowflakeParameter.Text(reader, "mode");
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.StreamOnTable);
            CreateDate = System.DateTime.TryParse(SnowflakeParameter.Text(reader, "created_on"), out var created) ? created : null;
            Initialize();
        }

        /// <summary>
        /// Fully qualified name of the tracked object (database.schema.name).
        /// </summary>
        public string SourceObjectName { get; }

        public string SourceType { get; }

        public string Mode { get; }
    }
}
