/*
 * Describes one logical table of a dataset that is not a join. It covers the table's columns, the
 * source it reads from and how its column names map up the dataset's join tree. Columns and the
 * starting ColumnMap come from the physical table (relational, S3 or custom SQL) or from an
 * already built dataset referenced by ARN. TreeProcessor then traces the map up from this table's
 * node. A second pass, separate from the tree, records the source data source or dataset id and,
 * for custom SQL, the query text.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Helpers;
using Brivitro.AmazonQuickSightConnector.Lineage;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class QuickSightDataSetTable
    {
        public string Alias { get; private set; }
        public string LogicalTableId { get; private set; }
        /// <summary>
        /// Dataset id "ds1" with table key "t1" gives "ds1.t1"; without a dataset id it is just
        /// "t1".
        /// </summary>
        public string Id => !string.IsNullOrEmpty(ParentDataSet?.Id)
                                ? $"{ParentDataSet.Id}.{this.LogicalTableId}"
                                : this.LogicalTableId;
        /// <summary>
        /// Built the same way from the dataset name and the table alias, for example
        /// "Sales.Orders".
        /// </summary>
        public string Name => !string.IsNullOrEmpty(ParentDataSet?.Name)
                                        ? $"{ParentDataSet.Name}.{Alias}"
                                        : Alias;
        public string SourceDataSourceId { get; private set; }
        public string SourceDataSetId { get; private set; }
        public string Definition { get; private set; }
        public List<QuickSightColumn> Columns { get; private set; } = new List<QuickSightColumn>();
        public QuickSightDataSet ParentDataSet { get; private set; }
        public ColumnMap ColumnMap { get; private set; }
        public PhysicalTable SourcePhysicalTable { get; private set; }

        public QuickSightDataSetTable(
            KeyValuePair<string, LogicalTable> logicalTableWithId,
            Dictionary<string, PhysicalTable> physicalTableMap,
            QuickSightDataSet parentDataset,
            Node logicalTableMapTree,
            List<QuickSightDataSet> otherDataSets)
        {
            this.LogicalTableId = logicalTableWithId.Key;
            this.Alias = logicalTableWithId.Value.Alias;
            this.ParentDataSet = parentDataset;

            // If this table's node is not in the tree, no columns are read and ColumnMap stays
            // null.
            var lineageNode = TreeProcessor.FindNodeById(logicalTableMapTree, logicalTableWithId.Key);
            if (lineageNode != null)
            {
                var columnMap = new ColumnMap();
                // A physical source takes precedence over a dataset ARN.
                if (!string.IsNullOrEmpty(logicalTableWithId.Value?.Source?.PhysicalTableId))
                {
                    physicalTableMap.TryGetValue(logicalTableWithId.Value.Source.PhysicalTableId, out var physicalTable);
                    if (physicalTable != null)
                    {
                        // Positions start at 1 and count only named columns, so a skipped blank
                        // name does not use up a number.
                        int index = 1;
                        // RelationalTable
                        if (physicalTable.RelationalTable?.InputColumns != null)
                        {
                            // Only the first populated source kind (relational, then S3, then
                            // custom SQL) supplies columns.
                            foreach (var column in physicalTable.RelationalTable.InputColumns)
                            {
                                if (!string.IsNullOrWhiteSpace(column.Name))
                                {
                                    columnMap.ColumnMappings.Add(new ColumnMapping(column.Name));
                                    Columns.Add(new QuickSightColumn(column, index++));
                                }
                            }
                        }
                        // S3Source
                        else if (physicalTable.S3Source?.InputColumns != null)
                        {
                            foreach (var column in physicalTable.S3Source.InputColumns)
                            {
                                if (!string.IsNullOrWhiteSpace(column.Name))
                                {
                                    columnMap.ColumnMappings.Add(new ColumnMapping(column.Name));
                                    Columns.Add(new QuickSightColumn(column, index++));
                                }
                            }
                        }
                        // CustomSql
                        else if (physicalTable.CustomSql?.Columns != null)
                        {
                            foreach (var column in physicalTable.CustomSql.Columns)
                            {
                                if (!string.IsNullOrWhiteSpace(column.Name))
                                {
                                    columnMap.ColumnMappings.Add(new ColumnMapping(column.Name));
                                    Columns.Add(new QuickSightColumn(column, index++));
                                }
                            }
                        }
                    }
                    // Runs even when the physical table is missing, in which case the map is
                    // empty.
                    ColumnMap = TreeProcessor.GoUpToRoot(lineageNode, columnMap);
                }
                else if (!string.IsNullOrEmpty(logicalTableWithId.Value?.Source?.DataSetArn))
                {
                    // The last segment of the ARN is matched against the Id of datasets that were
                    // already built.
                    var datasetId = ArnHelper.GetGuid(logicalTableWithId.Value.Source.DataSetArn);
                    var dataSet = otherDataSets.FirstOrDefault(x => x.Id == datasetId);

                    columnMap = new ColumnMap();
                    if (dataSet != null)
                    {
                        int index = 1;
                        // Copies that dataset's output columns; unlike the physical branches,
                        // names are not checked for blanks.
                        foreach (var column in dataSet.Columns)
                        {
                            columnMap.ColumnMappings.Add(new ColumnMapping(column.Name));
                            Columns.Add(new QuickSightColumn(column, index++));
                        }
                    }
                    // An unresolved dataset still gets a traced, empty map.
                    ColumnMap = TreeProcessor.GoUpToRoot(lineageNode, columnMap);
                }
            }

            // Runs whether or not the tree node was found, so source ids are set even for tables
            // outside the tree.
            if (logicalTableWithId.Value?.Source?.PhysicalTableId != null)
            {
                physicalTableMap.TryGetValue(logicalTableWithId.Value.Source.PhysicalTableId, out var physicalTable);
                this.SourcePhysicalTable = physicalTable;

                // Tested in the order S3, relational, custom SQL; the first non-null source sets
                // the id.
                if (physicalTable?.S3Source != null)
                {
                    this.SourceDataSourceId = ArnHelper.GetGuid(physicalTable.S3Source.DataSourceArn);
                }
                else if (physicalTable?.RelationalTable != null)
                {
                    this.SourceDataSourceId = ArnHelper.GetGuid(physicalTable.RelationalTable.DataSourceArn);
                }
                else if (physicalTable?.CustomSql != null)
                {
                    this.SourceDataSourceId = ArnHelper.GetGuid(physicalTable.CustomSql.DataSourceArn);
                    // Definition is filled only for custom SQL sources.
                    this.Definition = physicalTable.CustomSql.SqlQuery;
                }
            }
            else if (logicalTableWithId.Value?.Source?.DataSetArn != null)
            {
                // A table built on another dataset records that dataset's id instead of a data
                // source id.
                this.SourceDataSetId = ArnHelper.GetGuid(logicalTableWithId.Value.Source.DataSetArn);
            }
        }
    }
}
