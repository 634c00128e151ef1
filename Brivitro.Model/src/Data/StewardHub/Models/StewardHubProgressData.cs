namespace Brivitro.Model.Data.StewardHub.Models
{
    /// <summary>
    /// What a steward hub progress tile shows: a title, two progress bars each with a label and a
    /// text (such as "35/50"), and the caption of the tile's button.
    /// </summary>
    public class StewardHubProgressData
    {
        public string Title { get; }
        public int FirstProgress { get; }
        public string FirstProgressLabel { get; }
        public string FirstProgressText { get; }
        public int SecondProgress { get; }
        public string SecondProgressLabel { get; }
        public string SecondProgressText { get; }
        public string ButtonText { get; }

        public StewardHubProgressData(string title, int firstProgress, string firstProgressLabel, string firstProgressText,
            int secondProgress, string secondProgressLabel, string secondProgressText, string buttonText)
        {
            Title = title;
            FirstProgress = firstProgress;
            FirstProgressLabel = firstProgressLabel;
            FirstProgressText = firstProgressText;
            SecondProgress = secondProgress;
            SecondProgressLabel = secondProgressLabel;
            SecondProgressText = secondProgressText;
            ButtonText = buttonText;
        }
    }
}
