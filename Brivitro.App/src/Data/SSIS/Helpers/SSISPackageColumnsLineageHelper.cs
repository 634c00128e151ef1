/*
 * Builds the column-level lineage row that ties one inflow column to one outflow column inside a
 * data process. It also exposes a shared regex for reading names out of ExternalColumns[...]
 * references.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector.DtsxParser;
using System.Text.RegularExpressions;

namespace Brivitro.App.Data.SSIS.Helpers
{
    public static class SSISPackageColumnsLineageHelper
    {
        /// <summary>
        /// The non-greedy group stops at the first closing bracket, so
        /// "ExternalColumns[CustomerId]" captures "CustomerId".
        /// </summary>
        private static readonly Regex externalColumnsRegex = new Regex(@"ExternalColumns\[(.*?)\]");
        public static Regex ExternalColumnsRegex => externalColumnsRegex;
        
        /// <summary>
        /// Returns null unless the process, both flow rows and both column names are present. The
        /// new row is flagged Inserted and Modified, typed Column on both ends and marked as Script
        /// sourced, and it takes its lineage source from the process.
        /// </summary>
        public static DataLineageColumnsFlowRow GetDataLineageColumnFlowRow(
            DataProcessRow dataProcess,
            DataFlowRow inFlow,
            DataFlowRow outFlow,
            ColumnObject matchingOutflowColumn,
            ColumnObject matchingInflowColumn)
        {
            if (dataProcess == null ||
                inFlow == null ||
                outFlow == null ||
                matchingInflowColumn?.Name == null ||
                matchingOutflowColumn?.Name == null)
            {
                return null;
            }
            var newColumnRow = new DataLineageColumnsFlowRow(null)
            {
                RowState = ManagingRowsEnum.ManagingRows.Inserted | ManagingRowsEnum.ManagingRows.Modified,
                InflowColumnName = matchingInflowColumn.Name,
                OutflowColumnName = matchingOutflowColumn.Name,
                ProcessRow = dataProcess,
                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                Source = UserTypeEnum.UserType.Script,
                LineageSource = dataProcess.LineageSource,
                InflowRow = inFlow,
                OutflowRow = outFlow,
                InflowColumnId = matchingInflowColumn.ColumnId,
                OutflowColumnId = matchingOutflowColumn.ColumnId
            };
            return newColumnRow;
        }
    }
}
