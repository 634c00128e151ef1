/*
 * Helpers that build lineage rows for Snowflake access history and format values for display.
 * CreateAccessHistoryDataProcessRow creates a process row under a script object. AddFlowToProcess
 * then attaches table-level inflow or outflow rows to that process. AddColumnFlowToProcess links a
 * source column and a destination column through two of those flows. Every row these helpers
 * create is marked as coming from a plug-in, and the flow and column-flow rows copy the lineage
 * source from their process.
 */
using System;
using System.Globalization;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.SnowflakeEnterpriseLineage.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Microsoft.Graph;
namespace Brivitro.App.Data.SnowflakeEnterpriseLineage.Helpers
{
    internal static class StaticHelpers
    {
        /// <summary>
        /// Year comes first and the fields are zero-padded, so comparing the strings orders them by
        /// time. Seconds are dropped, and null input gives null.
        /// </summary>
        internal static string? GetSortableDate(DateTime? dateTime)
        {
            return dateTime == null ? null : dateTime.Value.ToString("yyyy-MM-dd HH:mm");
        }
        internal static string FormatQueryType(string? queryType)
        {
            // Turns underscores into spaces, lowercases the text, then title-cases it with en-US
            // rules, so "CREATE_TABLE_AS_SELECT" becomes "Create Table As Select". A null query
            // type becomes "Unknown".
            return new CultureInfo("en-US", false).TextInfo.ToTitleCase((queryType?.Replace('_', ' ').ToLower()) ?? "Unknown");
        }
        internal static DataProcessRow CreateAccessHistoryDataProcessRow(string processName,
             Brivitro.Import.Models.ObjectRow scriptRow, AccessHistoryObject accessHistoryObject)
        {
            // Parent fields come from the script row. The query text becomes the script, and the
            // access history hash becomes the external id.
            return new DataProcessRow
            {
                Name = processName,
                ParentExternalId = scriptRow.ExternalId,
                ParentId = scriptRow.ObjectId,
                ParentName = scriptRow.Name,
                ParentObjectType = scriptRow.ObjectTypeValue,
                ParentSchema = scriptRow.Schema,
                Source = Shared.Enums.UserTypeEnum.UserType.PlugIn,
                LineageSource = Shared.Enums.LineageSourceEnum.LineageSource.Documented,
                Script = accessHistoryObject.QueryText,
                ExternalId = accessHistoryObject.Hash

            };
        }
        internal static DataFlowRow AddFlowToProcess(DataProcessRow process,
             TableByDatabaseIdObject destinationTable, Shared.Enums.FlowDirectionEnum.Direction direction)
        {
            // The flow is marked New and takes its lineage source from the process. If the table's
            // object type string is not recognized, it falls back to Table.
            var flow = new DataFlowRow
            {
                RowState = Model.Enums.ManagingRowsEnum.ManagingRows.New,
                Direction = FlowDirectionEnum.TypeToString(direction),
                Source = Shared.Enums.UserTypeEnum.UserType.PlugIn,
                LineageSource = process.LineageSource,
                Process = process,
                ObjectId = destinationTable.Id,
                ObjectExternalId = destinationTable.ExternalId,
                ObjectType = SharedObjectTypeEnum.StringToType(destinationTable.ObjectType) ?? SharedObjectTypeEnum.ObjectType.Table,
                Name = destinationTable.Name,
                Schema = destinationTable.Schema,
                DatabaseId = destinationTable.DatabaseId
            };

            // Adds the flow to the process's inflow or outflow collection according to the
            // direction. Any other direction throws before the flow is attached anywhere.
            switch (direction)
            {
                case Shared.Enums.FlowDirectionEnum.Direction.Inflow:
                    process.InflowRows.Add(flow);
                    break;
                case Shared.Enums.FlowDirectionEnum.Direction.Outflow:
                    process.OutflowRows.Add(flow);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }

            return flow;
        }
        internal static DataLineageColumnsFlowRow AddColumnFlowToProcess(DataProcessRow process,
            ColumnObject sourceColumn, DataFlowRow sourceFlow, ColumnObject destinationColumn,
            DataFlowRow destinationFlow)
        {
            // InflowRow and OutflowRow point at the table flows the columns belong to, and both
            // column types are set to Column.
            var columnFlow = new DataLineageColumnsFlowRow
            {
                RowState = Model.Enums.ManagingRowsEnum.ManagingRows.New,
                InflowColumnId = sourceColumn.ColumnId,
                InflowColumnName = sourceColumn.Name,
                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                InflowRow = sourceFlow,
                OutflowColumnId = destinationColumn.ColumnId,
                OutflowColumnName = destinationColumn.Name,
                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                OutflowRow = destinationFlow,
                ProcessRow = process,
                Source = Shared.Enums.UserTypeEnum.UserType.PlugIn,
                LineageSource = process.LineageSource
            };
            // Registers the column flow on the process, in addition to returning it, so the
            // process carries it with its other rows.
            process.Columns.Add(columnFlow);
            return columnFlow;
        }
    }
}
