/*
 * Wraps a record of an object not linked to a domain or area as a selectable grid row. Navigation
 * nodes are built once in the constructor, and the other properties read through to the wrapped
 * record. SetLinked marks the row as linked and drops it from the selection, after which it can no
 * longer be selected.
 */
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Models;

public class ObjectNotLinkedToDomainOrAreaRow : IStewardHubRow, ISelectable
{
	private readonly ObjectWithLinkForDomainArea objectWithLinkForDomainArea;
	
	public ObjectNotLinkedToDomainOrAreaRow(ObjectWithLinkForDomainArea objectWithLinkForDomainArea)
	{
		this.objectWithLinkForDomainArea = objectWithLinkForDomainArea;
		// Nodes are created once here rather than on each access.
		ObjectNode = this.objectWithLinkForDomainArea.CreateObjectNode();
		DocumentationNode = this.objectWithLinkForDomainArea.CreateDocumentationNode();
	}

	public int ObjectId => objectWithLinkForDomainArea.ObjectId;
	public string ObjectType => objectWithLinkForDomainArea.ObjectType;
	/// <summary>
	/// A missing type falls back to Other so callers never get null.
	/// </summary>
	public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => objectWithLinkForDomainArea.ObjectTypeEnum ?? SharedObjectTypeEnum.ObjectType.Other;
	/// <summary>
	/// Terms show their term type code; other types show the subtype string, while
	/// ObjectTypeToDisplay uses the subtype helper for terms as well.
	/// </summary>
	public string ObjectSubtype => objectWithLinkForDomainArea.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Term
		? objectWithLinkForDomainArea.TermTypeCode
		: SharedObjectSubtypeEnum.TypeToStringForSingle(objectWithLinkForDomainArea.ObjectTypeEnum, objectWithLinkForDomainArea.ObjectSubtypeEnum);
	public string ObjectTypeToDisplay => SharedObjectSubtypeEnum.TypeToStringForSingle(objectWithLinkForDomainArea.ObjectTypeEnum, objectWithLinkForDomainArea.ObjectSubtypeEnum);
	public string ObjectDisplayName => objectWithLinkForDomainArea.ObjectNameWithSchemaAndTitle;
	public int DocumentationId => objectWithLinkForDomainArea.ObjectDocumentationId;
	public string DocumentationType => objectWithLinkForDomainArea.ObjectDocumentationType;
	public string DocumentationDisplayName => objectWithLinkForDomainArea.ObjectDocumentationTitle;

	public NodeForHyperLinkEdit ObjectNode { get; }
	public NodeForHyperLinkEdit DocumentationNode { get; }
	public bool IsLinked { get; private set; }
	/// <summary>
	/// Once linked, a row drops out of selection for good, since nothing resets IsLinked.
	/// </summary>
	public bool CanBeSelected => !IsLinked;
	public bool IsSelected { get; set; }
	/// <summary>
	/// Clears IsSelected as well, so a linked row cannot stay in a selection it can no longer join.
	/// </summary>
	public void SetLinked()
	{
		IsLinked = true;
		IsSelected = false;
	}
}
