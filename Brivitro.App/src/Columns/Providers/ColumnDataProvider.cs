/*
 * Loads the columns of a table or report through the unit of work and returns them as a
 * tree-ordered flat BindingList of ColumnRow. Both methods follow the same path. Each returned
 * record is wrapped in a ColumnRow, and records sharing a column Id are merged. Parents and
 * children are then linked through ColumnTreeHelper, and the tree is flattened depth-first from
 * the root columns. Finally, lookup sample values are loaded for each row in the flattened list.
 */
using DevExpress.XtraEditors.Filtering;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Columns.Helpers;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.App.Columns.Providers
{
    public class ColumnDataProvider
    {
        private IUnitOfWork unitOfWork;

        public ColumnDataProvider(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public BindingList<ColumnRow> GetTableColumnsWithDataLinks(Brivitro.Import.Models.ObjectRow objectRow, int tableId, bool notDeletedOnly, bool contextShowSchema = false, CustomFieldsSupport customFieldsSupport = null)
        {
            // The query can yield several records for one column Id; the grouping below collapses
            // them into one row.
            var columnsWithReferences = unitOfWork.Column.GetDataByTableWithReferences(tableId, notDeletedOnly);

            var result = columnsWithReferences.Select(column =>
                    new ColumnRow(objectRow, column, customFieldsSupport, contextShowSchema))
                .GroupBy(columnRow => columnRow.Id)
                .Select(columnGroup =>
                {
                    // The first ColumnRow of each Id is kept and receives the combined references,
                    // unique constraints and linked terms of every record in its group, so
                    // dropping the duplicates loses no links.
                    var resultColumn = columnGroup.First();
                    resultColumn.ReferencesDataContainer.Data = columnGroup
                        .SelectMany(y => y.ReferencesDataContainer.Data)
                        .ToList();
                    resultColumn.UniqueConstraintsDataContainer.Data = columnGroup
                        .SelectMany(y => y.UniqueConstraintsDataContainer.Data)
                        .ToList();
                    resultColumn.LinkedTermsDataContainer.Data = columnGroup
                        .SelectMany(y => y.LinkedTermsDataContainer.Data)
                        .ToList();
                    return resultColumn;
                })
                .ToList();

            // Sets ParentColumn and Subcolumns on the merged rows; the flattening below matches
            // ParentId on its own and only fixes the order.
            ColumnTreeHelper.PrepareTreeStructure(result);

            // Roots are rows without a ParentId, ordered like every sibling group: by Sort, then
            // by Position with null counted as 99999, so Sort 1 with Position null follows Sort 1
            // with Position 3.
            var rootColumns = result.Where(columnRow => !columnRow.ParentId.HasValue)
                .OrderBy(columnRow => columnRow.Sort)
                .ThenBy(columnRow => columnRow.Position ?? 99999);

            var hierarchicalList = new List<ColumnRow>();
            ColumnTreeHelper.CreateHierarchicalList(rootColumns, result, hierarchicalList);
            // Sample values are loaded only for rows that made it into the hierarchical list,
            // meaning rows reachable from a root.
            hierarchicalList.ForEach(x => x.GetLinkedLookupSampleValues());

            return new BindingList<ColumnRow>(hierarchicalList);
        }

        public BindingList<ColumnRow> GetReportColumnsWithDataLinks(Brivitro.Import.Models.ObjectRow objectRow, int reportId, bool notDeletedOnly, CustomFieldsSupport customFieldsSupport = null)
        {
            var columnsWithDataLinks = unitOfWork.Report.GetColumnsWithDataLinks(reportId, notDeletedOnly);

            // Report rows are built without the schema flag, and the merge combines only
            // references and linked terms, so unique constraints stay as on the first record of
            // each Id.
            var result = columnsWithDataLinks.Select(column =>
                    new ColumnRow(objectRow, column, customFieldsSupport))
                .GroupBy(columnRow => columnRow.Id)
                .Select(columnGroup =>
                {
                    var resultColumn = columnGroup.First();
                    resultColumn.ReferencesDataContainer.Data = columnGroup
                        .SelectMany(columnRow => columnRow.ReferencesDataContainer.Data)
                        .ToList();
                    resultColumn.LinkedTermsDataContainer.Data = columnGroup
                        .SelectMany(columnRow => columnRow.LinkedTermsDataContainer.Data)
                        .ToList();
                    return resultColumn;
                })
                .ToList();
            ColumnTreeHelper.PrepareTreeStructure(result);

            var rootColumns = result.Where(columnRow => !columnRow.ParentId.HasValue)
                .OrderBy(columnRow => columnRow.Sort)
                .ThenBy(columnRow => columnRow.Position ?? 99999);

            var hierarchicalList = new List<ColumnRow>();
            ColumnTreeHelper.CreateHierarchicalList(rootColumns, result, hierarchicalList);
            hierarchicalList.ForEach(columnRow => columnRow.GetLinkedLookupSampleValues());

            return new BindingList<ColumnRow>(hierarchicalList);
        }
    }
}
