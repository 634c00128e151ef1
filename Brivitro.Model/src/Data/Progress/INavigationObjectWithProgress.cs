namespace Brivitro.Model.Data.Progress
{
    /// <summary>
    /// A navigation object that shows documentation progress: its own points, the points summed
    /// over its children, and the progress value in percent (null when nothing can be documented).
    /// </summary>
    public interface INavigationObjectWithProgress
    {
        int Points { get; set; }
        int TotalPoints { get; set; }
        int ObjectPoints { get; set; }
        int TotalObjectPoints { get; set; }
        int PointsSum { get; set; }
        int TotalPointsSum { get; set; }
        int? ProgressValue { get; set; }

        /// <summary>Clears all points, so the node shows no progress.</summary>
        void SetEmptyNodeProgress();

        /// <summary>Takes the points read for this node from the repository.</summary>
        void SetNodeProgress(INodeProgress progress);
    }
}
