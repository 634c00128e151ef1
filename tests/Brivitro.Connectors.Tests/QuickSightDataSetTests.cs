using System.Collections.Generic;
using System.Linq;
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Models;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class QuickSightDataSetTests
    {
        [Fact]
        public void TracesRenamedAndCalculatedColumnsBackToTheSourceTable()
        {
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
                            InputColumns = new List<InputColumn> { new InputColumn { Name = "amt", Type = "DECIMAL" } }
                        }
                    }
                },
                LogicalTableMap = new Dictionary<string, LogicalTable>
                {
                    ["l1"] = new LogicalTable
                    {
                        Alias = "orders",
                        Source = new LogicalTableSource { PhysicalTableId = "p1" },
                        DataTransforms = new List<TransformOperation>
                        {
                            new TransformOperation { RenameColumnOperation = new RenameColumnOperation { ColumnName = "amt", NewColumnName = "Amount" } },
                            new TransformOperation { CreateColumnsOperation = new CreateColumnsOperation { Columns = new List<CalculatedColumn> { new CalculatedColumn { ColumnName = "Net", Expression = "{Amount} * 0.8" } } } }
                        }
                    }
                },
                OutputColumns = new List<OutputColumn> { new OutputColumn { Name = "Amount", Type = "DECIMAL" }, new OutputColumn { Name = "Net", Type = "DECIMAL" } }
            };

            var quickSightDataSet = new QuickSightDataSet(dataSet, new List<QuickSightDataSet>());

            var table = Assert.Single(quickSightDataSet.DatasetTables);
            Assert.Equal("src-1", table.SourceDataSourceId);
            Assert.Contains(table.ColumnMap.ColumnMappings, mapping => mapping.SourceColumnName == "amt" && mapping.TargetColumnName == "Amount");
            Assert.Equal(new[] { (string)null, "{Amount} * 0.8" }, quickSightDataSet.Columns.Select(column => column.Formula));
        }

        [Fact]
        public void TracesACalculatedColumnOfTwoFields_ThroughARenameAndAColumnBuiltOnIt_ToBothSourceColumns()
        {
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
                            InputColumns = new List<InputColumn> { new InputColumn { Name = "qty", Type = "INTEGER" }, new InputColumn { Name = "price", Type = "DECIMAL" } }
                        }
                    }
                },
                LogicalTableMap = new Dictionary<string, LogicalTable>
                {
                    ["l1"] = new LogicalTable
                    {
                        Alias = "orders",
                        Source = new LogicalTableSource { PhysicalTableId = "p1" },
                        DataTransforms = new List<TransformOperation>
                        {
                            new TransformOperation { CreateColumnsOperation = new CreateColumnsOperation { Columns = new List<CalculatedColumn> { new CalculatedColumn { ColumnName = "Total", Expression = "{qty} * {price}" } } } },
                            new TransformOperation { CreateColumnsOperation = new CreateColumnsOperation { Columns = new List<CalculatedColumn> { new CalculatedColumn { ColumnName = "WithTax", Expression = "{Total} * 1.2" } } } },
                            new TransformOperation { RenameColumnOperation = new RenameColumnOperation { ColumnName = "Total", NewColumnName = "Gross" } }
                        }
                    }
                },
                OutputColumns = new List<OutputColumn> { new OutputColumn { Name = "Gross", Type = "DECIMAL" }, new OutputColumn { Name = "WithTax", Type = "DECIMAL" } }
            };

            var table = Assert.Single(new QuickSightDataSet(dataSet, new List<QuickSightDataSet>()).DatasetTables);

            Assert.Equal(new[] { "qty", "price" }, table.ColumnMap.ColumnMappings.Where(mapping => mapping.TargetColumnName == "Gross").Select(mapping => mapping.SourceColumnName));
            Assert.Equal(new[] { "qty", "price" }, table.ColumnMap.ColumnMappings.Where(mapping => mapping.TargetColumnName == "WithTax").Select(mapping => mapping.SourceColumnName));
            Assert.DoesNotContain(table.ColumnMap.ColumnMappings, mapping => mapping.TargetColumnName == "Total");
        }
    }
}
