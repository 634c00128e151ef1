using Brivitro.Model.Enums;

namespace Brivitro.Model.ObjectTypesSupport
{
    /// <summary>
    /// The kind of tree node an object type is shown as; null for a type with no node of its own.
    /// </summary>
    public interface IObjectTypeNodeTypeSupport
    {
        NodeTypeEnum.NodeType? NodeType { get; }

        /// <summary>
        /// Whether objects of this type are named with a schema.
        /// </summary>
        bool HasSchema { get; }
    }
}
