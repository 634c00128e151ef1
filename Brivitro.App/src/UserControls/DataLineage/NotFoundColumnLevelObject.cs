using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A column the script names that is not documented; it is kept in the flow as a column-name text
/// value, so the flow still shows where it comes from.
/// </summary>
public class NotFoundColumnLevelObject : IColumnLevelObject
{
    public NotFoundColumnLevelObject(TextValueObject textValueObject)
    {
        TextValueObject = textValueObject;
    }

    /// <summary>
    /// The name may be written with dots ("schema.table.column"); it is split into its parts.
    /// </summary>
    public NotFoundColumnLevelObject(string fullName)
        : this(new TextValueObject(FlowTextValueTypeEnum.FlowTextValueType.ColumnName, fullName))
    {
    }

    /// <summary>
    /// A column of a table that was written in the script but not found.
    /// </summary>
    public NotFoundColumnLevelObject(ParserTableWrapper table, string columnName)
        : this(new TextValueObject(FlowTextValueTypeEnum.FlowTextValueType.ColumnName)
        {
            Server = table?.Server,
            Database = table?.Database,
            Schema = table?.Schema,
            ObjectName = table?.Name,
            ColumnName = columnName
        })
    {
    }

    public string Name => TextValueObject?.ColumnName;

    /// <summary>
    /// Not documented, so it has no id until one is given (e.g. a column found by its name).
    /// </summary>
    public int? Id { get; set; }

    public SharedObjectTypeEnum.ObjectType? ObjectType => null;

    public FlowTextValueTypeEnum.FlowTextValueType? TextValueType => TextValueObject?.TextValueType;

    public string FullName => TextValueObject?.CreateFullName();

    public int? TableId => null;

    public TextValueObject TextValueObject { get; }
}
