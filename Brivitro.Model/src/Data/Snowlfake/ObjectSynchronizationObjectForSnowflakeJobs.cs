/*
 * Builds a job from one reader row, reading its text columns through SnowflakeParameter.Text and
 * fixing the type and language.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Snowlfake
{
    /// <summary>
    /// A task as SHOW TASKS lists it, imported as a job whose definition is the task's SQL.
    /// </summary>
    public class ObjectSynchronizationObjectForSnowflakeJobs : ObjectSynchronizationObject
    {
        public ObjectSynchronizationObjectForSnowflakeJobs(DbDataReader reader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            // The custom-field list and all properties are set before Initialize runs at the end.
            Name = SnowflakeParameter.Text(reader, "name");
            Schema = SnowflakeParameter.Text(reader, "schema_name");
            DatabaseName = SnowflakeParameter.Text(reader, "database_name");
            Description = SnowflakeParameter.Text(reader, "comment");
            Definition = SnowflakeParameter.Text(reader, "definition");
            ExternalId = SnowflakeParameter.Text(reader, "id");
            // Every row becomes the Job type with the SQL language, whatever the row holds.
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Job);
            Language = "SQL";
            // TryParse uses the current culture. Text it cannot parse, including null, leaves
            // CreateDate null instead of throwing.
            CreateDate = System.DateTime.TryParse(SnowflakeParameter.Text(reader, "created_on"), out var created) ? created : null;
            Initialize();
        }
    }
}
