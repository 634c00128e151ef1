/*
 * Describes an object linked to a domain area, together with the documentation that owns it, and
 * is filled from a reader by Initialize. ObjectSubtypeEnum and ObjectNameWithSchemaAndTitle are
 * computed from the stored fields on every read and are never set from columns. The two Create
 * methods pass the current field values on to DocumentedObjectNodes, so they use whatever the
 * fields hold at the time of the call.
 */
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Domain
{
    public class ObjectWithLinkForDomainArea : IInitializable
    {
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationClass { get; set; }
        /// <summary>
        /// Stays null when the column is NULL, unlike ObjectId and ObjectDocumentationId, which
        /// become 0.
        /// </summary>
        public int? ObjectLinkId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// Filled from an object_type_enum column; text there is matched to a member with
        /// underscores dropped and case ignored, and unmatched text gives the enum's zero value.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectDocumentationType { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }

        /// <summary>Code of the term type when the object is a glossary term.</summary>
        public string TermTypeCode { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtypeEnum => SharedObjectSubtypeEnum.StringToType(ObjectTypeEnum, ObjectSubtype);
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
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
