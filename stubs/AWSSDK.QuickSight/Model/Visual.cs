// Stand-in for the AWSSDK.QuickSight package: a visual of a sheet; exactly one of its members is set.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class Visual
    {
        public BarChartVisual BarChartVisual { get; set; }
        public BoxPlotVisual BoxPlotVisual { get; set; }
        public ComboChartVisual ComboChartVisual { get; set; }
        public CustomContentVisual CustomContentVisual { get; set; }
        public EmptyVisual EmptyVisual { get; set; }
        public FilledMapVisual FilledMapVisual { get; set; }
        public FunnelChartVisual FunnelChartVisual { get; set; }
        public GaugeChartVisual GaugeChartVisual { get; set; }
        public GeospatialMapVisual GeospatialMapVisual { get; set; }
        public HeatMapVisual HeatMapVisual { get; set; }
        public HistogramVisual HistogramVisual { get; set; }
        public InsightVisual InsightVisual { get; set; }
        public KPIVisual KPIVisual { get; set; }
        public LineChartVisual LineChartVisual { get; set; }
        public PieChartVisual PieChartVisual { get; set; }
        public PivotTableVisual PivotTableVisual { get; set; }
        public RadarChartVisual RadarChartVisual { get; set; }
        public SankeyDiagramVisual SankeyDiagramVisual { get; set; }
        public ScatterPlotVisual ScatterPlotVisual { get; set; }
        public TableVisual TableVisual { get; set; }
        public TreeMapVisual TreeMapVisual { get; set; }
        public WaterfallVisual WaterfallVisual { get; set; }
        public WordCloudVisual WordCloudVisual { get; set; }

    }
}
