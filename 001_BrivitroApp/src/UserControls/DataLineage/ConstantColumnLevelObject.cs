using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A constant in the script (e.g. 'A' or 1) as the start of a column flow; it is kept as a
/// transformation text value holding the constant's text.
/// </summary>
public class ConstantColumnLevelObject : IColumnLevelObject
{
    public ConstantColumnLevelObject(string definition)
    {
        TextValueObject = new TextValueObject(FlowTextValueTypeEnum.FlowTextValueType.Transformation, definition);
    }

    public string Name => TextValueObject.Definition;

    /// <summary>
    /// A constant is not documented, so it has no id; setting one is ignored.
    /// </summary>
    public int? Id
    {
        get => null;
        set { }
    }

    public SharedObjectTypeEnum.ObjectType? ObjectType => null;

    public FlowTextValueTypeEnum.FlowTextValueType? TextValueType => TextValueObject.TextValueType;

    public string FullName => TextValueObject.Definition;

    public int? TableId => null;

    public TextValueObject TextValueObject { get; }
}
