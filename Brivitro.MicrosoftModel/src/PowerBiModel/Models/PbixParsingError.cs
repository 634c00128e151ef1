/*
 * Holds where a layout parsing error occurred (report, page, visual and visual field ids) together
 * with the error text, and can turn the known ids into a readable multi-line location.
 */
using System.Text;

namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	public class PbixParsingError
	{
		public string ReportId { get; set; }
		public string PageId { get; set; }
		public string VisualId { get; set; }
		public string VisualFieldId { get; set; }
		public string Error { get; set; }

		/// <summary>
		/// Adds one line for each id that is not null, in the order report, page, visual, field. An
		/// empty string still gets a line. If all four ids are null, the result is an empty string.
		/// </summary>
		public string GetErrorObjectLocation()
		{
			StringBuilder sb = new StringBuilder();

			if (ReportId != null)
			{
				sb.AppendLine($"Report Id: {ReportId}");
			}
			if (PageId != null)
			{
				sb.AppendLine($"Page Id: {PageId}");
			}
			if (VisualId != null)
			{
				sb.AppendLine($"Visual Id: {VisualId}");
			}
			if (VisualFieldId != null)
			{
				sb.AppendLine($"Field Id {VisualFieldId}");
			}

			return sb.ToString();
		}
	}
}
