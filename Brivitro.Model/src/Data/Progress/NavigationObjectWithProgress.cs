namespace Brivitro.Model.Data.Progress
{
    /// <summary>
    /// Holds a navigation object's progress points. The progress value itself is calculated by
    /// whoever aggregates the points over the tree.
    /// </summary>
    public abstract class NavigationObjectWithProgress : INavigationObjectWithProgress
    {
        public int Points { get; set; }
        public int TotalPoints { get; set; }
        public int ObjectPoints { get; set; }
        public int TotalObjectPoints { get; set; }
        public int PointsSum { get; set; }
        public int TotalPointsSum { get; set; }
        public int? ProgressValue { get; set; }

        public void SetEmptyNodeProgress()
        {
            Points = 0;
            TotalPoints = 0;
            ObjectPoints = 0;
            TotalObjectPoints = 0;
            PointsSum = 0;
            TotalPointsSum = 0;
            ProgressValue = null;
        }

        /// <summary>
        /// Takes over the progress points and value of another object; null leaves the progress
        /// empty.
        /// </summary>
        public void CopyNodeProgress(INavigationObjectWithProgress source)
        {
            if (source == null)
            {
                SetEmptyNodeProgress();
                return;
            }
            Points = source.Points;
            TotalPoints = source.TotalPoints;
            ObjectPoints = source.ObjectPoints;
            TotalObjectPoints = source.TotalObjectPoints;
            PointsSum = source.PointsSum;
            TotalPointsSum = source.TotalPointsSum;
            ProgressValue = source.ProgressValue;
        }

        public void SetNodeProgress(INodeProgress progress)
        {
            if (progress == null)
            {
                SetEmptyNodeProgress();
                return;
            }
            Points = progress.Points ?? 0;
            TotalPoints = progress.Total ?? 0;
            ObjectPoints = progress.ObjectPoints ?? 0;
            TotalObjectPoints = progress.TotalObjectPoints ?? 0;
            PointsSum = Points;
            TotalPointsSum = TotalPoints;
        }
    }
}
