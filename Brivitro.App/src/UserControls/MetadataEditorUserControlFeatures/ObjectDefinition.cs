using Brivitro.App.Classes.Synchronize;
using Brivitro.App.MenuTree;
using Brivitro.App.UserControls.PanelControls.TableUserControlHelpers;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures;

/// <summary>
/// An object a new glossary term is made from: the term takes its name and description and is
/// linked to it.
/// </summary>
public class ObjectDefinition
{
    private readonly string descriptionPlain;

    /// <summary>
    /// An object of the navigation tree.
    /// </summary>
    public ObjectDefinition(DBTreeNode node)
    {
        if (node == null)
        {
            return;
        }

        ObjectId = node.Id;
        ObjectType = node.ObjectType;
        Name = node.Name;
        descriptionPlain = node.DescriptionPlain;
    }

    /// <summary>
    /// A row of a grid: a documentation's object, or an element of one (a column of a table, a
    /// parameter of a procedure ...), which the term is linked to through its object.
    /// </summary>
    public ObjectDefinition(ITermDraggable draggable)
    {
        if (draggable == null)
        {
            return;
        }

        ObjectId = draggable.Id;
        ObjectType = SharedObjectTypeEnum.StringToType(draggable.ObjectType);
        Name = draggable.NameWithSchema;
        if (draggable is BasicRow { ParentObjectType: not null } element)
        {
            ObjectId = TermElementsDragDropManager.GetParentId(element);
            parentObjectType = element.ParentObjectType;
            ElementId = element.Id;
            descriptionPlain = element.Description;
        }
    }

    private readonly SharedObjectTypeEnum.ObjectType? parentObjectType;

    /// <summary>The object the term is linked to (for an element, the object it belongs to).</summary>
    public int? ObjectId { get; }
    /// <summary>The type of the object or element the term is made from (a column's is Column).</summary>
    public SharedObjectTypeEnum.ObjectType? ObjectType { get; }
    /// <summary>The type of the object the term is linked to.</summary>
    public string ObjectTypeString => SharedObjectTypeEnum.TypeToString(parentObjectType ?? ObjectType);
    /// <summary>The element of the object the term is linked to; null when it is linked to the whole object.</summary>
    public int? ElementId { get; }
    public string ElementTypeString => ElementId == null ? null : SharedObjectTypeEnum.TypeToString(ObjectType);
    public string Name { get; }
    public string Description { get; private set; }
    public bool HasHtmlDescription { get; private set; }

    /// <summary>
    /// Takes the object's description for the new term (plain text).
    /// </summary>
    public void RetrieveDescriptions()
    {
        Description = descriptionPlain;
        HasHtmlDescription = false;
    }
}
