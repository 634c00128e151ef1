/*
 * Converts SSAS dimensions into a list of attribute objects, using data source view tables to
 * attach computed-column expressions. The table for a dimension is looked up by the TableID of its
 * key attribute's name-column binding. Dimensions without such a binding, or whose id is not a
 * dictionary key, contribute nothing. Exceptions go to the shared handler, and the partial list is
 * returned.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Data.SsasMultidimensional.Model;
using Microsoft.AnalysisServices;

namespace Brivitro.App.Data.SsasMultidimensional.Processors
{
    public static class DimensionsColumnsProcessor
    {
        public static List<object> GetDimensionsColumns(IEnumerable<Dimension> dimensions, Dictionary<string, List<DataTable>> dataSourceViewsDict)
        {
            List<object> dimensionObjects = new List<object>();

            if (dimensions == null || dataSourceViewsDict == null) return dimensionObjects;

            try
            {
                foreach (Dimension dimension in dimensions)
                {
                    // The key attribute's binding alone decides which table is used for all of the
                    // dimension's attributes.
                    var sourceviewName = (dimension.KeyAttribute?.NameColumn?.Source as ColumnBinding)?.TableID;

                    if (sourceviewName != null && dataSourceViewsDict.TryGetValue(sourceviewName, out var list))
                    {
                        // When several views share the name, only the first table in the list is
                        // consulted.
                        var dataTable = list.FirstOrDefault();
                        if (dataTable != null)
                        {
                            foreach (DimensionAttribute dimensionAttribute in dimension.Attributes)
                            {
                                // In this branch, attributes whose name column is not a
                                // ColumnBinding are skipped entirely.
                                string columnId = (dimensionAttribute.NameColumn?.Source as ColumnBinding)?.ColumnID;

                                if (columnId != null)
                                {
                                    // If no column has exactly this name, the expression stays
                                    // null, but the attribute is still added through the wrapper.
                                    DataColumn dc = dataTable.Columns.OfType<DataColumn>()
                                        .FirstOrDefault(c => string.Equals(c.ColumnName, columnId));
                                    string computedColumnExpression = null;
                                    if (dc?.ExtendedProperties != null &&
                                        dc.ExtendedProperties.Contains(@"ComputedColumnExpression"))
                                    {
                                        computedColumnExpression = dc.ExtendedProperties["ComputedColumnExpression"]
                                            ?.ToString();
                                    }

                                    if (dimensionAttribute?.Name != null &&
                                        dimensionAttribute?.Type != null)
                                    {
                                        AttributeColumn dimensionAttributeColumn =
                                            new AttributeColumn(dimensionAttribute, computedColumnExpression);
                                        dimensionObjects.Add(dimensionAttributeColumn);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This branch is reached when the list is empty or its first entry is
                            // null. Attributes are then added as raw DimensionAttribute objects
                            // without the wrapper, and without any binding check.
                            foreach (DimensionAttribute dimensionAttribute in dimension.Attributes)
                            {
                                if (dimensionAttribute?.Name != null &&
                                    dimensionAttribute?.Type != null)
                                {
                                    dimensionObjects.Add(dimensionAttribute);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception also abandons every dimension after the failing one; entries
                // already added are kept.
                GeneralExceptionHandling.Handle(ex);
            }
            return dimensionObjects;
        }
    }
}
