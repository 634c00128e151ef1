/*
 * Builds the connector's view of a QuickSight dataset from a described DataSet. When describing
 * failed, it builds a placeholder from a summary instead, marked as failed. The full constructor
 * builds the logical-table tree and creates a QuickSightDataSetTable for each table that is not a
 * join. It collects the formulas of calculated mappings by target column name, then creates the
 * output columns with those formulas available. Tables that read from another dataset take their
 * columns only from datasets already present in otherDataSets.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Lineage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class QuickSightDataSet
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public DateTime CreatedTime { get; private set; }
        public DateTime LastUpdatedTime { get; private set; }
        public bool IsDescribeFailed { get; private set; }
        public List<QuickSightColumn> Columns { get; private set; } = new List<QuickSightColumn>();
        public List<QuickSightDataSetTable> DatasetTables { get; private set; } = new List<QuickSightDataSetTable>();
        public string DescribeFailedErrorMessage { get; private set; } = string.Empty;
        /// <summary>
        /// Keyed by target column name; a later table's formula overwrites an earlier one with the
        /// same name.
        /// </summary>
        private readonly Dictionary<string, string> computedFieldFormulas = new Dictionary<string, string>();

        public QuickSightDataSet(DataSet dataSet, List<QuickSightDataSet> otherDataSets)
        {
            Id = dataSet.DataSetId;
            Name = dataSet.Name;
            CreatedTime = dataSet.CreatedTime;
            LastUpdatedTime = dataSet.LastUpdatedTime;

            // Id and Name are set before this, which matters because each table's Id and Name read
            // them from this object.
            var tree = TreeProcessor.BuildTree(dataSet.LogicalTableMap);
            // A null tree means there are no usable tables, so the dataset keeps empty tables and
            // columns.
            if (tree != null)
            {
                foreach (var logicalTable in dataSet.LogicalTableMap.Where(x => x.Value.Source?.JoinInstruction == null))
                {
                    if (logicalTable.Value != null)
                    {
                        var datasetTable = new QuickSightDataSetTable(logicalTable, dataSet.PhysicalTableMap, this, tree, otherDataSets);
                        DatasetTables.Add(datasetTable);
                        if (datasetTable.ColumnMap?.ColumnMappings != null)
                        {
                            foreach (var columnMapping in datasetTable.ColumnMap.ColumnMappings.Where(x => !string.IsNullOrWhiteSpace(x.Formula)))
                            {
                                computedFieldFormulas[columnMapping.TargetColumnName] = columnMapping.Formula;
                            }
                        }
                    }
                }
                // Columns are numbered from 1 in output-column order. For example, the third
                // output column gets position 3.
                Columns = dataSet.OutputColumns.Select((x, index) => new QuickSightColumn(x, computedFieldFormulas, index + 1)).ToList();
            }
        }

        /// <summary>
        /// Placeholder for a dataset that could not be described; it has no tables or columns.
        /// </summary>
        public QuickSightDataSet(DataSetSummary dataSetSummary, string errorMessage)
        {
            Id = dataSetSummary.DataSetId;
            Name = dataSetSummary.Name;
            CreatedTime = dataSetSummary.CreatedTime;
            LastUpdatedTime = dataSetSummary.LastUpdatedTime;
            IsDescribeFailed = true;
            DescribeFailedErrorMessage = errorMessage;
        }
    }
}
