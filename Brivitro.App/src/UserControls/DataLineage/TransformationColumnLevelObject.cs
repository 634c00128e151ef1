using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// Something in the script that is not documented (a constant, a function call) as the start of a
/// column flow; it is kept as a transformation text value holding its text.
/// </summary>
public abstract class TransformationColumnLevelObject : IColumnLevelObject
{
    protected TransformationColumnLevelObject(string definition)
    {
        TextValueObject = new TextValueObject(FlowTextValueTypeEnum.FlowTextValueType.Transformation, definition);
    }

    public string Name => TextValueObject.Definition;

    /// <summary>
    /// Not documented, so it has no id until one is given (e.g. a column found by its name).
    /// </summary>
    public int? Id { get; set; }

    public SharedObjectTypeEnum.ObjectType? ObjectType => null;

    public FlowTextValueTypeEnum.FlowTextValueType? TextValueType => TextValueObject.TextValueType;

    public string FullName => TextValueObject.Definition;

    public int? TableId => null;

    public TextValueObject TextValueObject { get; }
}
