/*
 * Builds parent/child links between ColumnRow objects and flattens them into a depth-first list.
 * PrepareTreeStructure sets ParentColumn and Subcolumns level by level. CreateHierarchicalList
 * then emits each column followed by its descendants. Both methods match children to a parent by
 * comparing ParentId with Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Columns.Providers;
using Brivitro.Helpers.Extensions;

namespace Brivitro.App.Columns.Helpers
{
    public static class ColumnTreeHelper
    {
        /// <summary>
        /// Stands in for a null Position when ordering siblings, so columns without a position come
        /// after those with one that share the same Sort value.
        /// </summary>
        public const int DEFAULT_SORT_VALUE = 99999;
        public const int FIRST_USER_COLUMN_SORT = 100001;

        public static void PrepareTreeStructure(List<ColumnRow> groupedColumns)
        {
            if (groupedColumns.IsNullOrEmpty())
            {
                return;
            }
            int level = 1;
            while (true)
            {
                var levelColumns = groupedColumns.Where(columnRow => columnRow.Level == level);
                if (!levelColumns.Any())
                {
                    break;
                }
                // The loop stops once no row sits one level deeper, so deepest-level rows never
                // get Subcolumns assigned; with levels 1 to 3, only level 1 and level 2 rows
                // receive subcolumn lists.
                var hasNextLevelColumns = groupedColumns.Any(columnRow => columnRow.Level == level + 1);
                if (!hasNextLevelColumns)
                {
                    break;
                }

                foreach (var levelColumn in levelColumns)
                {
                    var subcolumns = groupedColumns.Where(columnRow => columnRow.ParentId == levelColumn.Id).ToList();
                    subcolumns.ForEach(columnRow => { columnRow.ParentColumn = levelColumn; });
                    levelColumn.Subcolumns = new BindingList<ColumnRow>(subcolumns);
                }
                level++;
            }
        }

        /// <summary>
        /// Walks the tree in pre-order, appending each column to result before recursing into the
        /// children found by ParentId, so every subtree directly follows its parent.
        /// </summary>
        public static void CreateHierarchicalList(IEnumerable<ColumnRow> specificLevelSubColumns,
            List<ColumnRow> allColumns, List<ColumnRow> result)
        {
            if (specificLevelSubColumns.IsNullOrEmpty())
            {
                return;
            }
            foreach (var column in specificLevelSubColumns
                         .OrderBy(columnRow => columnRow.Sort).ThenBy(columnRow =>
                             columnRow.Position ?? ColumnTreeHelper.DEFAULT_SORT_VALUE)
                         .ToList())
            {
                result.Add(column);
                CreateHierarchicalList(allColumns.Where(columnRow => columnRow.ParentId == column.Id).ToList(), allColumns, result);
            }
        }
    }
}
