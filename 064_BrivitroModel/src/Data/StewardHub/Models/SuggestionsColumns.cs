using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.StewardHub.Models
{
    /// <summary>
    /// A column suggested as the primary key of its table-like object, with the object and its documentation.
    /// </summary>
    public class SuggestionsColumns
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationType { get; set; }
        public string ObjectDocumentationClass { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public int SuggestionId { get; set; }
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string ColumnDataType { get; set; }
        public bool? ColumnIsNullable { get; set; }
        public bool? ColumnIsIdentity { get; set; }
        /// <summary>Name suggested for the key; null when none was suggested.</summary>
        public string PkName { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);
        public string ObjectNameWithSchemaAndTitle => DocumentedObjectNodes.GetNameWithSchemaAndTitle(ObjectSchema, ObjectName, ObjectTitle,
            ObjectDocumentationShowSchema, ObjectDocumentationShowSchemaOverride);

        public NodeForHyperLinkEdit CreateObjectNode()
        {
            return DocumentedObjectNodes.CreateObjectNode(ObjectId, ObjectTypeEnum, ObjectDocumentationId, ObjectDocumentationClass, ObjectNameWithSchemaAndTitle);
        }

        public NodeForHyperLinkEdit CreateDocumentationNode()
        {
            return DocumentedObjectNodes.CreateDocumentationNode(ObjectDocumentationId, ObjectDocumentationType, ObjectDocumentationClass, ObjectDocumentationTitle);
        }
    }
}
