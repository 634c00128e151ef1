/*
 * A documented object listed by Steward Hub. Its type string and name parts feed derived values
 * and the link nodes built through DocumentedObjectNodes.
 */
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.StewardHub.Models
{
    /// <summary>
    /// An object of a documentation as the Steward Hub lists it, with what it takes to link to the
    /// object and to its documentation.
    /// </summary>
    public class StewardHubObjectWithLink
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
        /// <summary>
        /// Recomputed from the ObjectType string on each read, so changing ObjectType changes it;
        /// the result is nullable.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);
        /// <summary>
        /// Also computed on each read, from the schema, name, title and the two show-schema flags.
        /// </summary>
        public string ObjectNameWithSchemaAndTitle => DocumentedObjectNodes.GetNameWithSchemaAndTitle(ObjectSchema, ObjectName, ObjectTitle,
            ObjectDocumentationShowSchema, ObjectDocumentationShowSchemaOverride);

        /// <summary>
        /// Reads ObjectTypeEnum and ObjectNameWithSchemaAndTitle at call time, so the source
        /// properties must be set first.
        /// </summary>
        public NodeForHyperLinkEdit CreateObjectNode()
        {
            return DocumentedObjectNodes.CreateObjectNode(ObjectId, ObjectTypeEnum, ObjectDocumentationId, ObjectDocumentationClass, ObjectNameWithSchemaAndTitle);
        }

        public NodeForHyperLinkEdit CreateDocumentationNode()
        {
            // Uses only the documentation fields, not the object's own id or type.
            return DocumentedObjectNodes.CreateDocumentationNode(ObjectDocumentationId, ObjectDocumentationType, ObjectDocumentationClass, ObjectDocumentationTitle);
        }
    }
}
