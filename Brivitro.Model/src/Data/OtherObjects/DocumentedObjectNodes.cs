using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// Builds the display name and the hyperlink nodes of an object row read from the repository
    /// together with its documentation (database), as the Steward Hub grids show them.
    /// </summary>
    public static class DocumentedObjectNodes
    {
        /// <summary>
        /// "schema.name (title)": the schema when the documentation shows schemas (its override
        /// wins), the title in brackets when there is one.
        /// </summary>
        public static string GetNameWithSchemaAndTitle(string schema, string name, string title, bool? showSchema, bool? showSchemaOverride)
        {
            bool withSchema = showSchemaOverride ?? showSchema ?? false;
            string result = withSchema && !string.IsNullOrEmpty(schema) ? schema + "." + name : name;
            return string.IsNullOrEmpty(title) ? result : result + " (" + title + ")";
        }

        /// <summary>
        /// The node of the object itself, inside its documentation.
        /// </summary>
        public static NodeForHyperLinkEdit CreateObjectNode(int objectId, SharedObjectTypeEnum.ObjectType? objectType, int documentationId,
            string documentationClass, string displayText)
        {
            NodeData nodeData = new NodeData(objectId, objectType ?? SharedObjectTypeEnum.ObjectType.Other, null, null, null, null,
                documentationId, SharedObjectTypeEnum.ObjectType.Database, SharedDatabaseClassEnum.StringToType(documentationClass, true), null, null);
            return new NodeForHyperLinkEdit(nodeData, displayText);
        }

        /// <summary>
        /// The node of the documentation (database) the object belongs to.
        /// </summary>
        public static NodeForHyperLinkEdit CreateDocumentationNode(int documentationId, string documentationType, string documentationClass,
            string documentationTitle)
        {
            NodeData nodeData = NodeData.Factory.GetDocumentationNodeData(documentationId, SharedObjectTypeEnum.ObjectType.Database,
                SharedDatabaseTypeEnum.StringToType(documentationType), SharedDatabaseClassEnum.StringToType(documentationClass, true));
            return new NodeForHyperLinkEdit(nodeData, documentationTitle);
        }
    }
}
