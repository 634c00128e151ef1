/*
 * Mutable pair of a report ID and a user ID, both set at construction.
 */
namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Models;

internal class ReportUsageOneDayLog
{
	public string ReportId { get; set; }

	public string UserId { get; set; }

	public ReportUsageOneDayLog(string reportId, string userId)
	{
		ReportId = reportId;
		UserId = userId;
	}
}
