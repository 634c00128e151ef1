namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	/// <summary>
	/// The JSON the report export answers with instead of the file itself: the address the .pbix
	/// can be downloaded from.
	/// </summary>
	public class ReportUrlJson
	{
		public string Url { get; set; }
	}
}
