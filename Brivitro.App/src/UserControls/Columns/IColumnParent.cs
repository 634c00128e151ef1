/*
 * Callbacks that a columns control makes on the object that owns it: refreshing columns, adding
 * relations or key constraints, profiling or previewing a column, editing the owner, and reading
 * its id, database class and on-screen position.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Drawing;

namespace Brivitro.App.UserControls.Columns;

public interface IColumnParent
{
    bool CurrentObjectCanBeProfiled { get; }
    int ColumnParentId { get; }
    void ColumnsButtonsVisibleChanged();
    void RefreshColumns(bool forceRefresh = false, bool refreshImmediatelyIfNotLoaded = false);
    void AddRelation(IEnumerable<ColumnRow> columns = null);
    void EditObject();
    void ProfileColumn(ColumnRow column);
    void AddConstraint(bool isPK);
    Point GetColumnsControlPosition();
    void PreviewProfiling(ColumnRow column);
    SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; }
}
