/*
 * Wraps a record of an object without an assigned custom field value as a selectable grid row. The
 * constructor builds the object and documentation navigation nodes once; every other property
 * reads through to the wrapped record on each access. CFValue holds a value entered for the row,
 * and once it is non-empty the row can no longer be selected.
 */
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Models;

public class ObjectNotAssignToCFRow : IStewardHubRow, ISelectable
{
    private readonly ObjectNotAssignedToCF objectNotAssignedToCF;
    public string CFValue { get; set; } = string.Empty;
    
    public ObjectNotAssignToCFRow(ObjectNotAssignedToCF objectNotAssignedToCF)
    {
        this.objectNotAssignedToCF = objectNotAssignedToCF;
        // Nodes are created once here, so later changes to the record do not rebuild them.
        ObjectNode = this.objectNotAssignedToCF.CreateObjectNode();
        DocumentationNode = this.objectNotAssignedToCF.CreateDocumentationNode();
    }

    public int ObjectId => objectNotAssignedToCF.ObjectId;
    public string ObjectType => objectNotAssignedToCF.ObjectType;
    /// <summary>
    /// A missing type falls back to Other so callers never get null.
    /// </summary>
    public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => objectNotAssignedToCF.ObjectTypeEnum ?? SharedObjectTypeEnum.ObjectType.Other;
    /// <summary>
    /// Terms show their term type code; other types show the subtype string. ObjectTypeToDisplay
    /// below uses the subtype helper for every type, so for a term the two properties can differ.
    /// </summary>
    public string ObjectSubtype => objectNotAssignedToCF.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Term
        ? objectNotAssignedToCF.TermTypeCode
        : SharedObjectSubtypeEnum.TypeToStringForSingle(objectNotAssignedToCF.ObjectTypeEnum, objectNotAssignedToCF.ObjectSubtypeEnum);
    public string ObjectTypeToDisplay => SharedObjectSubtypeEnum.TypeToStringForSingle(objectNotAssignedToCF.ObjectTypeEnum, objectNotAssignedToCF.ObjectSubtypeEnum);
    public string ObjectDisplayName => objectNotAssignedToCF.ObjectNameWithSchemaAndTitle;
    public int DocumentationId => objectNotAssignedToCF.ObjectDocumentationId;
    public string DocumentationType => objectNotAssignedToCF.ObjectDocumentationType;
    public string DocumentationDisplayName => objectNotAssignedToCF.ObjectDocumentationTitle;
    public string DocumentationClass => objectNotAssignedToCF.ObjectDocumentationClass; 

    public NodeForHyperLinkEdit ObjectNode { get; }
    public NodeForHyperLinkEdit DocumentationNode { get; }
    public bool IsSelected { get; set; }
    /// <summary>
    /// Selectable only while no value is entered; both null and an empty string count as no value.
    /// </summary>
    public bool CanBeSelected => string.IsNullOrEmpty(CFValue);
}
