/*
 * Row describing an object together with its documentation, with values derived for display. The
 * type and subtype are parsed from their strings, a display name is built from schema, name and
 * title under the documentation's schema settings, and hyperlink nodes are made for the object and
 * its documentation. Derived properties are recomputed on every read, so they follow any change to
 * the stored strings. ObjectSubtypeEnum is computed from ObjectTypeEnum, which is nullable, so the
 * subtype lookup may receive a null type.
 */
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.CustomFields
{
    public class ObjectNotAssignedToCF
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectDocumentationClass { get; set; }
        public string ObjectDocumentationType { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public int ObjectDocumentationId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectStatus { get; set; }
        public string ObjectSource { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);

        /// <summary>Code of the term type when the object is a glossary term.</summary>
        public string TermTypeCode { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtypeEnum => SharedObjectSubtypeEnum.StringToType(ObjectTypeEnum, ObjectSubtype);
        public string ObjectNameWithSchemaAndTitle => DocumentedObjectNodes.GetNameWithSchemaAndTitle(ObjectSchema, ObjectName, ObjectTitle,
            ObjectDocumentationShowSchema, ObjectDocumentationShowSchemaOverride);

        /// <summary>
        /// Reads ObjectTypeEnum and ObjectNameWithSchemaAndTitle at call time, so the node reflects
        /// the property values current at that moment.
        /// </summary>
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
