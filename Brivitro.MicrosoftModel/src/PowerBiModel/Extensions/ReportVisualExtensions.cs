/*
 * Derives display text and coarse kinds for report visuals from the name of their visual type.
 * Every lookup is null-safe and case-insensitive. A name in the fixed table gets its listed text.
 * Any other name is split at its capital letters, and a missing name gives the generic "Visual".
 * Table and chart checks look only at the type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.MicrosoftModel.PowerBiModel.Models;

namespace Brivitro.MicrosoftModel.PowerBiModel.Extensions
{
	/// <summary>
	/// Display names and kinds of report visuals, read from their visual type.
	/// </summary>
	public static class ReportVisualExtensions
	{
		/// <summary>
		/// Case-insensitive, so "TableEx" and "tableex" both map to "Table".
		/// </summary>
		private static readonly Dictionary<string, string> displayNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "tableEx", "Table" },
			{ "table", "Table" },
			{ "pivotTable", "Matrix" },
			{ "card", "Card" },
			{ "multiRowCard", "Multi-row card" },
			{ "slicer", "Slicer" },
			{ "textbox", "Text box" },
			{ "kpi", "KPI" },
			{ "gauge", "Gauge" },
			{ "map", "Map" },
			{ "filledMap", "Filled map" },
			{ "treemap", "Treemap" },
			{ "funnel", "Funnel" }
		};

		/// <summary>
		/// Only these three names count as table visuals; for example "pivotTable" is a table even
		/// though its display name is "Matrix".
		/// </summary>
		private static readonly HashSet<string> tableTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"tableEx", "table", "pivotTable"
		};

		/// <summary>
		/// Chart visuals whose type name lacks "Chart", which would otherwise fail the substring
		/// test below.
		/// </summary>
		private static readonly HashSet<string> chartTypesWithoutChartInName = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"map", "filledMap", "shapeMap", "azureMap", "gauge", "treemap", "funnel", "kpi", "decompositionTreeVisual", "keyDriversVisual"
		};

		/// <summary>
		/// A known type gets its Power BI name; any other is split at its capitals, e.g.
		/// "clusteredBarChart" gives "Clustered bar chart". An unknown type gives "Visual".
		/// </summary>
		public static string GetReportVisualTypeDisplayName(this ReportVisual reportVisual)
		{
			// A null visual, a null visual type or a null name all give "Visual".
			string typeName = reportVisual?.VisualType?.Name;
			if (string.IsNullOrEmpty(typeName))
			{
				return "Visual";
			}
			if (displayNames.TryGetValue(typeName, out var displayName))
			{
				return displayName;
			}

			// Each capital starts a new word. For "ABc", the loop cuts "a" at index 1 and "bc" at
			// the end, giving "A bc". The loop starts at 1, so a leading capital never yields an
			// empty word.
			var words = new List<string>();
			int start = 0;
			for (int i = 1; i <= typeName.Length; i++)
			{
				if (i == typeName.Length || char.IsUpper(typeName[i]))
				{
					words.Add(typeName.Substring(start, i - start).ToLowerInvariant());
					start = i;
				}
			}
			string text = string.Join(" ", words);
			// The name is known to be non-empty here, so at least one word exists and text[0] is
			// valid.
			return char.ToUpperInvariant(text[0]) + text.Substring(1);
		}

		public static bool IsReportVisualTableType(this ReportVisual reportVisual)
		{
			string typeName = reportVisual?.VisualType?.Name;
			// A null or empty type name is never a table.
			return !string.IsNullOrEmpty(typeName) && tableTypes.Contains(typeName);
		}

		public static bool IsReportVisualChartType(this ReportVisual reportVisual)
		{
			string typeName = reportVisual?.VisualType?.Name;
			// Any name containing "Chart" in any case counts, such as "lineChart". The listed
			// names also count, such as "gauge".
			return !string.IsNullOrEmpty(typeName)
				&& (typeName.IndexOf("Chart", StringComparison.OrdinalIgnoreCase) >= 0 || chartTypesWithoutChartInName.Contains(typeName));
		}
	}
}
