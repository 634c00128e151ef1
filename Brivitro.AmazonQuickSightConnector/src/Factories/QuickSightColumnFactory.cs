/*
 * Finds which visual variant inside a QuickSight Visual is populated and builds a QuickSightColumn
 * from it. Position, level, path and parent id are passed through to the column. The checks run in
 * a fixed order and return at the first non-null variant, so if several variants were set, only
 * the earliest in this list would be used. A visual with none of the listed variants yields null,
 * which callers must handle.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Models;

namespace Brivitro.AmazonQuickSightConnector.Factories
{
    public static class QuickSightColumnFactory
    {
        /// <summary>
        /// Parameters arrive as (position, level, path, parentId), but every constructor call
        /// passes them as (level, path, position, parentId). Keep that order when adding a branch,
        /// or level and position will be swapped.
        /// </summary>
        public static QuickSightColumn GetQuickSightColumn(Visual visual, int position, int level, string path, string parentId)
        {
            // Each branch calls the QuickSightColumn constructor that accepts that visual type.
            // Supporting a new variant therefore needs both a check here and a constructor that
            // takes it.
            if (visual.BarChartVisual != null)
                return new QuickSightColumn(visual.BarChartVisual, level, path, position, parentId);
            if (visual.BoxPlotVisual != null)
                return new QuickSightColumn(visual.BoxPlotVisual, level, path, position, parentId);
            if (visual.ComboChartVisual != null)
                return new QuickSightColumn(visual.ComboChartVisual, level, path, position, parentId);
            if (visual.CustomContentVisual != null)
                return new QuickSightColumn(visual.CustomContentVisual, level, path, position, parentId);
            // An empty visual still produces a column rather than null.
            if (visual.EmptyVisual != null)
                return new QuickSightColumn(visual.EmptyVisual, level, path, position, parentId);
            if (visual.FilledMapVisual != null)
                return new QuickSightColumn(visual.FilledMapVisual, level, path, position, parentId);
            if (visual.FunnelChartVisual != null)
                return new QuickSightColumn(visual.FunnelChartVisual, level, path, position, parentId);
            if (visual.GeospatialMapVisual != null)
                return new QuickSightColumn(visual.GeospatialMapVisual, level, path, position, parentId);
            if (visual.HeatMapVisual != null)
                return new QuickSightColumn(visual.HeatMapVisual, level, path, position, parentId);
            if (visual.HistogramVisual != null)
                return new QuickSightColumn(visual.HistogramVisual, level, path, position, parentId);
            if (visual.InsightVisual != null)
                return new QuickSightColumn(visual.InsightVisual, level, path, position, parentId);
            if (visual.KPIVisual != null)
                return new QuickSightColumn(visual.KPIVisual, level, path, position, parentId);
            if (visual.LineChartVisual != null)
                return new QuickSightColumn(visual.LineChartVisual, level, path, position, parentId);
            if (visual.PieChartVisual != null)
                return new QuickSightColumn(visual.PieChartVisual, level, path, position, parentId);
            if (visual.PivotTableVisual != null)
                return new QuickSightColumn(visual.PivotTableVisual, level, path, position, parentId);
            if (visual.RadarChartVisual != null)
                return new QuickSightColumn(visual.RadarChartVisual, level, path, position, parentId);
            if (visual.SankeyDiagramVisual != null)
                return new QuickSightColumn(visual.SankeyDiagramVisual, level, path, position, parentId);
            if (visual.ScatterPlotVisual != null)
                return new QuickSightColumn(visual.ScatterPlotVisual, level, path, position, parentId);
            if (visual.TableVisual != null)
                return new QuickSightColumn(visual.TableVisual, level, path, position, parentId);
            if (visual.TreeMapVisual != null)
                return new QuickSightColumn(visual.TreeMapVisual, level, path, position, parentId);
            if (visual.WaterfallVisual != null)
                return new QuickSightColumn(visual.WaterfallVisual, level, path, position, parentId);
            if (visual.WordCloudVisual != null)
                return new QuickSightColumn(visual.WordCloudVisual, level, path, position, parentId);
            // Only a visual with every variant above unset gets here.
            return null;
        }
    }
}
