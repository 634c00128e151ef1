using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Enums
{
    /// <summary>
    /// Kinds of nodes of the repository tree and the ERD.
    /// </summary>
    public static class NodeTypeEnum
    {
        public enum NodeType
        {
            AppList,
            CDC,
            Cube,
            Dataset,
            Destination,
            Dimension,
            Entity,
            Form,
            GraphEdge,
            GraphNode,
            SearchIndex,
            Sequence,
            Source,
            SQLQuery,
            Structure,
            Table,
            Topic,
            UDT,
            ViewContainer
        }

        /// <summary>
        /// Object type of the same name as the node kind; ViewContainer is a View and UDT a
        /// UserDefinedType. Null for kinds that are no object type.
        /// </summary>
        public static Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType? NodeTypeToObjectType(NodeType? nodeType)
        {
            switch (nodeType)
            {
                case null:
                    return null;
                case NodeType.ViewContainer:
                    return Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.View;
                case NodeType.UDT:
                    return Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.UserDefinedType;
                default:
                    return Enum.TryParse(nodeType.Value.ToString(), out Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType objectType)
                        ? objectType
                        : (Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType?)null;
            }
        }
    }
}
