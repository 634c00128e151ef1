namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// Questions asked of any end of a column flow.
/// </summary>
public static class ColumnLevelObjectExtensions
{
    /// <summary>
    /// Only a documented column can be an identity column; an INSERT without a column list skips
    /// such columns.
    /// </summary>
    public static bool IsIdentity(this IColumnLevelObject columnLevelObject)
    {
        return columnLevelObject is ColumnRowWrapper { ColumnRow.IsIdentity: true };
    }
}
