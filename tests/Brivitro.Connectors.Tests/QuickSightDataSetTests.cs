/*
 * Checks how QuickSightDataSet traces output columns through logical-table transforms back to
 * physical source columns. Orders builds a data set with one relational physical table, one
 * logical table over it, and the given transforms and output columns; the list of other data sets
 * is empty. The tests then inspect the resulting table's source id, its column mappings and each
 * column's formula.
 */
using System.Collections.Generic;
using System.Linq;
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Models;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class QuickSightDataSetTests
    {
        /// <summary>
        /// The data set Orders on the source table orders of the data source src-1, with one logical table.
        /// </summary>
        private static QuickSightDataSet Orders(List<InputColumn> inputColumns, List<TransformOperation> transforms, List<OutputColumn> outputColumns)
        {
            // The data source id is expected to come from the part of DataSourceArn after
            // datasource/, giving src-1.
            var dataSet = new DataSet
            {
                DataSetId = "ds1",
                Name = "Orders",
                PhysicalTableMap = new Dictionary<string, PhysicalTable>
                {
                    ["p1"] = new PhysicalTable
                    {
                        RelationalTable = new RelationalTable
                        {
                            DataSourceArn = "arn:aws:quicksight:eu-west-1:1:datasource/src-1",
                            Name = "orders",
                            InputColumns = inputColumns
                        }
                    }
                },
                LogicalTableMap = new Dictionary<string, LogicalTable>
                {
                    ["l1"] = new LogicalTable { Alias = "orders", Source = new LogicalTableSource { PhysicalTableId = "p1" }, DataTransforms = transforms }
                },
                OutputColumns = outputColumns
            };
            return new QuickSightDataSet(dataSet, new List<QuickSightDataSet>());
        }

        [Fact]
        public void TracesRenamedAndCalculatedColumnsBackToTheSourceTable()
        {
            // amt is renamed to Amount, then Net is calculated from Amount; the mapping must show
            // amt feeding Amount.
            var quickSightDataSet = Orders(
                new List<InputColumn> { new InputColumn { Name = "amt", Type = "DECIMAL" } },
                new List<TransformOperation>
                {
                    new TransformOperation { RenameColumnOperation = new RenameColumnOperation { ColumnName = "amt", NewColumnName = "Amount" } },
                    new TransformOperation { CreateColumnsOperation = new CreateColumnsOperation { Columns = new List<CalculatedColumn> { new CalculatedColumn { ColumnName = "Net", Expression = "{Amount} * 0.8" } } } }
                },
                new List<OutputColumn> { new OutputColumn { Name = "Amount", Type = "DECIMAL" }, new OutputColumn { Name = "Net", Type = "DECIMAL" } });

            var table = Assert.Single(quickSightDataSet.DatasetTables);
            Assert.Equal("src-1", table.SourceDataSourceId);
            Assert.Contains(table.ColumnMap.ColumnMappings, mapping => mapping.SourceColumnName == "amt" && mapping.TargetColumnName == "Amount");
            // Formulas follow output column order: Amount is only renamed and has no formula,
            // while Net keeps its expression text.
            Assert.Equal(new[] { (string)null, "{Amount} * 0.8" }, quickSightDataSet.Columns.Select(column => column.Formula));
        }

        [Fact]
        public void TracesACalculatedColumnOfTwoFields_ThroughARenameAndAColumnBuiltOnIt_ToBothSourceColumns()
        {
            // Total is built from qty and price, WithTax is built from Total, and then Total is
            // renamed to Gross. Lineage therefore has to follow a rename that comes after a column
            // was already built on the old name.
            var table = Assert.Single(Orders(
                new List<InputColumn> { new InputColumn { Name = "qty", Type = "INTEGER" }, new InputColumn { Name = "price", Type = "DECIMAL" } },
                new List<TransformOperation>
                {
                    new TransformOperation { CreateColumnsOperation = new CreateColumnsOperation { Columns = new List<CalculatedColumn> { new CalculatedColumn { ColumnName = "Total", Expression = "{qty} * {price}" } } } },
                    new TransformOperation { CreateColumnsOperation = new CreateColumnsOperation { Columns = new List<CalculatedColumn> { new CalculatedColumn { ColumnName = "WithTax", Expression = "{Total} * 1.2" } } } },
                    new TransformOperation { RenameColumnOperation = new RenameColumnOperation { ColumnName = "Total", NewColumnName = "Gross" } }
                },
                new List<OutputColumn> { new OutputColumn { Name = "Gross", Type = "DECIMAL" }, new OutputColumn { Name = "WithTax", Type = "DECIMAL" } }).DatasetTables);

            // Gross must map to both qty and price in input order, which shows that the sources of
            // the calculated Total survive the rename.
            Assert.Equal(new[] { "qty", "price" }, table.ColumnMap.ColumnMappings.Where(mapping => mapping.TargetColumnName == "Gross").Select(mapping => mapping.SourceColumnName));
            // WithTax must reach qty and price through Total instead of stopping at Total.
            Assert.Equal(new[] { "qty", "price" }, table.ColumnMap.ColumnMappings.Where(mapping => mapping.TargetColumnName == "WithTax").Select(mapping => mapping.SourceColumnName));
            // Total is not an output column, so no mapping may target it.
            Assert.DoesNotContain(table.ColumnMap.ColumnMappings, mapping => mapping.TargetColumnName == "Total");
        }
    }
}
