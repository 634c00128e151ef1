using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	/// <summary>
	/// One visual on a page with the fields it queries.
	/// </summary>
	public class ReportVisual
	{
		public string Id { get; set; }
		public string Title { get; set; }
		public ReportVisualType VisualType { get; set; }
		public List<ReportVisualFieldQuery> VisualFieldQueries { get; set; }

		public ReportVisual(string id, string title, List<ReportVisualFieldQuery> visualFieldQueries)
		{
			Id = id;
			Title = title;
			VisualFieldQueries = visualFieldQueries;
		}
	}
}
