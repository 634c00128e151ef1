using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	/// <summary>
	/// The visual type name from the layout (such as "tableEx", "clusteredBarChart" or "textbox").
	/// </summary>
	public class ReportVisualType
	{
		/// <summary>
		/// Visuals that show no title of their own when none is set: decorative and navigation items.
		/// </summary>
		private static readonly HashSet<string> typesWithoutDefaultTitle = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"textbox", "image", "shape", "basicShape", "actionButton", "pageNavigator", "bookmarkNavigator"
		};

		public string Name { get; }

		public ReportVisualType(string name)
		{
			Name = name ?? string.Empty;
		}

		/// <summary>
		/// True when Power BI builds a title from the visual's fields if none is set, which is the
		/// case for every data visual; an unknown (empty) type has none.
		/// </summary>
		public bool HasDefaultTitle()
		{
			return !string.IsNullOrEmpty(Name) && !typesWithoutDefaultTitle.Contains(Name);
		}
	}
}
