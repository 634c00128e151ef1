/*
 * Carries a report's layout as a single string, which is either set directly or passed to the
 * constructor.
 */
namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	public class PbixReportData
	{
		public string LayoutString { get; set; }

		public PbixReportData()
		{
		}

		public PbixReportData(string layoutString)
		{
			LayoutString = layoutString;
		}
	}
}
