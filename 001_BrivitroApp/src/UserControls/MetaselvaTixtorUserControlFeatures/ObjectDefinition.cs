using Brivitro.App.MenuTree;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.MetaselvaTixtorUserControlFeatures;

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
    /// An object dragged from a grid (a row of a documentation's objects).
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
    }

    public int? ObjectId { get; }
    public SharedObjectTypeEnum.ObjectType? ObjectType { get; }
    public string ObjectTypeString => SharedObjectTypeEnum.TypeToString(ObjectType);
    /// <summary>The element of the object the term is linked to; the terms made here link to whole objects.</summary>
    public int? ElementId => null;
    public string ElementTypeString => null;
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
