using Brivitro.Import.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A documented object (table, view ...) as the end of a lineage; a null row reads as empty.
/// </summary>
public class ObjectRowWrapper : IObjectLevelObject
{
    public ObjectRowWrapper(ObjectRow objectRow)
    {
        ObjectRow = objectRow;
    }

    public ObjectRow ObjectRow { get; }

    public string Schema => ObjectRow?.Schema;

    public string Name => ObjectRow?.Name;

    public SharedObjectTypeEnum.ObjectType? Type => ObjectRow?.Type;

    public int? ObjectId => ObjectRow?.ObjectId;
}
