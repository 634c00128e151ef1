using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	/// <summary>
	/// A Power BI report: its identity on the report server and the pages parsed from its layout.
	/// </summary>
	public class Report
	{
		public string Guid { get; set; }
		public string Title { get; set; }
		public string ReportUrl { get; set; }
		public List<ReportPage> Pages { get; set; }

		public Report()
		{
		}

		public Report(List<ReportPage> pages)
		{
			Pages = pages;
		}
	}
}
