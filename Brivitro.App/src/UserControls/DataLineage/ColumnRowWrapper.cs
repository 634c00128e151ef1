using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A documented column as an end of a column flow. An Id of 0 is a column not saved yet and reads
/// as no Id.
/// </summary>
public class ColumnRowWrapper : IColumnLevelObject
{
    public ColumnRowWrapper(ColumnRow columnRow)
    {
        ColumnRow = columnRow;
    }

    public ColumnRow ColumnRow { get; }

    public string Name => ColumnRow?.Name;

    public int? Id
    {
        get => ColumnRow == null || ColumnRow.Id == 0 ? null : ColumnRow.Id;
        set
        {
            if (ColumnRow != null)
            {
                ColumnRow.Id = value ?? 0;
            }
        }
    }

    public SharedObjectTypeEnum.ObjectType? ObjectType => ColumnRow?.ObjectType;

    /// <summary>
    /// A column is no text value.
    /// </summary>
    public FlowTextValueTypeEnum.FlowTextValueType? TextValueType => null;

    /// <summary>
    /// The written parts joined with dots, e.g. "dbo.table.column".
    /// </summary>
    public string FullName => ColumnRow == null
        ? null
        : string.Join(".", new[] { ColumnRow.TableSchema, ColumnRow.TableName, ColumnRow.Name }.Where(p => !string.IsNullOrEmpty(p)));

    public int? TableId => ColumnRow?.TableId;

    public TextValueObject TextValueObject => null;
}
