using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// An object the script names that is not documented; it has only its name.
/// </summary>
public class NotFoundObject : IObjectLevelObject
{
    public NotFoundObject(string name)
    {
        Name = name;
    }

    public string Schema => null;

    public string Name { get; }

    public SharedObjectTypeEnum.ObjectType? Type => null;

    public int? ObjectId => null;
}
