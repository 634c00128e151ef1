using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A documented function that has no output parameter, as the start of a column flow; the
/// function itself stands for its result.
/// </summary>
public class FunctionRowWrapper : IColumnLevelObject
{
    public FunctionRowWrapper(BaseDataObject functionRow)
    {
        FunctionRow = functionRow;
    }

    public BaseDataObject FunctionRow { get; }

    public string Name => FunctionRow?.Name;

    public int? Id
    {
        get => FunctionRow?.Id;
        set
        {
            if (FunctionRow != null)
            {
                FunctionRow.Id = value ?? 0;
            }
        }
    }

    public SharedObjectTypeEnum.ObjectType? ObjectType => SharedObjectTypeEnum.StringToType(FunctionRow?.ObjectType);

    /// <summary>
    /// A function is no text value.
    /// </summary>
    public FlowTextValueTypeEnum.FlowTextValueType? TextValueType => null;

    public string FullName => FunctionRow == null
        ? null
        : string.IsNullOrEmpty(FunctionRow.Schema) ? FunctionRow.Name : FunctionRow.Schema + "." + FunctionRow.Name;

    public int? TableId => FunctionRow?.Id;

    public TextValueObject TextValueObject => null;
}
