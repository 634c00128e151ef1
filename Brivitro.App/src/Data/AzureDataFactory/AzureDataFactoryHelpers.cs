/*
 * Two stateless helpers feed lineage synchronization. One turns a semicolon-separated key=value
 * string into a dictionary. The other builds a new, inserted lineage row that links one inflow
 * column to one outflow column under a data process.
 */
using Brivitro.Model.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables;
using Brivitro.Shared.Enums;
using System.Data;
using System.Data.Common;

namespace Brivitro.App.Data.AzureDataFactory
{
    static class AzureDataFactoryHelpers
    {
        public const string BASE_API_URL = "https://management.azure.com";

        /// <summary>
        /// Keys are lowercased, values kept as written, e.g. "Server=x;Database=y" gives {server:
        /// x, database: y}. Null input returns null, not an empty map.
        /// </summary>
        internal static Dictionary<string, string> ConnectionStringToDict(string connString)
        {
            if (connString == null)
                return null;

            // Empty segments and segments without '=' are dropped, and each segment splits only at
            // its first '='. For example, "A=1;;B=x=y;C" gives {a: 1, b: x=y}. Keys that match
            // after lowercasing, such as "Server" and "server", make ToDictionary throw.
            return connString
            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(part => part.Split(new[] { '=' }, 2))
            .Where(part => part.Length == 2)
            .ToDictionary(split => split[0].ToLower(), split => split[1]);
        }

        /// <summary>
        /// Returns null when either column is missing, so callers must skip null rows.
        /// </summary>
        internal static DataLineageColumnsFlowRow CreateAzureDataFactoryColumnFlowRow(DataProcessRow dataProcess, DataFlowRow inDataFlow, DataFlowRow outDataFlow, ColumnObject inColumn, ColumnObject outColumn)
        {
            if (inColumn == null || outColumn == null)
                return null;

            // Both column type fields are always the column object type. LineageSource is read
            // from dataProcess, so a null dataProcess throws once both columns are present.
            return new DataLineageColumnsFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.Inserted,
                InflowColumnName = inColumn.Name,
                OutflowColumnName = outColumn.Name,
                InflowRow = inDataFlow,
                OutflowRow = outDataFlow,
                InflowColumnId = inColumn.ColumnId,
                OutflowColumnId = outColumn.ColumnId,
                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                ProcessRow = dataProcess,
                Source = UserTypeEnum.UserType.DataLineageAutomation,
                LineageSource = dataProcess.LineageSource,
            };
        }
    }
}
