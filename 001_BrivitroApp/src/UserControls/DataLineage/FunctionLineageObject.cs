using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A function call that is not documented (e.g. MAX() or dbo.fn()) as the start of a column flow;
/// it is kept as a transformation text value holding the call.
/// </summary>
public class FunctionLineageObject : IColumnLevelObject
{
    public FunctionLineageObject(string functionName)
    {
        TextValueObject = new TextValueObject(FlowTextValueTypeEnum.FlowTextValueType.Transformation, functionName);
    }

    public string Name => TextValueObject.Definition;

    /// <summary>
    /// Not documented, so it has no id; setting one is ignored.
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
