using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A documented parameter (the output parameter of a function) as the start of a column flow. An
/// Id of 0 is a parameter not saved yet and reads as no Id.
/// </summary>
public class ParameterRowWrapper : IColumnLevelObject
{
    public ParameterRowWrapper(ParameterRow parameterRow)
    {
        ParameterRow = parameterRow;
    }

    public ParameterRow ParameterRow { get; }

    public string Name => ParameterRow?.Name;

    public int? Id
    {
        get => ParameterRow == null || ParameterRow.Id == 0 ? null : ParameterRow.Id;
        set
        {
            if (ParameterRow != null)
            {
                ParameterRow.Id = value ?? 0;
            }
        }
    }

    public SharedObjectTypeEnum.ObjectType? ObjectType => SharedObjectTypeEnum.ObjectType.Parameter;

    /// <summary>
    /// A parameter is no text value.
    /// </summary>
    public FlowTextValueTypeEnum.FlowTextValueType? TextValueType => null;

    public string FullName => ParameterRow == null
        ? null
        : string.Join(".", new[] { ParameterRow.ProcedureSchema, ParameterRow.ProcedureName, ParameterRow.Name }.Where(p => !string.IsNullOrEmpty(p)));

    /// <summary>
    /// The function the parameter belongs to.
    /// </summary>
    public int? TableId => ParameterRow?.ProcedureId;

    public TextValueObject TextValueObject => null;
}
