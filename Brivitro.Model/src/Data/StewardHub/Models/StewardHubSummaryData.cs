namespace Brivitro.Model.Data.StewardHub.Models
{
    /// <summary>
    /// The texts of a steward hub summary tile: its title, what its progress measures, and the
    /// caption of the link to the summary.
    /// </summary>
    public class StewardHubSummaryData
    {
        public string Title { get; }
        public string ProgressDescription { get; }
        public string LinkText { get; }

        public StewardHubSummaryData(string title, string progressDescription, string linkText)
        {
            Title = title;
            ProgressDescription = progressDescription;
            LinkText = linkText;
        }
    }
}
