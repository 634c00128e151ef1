namespace Brivitro.App.MenuTree.Models
{
    /// <summary>
    /// Documentation points summed over a subtree and the total they are measured against; empty
    /// is 0 of 0.
    /// </summary>
    public class ProgressPoints
    {
        public int Points { get; }
        public int TotalPoints { get; }

        public ProgressPoints()
        {
        }

        public ProgressPoints(int points, int totalPoints)
        {
            Points = points;
            TotalPoints = totalPoints;
        }

        public void Deconstruct(out int points, out int totalPoints)
        {
            points = Points;
            totalPoints = TotalPoints;
        }
    }
}
