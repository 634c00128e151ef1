namespace Brivitro.App.UserControls.PanelControls;

using Brivitro.Helpers.Extensions;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;

/// <summary>
/// Class which provides mechanism to map <see cref="GridColumn.FieldName"/> of
/// <see cref="GridColumn"/> (using <see cref="Predicate"/> and <see cref="Map(GridColumn)"/>)
/// and restoring this mapping using <see cref="Restore(GridColumn)"/>. 
/// </summary>
public class GridColumnMapperForExcelExport
{
    public string FieldNameBackup { get; set; }
    public Func<GridColumn, bool> Predicate { get; private set; }
    private Action<GridColumn> Mapper { get; }

    private Func<GridColumn, Action<GridColumn>> Restorer { get; }

    private Dictionary<GridColumn, Action<GridColumn>> RestorerDictionary { get; } =
        new Dictionary<GridColumn, Action<GridColumn>>();

    /// <summary>
    /// Constructor which assigns <see cref="GridColumn.FieldName"/> value from <paramref name="fieldNameMapped"/>
    /// parameter to this value from <see cref="GridColumn"/> instance passed as <see cref="Predicate"/>(<see cref="GridColumn"/>) result
    /// and <see cref="Restore(GridColumn)"/> restores this value.
    /// </summary>
    /// <param name="predicate">Predicate which returns true for required columns.</param>
    /// <param name="fieldNameMapped">Mapped <see cref="GridColumn.FieldName"/> which will be set for mapped <see cref="GridColumn"/>.</param>
    public GridColumnMapperForExcelExport(Func<GridColumn,bool> predicate, string fieldNameMapped)
    {
        Predicate = predicate;
        // The new field name is captured once and set on every column passed to Map.
        Mapper = x => { x.FieldName = fieldNameMapped; };
        Restorer = (sourceColumn) =>
        {
            // The current field name is read when the restorer is built, not when it runs, so
            // registering must come before Map.
            string fieldName = sourceColumn.FieldName;
            return (restoredColumn) => { restoredColumn.FieldName = fieldName; };
        };
    }
    /// <summary>
    /// Constructor which makes mapping using <see cref="Mapper"/> for <see cref="GridColumn"/>s returned by <see cref="Predicate"/> and
    /// restoring this mapping by action returned by <see cref="Restorer"/>
    /// </summary>
    /// <param name="predicate">Predicate which returns true for required columns.</param>
    /// <param name="mapper">A function which maps returned <see cref="GridColumn"/>.</param>
    /// <param name="restorer">A function which gets action to restore <see cref="GridColumn"/>.</param>
    public GridColumnMapperForExcelExport(Func<GridColumn, bool> predicate, Action<GridColumn> mapper,
        Func<GridColumn, Action<GridColumn>> restorer)
    {
        Predicate = predicate;
        Mapper = mapper;
        Restorer = restorer;
    }

    /// <summary>
    /// Registers given <see cref="GridColumn"/> to restore it last current state.
    /// </summary>
    /// <param name="column"><see cref="GridColumn"/> which currrent state should be restored.</param>
    public void AddColumnForRestoring(GridColumn column)
    {
        // A column is registered once; later calls keep the first snapshot, so a second
        // registration after Map cannot overwrite the original name.
        RestorerDictionary.AddOrGet(column, (x) => Restorer(column));
    }

    /// <summary>
    /// Maps given <see cref="GridColumn"/>.
    /// </summary>
    /// <param name="gridColumn"><see cref="GridColumn"/> to map.</param>
    public void Map(GridColumn gridColumn)
    {
        Mapper(gridColumn);
    }

    /// <summary>
    /// Restores <see cref="GridColumn"/> if it was added before using <see cref="AddColumnForRestoring(GridColumn)"/>.
    /// </summary>
    /// <param name="gridColumn"><see cref="GridColumn"/> to restore.</param>
    public void Restore(GridColumn gridColumn)
    {
        // Columns never registered are left untouched. The snapshot stays in the dictionary, so
        // calling Restore again reapplies the same state.
        if (RestorerDictionary.TryGetValue(gridColumn, out Action<GridColumn> columnRestorer))
            columnRestorer(gridColumn);
    }
}
