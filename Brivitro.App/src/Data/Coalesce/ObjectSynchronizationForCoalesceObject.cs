using System.Collections.Generic;
using Brivitro.CoalesceConnector;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.Coalesce
{
    /// <summary>
    /// A Coalesce node as a data lineage process to import, identified by the node id; its node
    /// type is kept as the language, its location as the location.
    /// </summary>
    public class ObjectSynchronizationForCoalesceObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForCoalesceObject(NodeDetails node, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Name = node.Name;
            Schema = node.Schema;
            Description = node.Description ?? string.Empty;
            ExternalId = node.Id;
            Location = node.LocationName;
            Language = node.NodeType;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DataLineageProcess);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DataLineageProcess, null);
            Initialize();
        }
    }
}
