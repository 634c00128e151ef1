namespace Brivitro.Model.Data.Progress
{
    /// <summary>
    /// Documentation progress of one node as read from the repository: points earned and the total
    /// they are measured against, overall and for the object itself.
    /// </summary>
    public interface INodeProgress
    {
        int? Points { get; }
        int? Total { get; }
        int? ObjectPoints { get; }
        int? TotalObjectPoints { get; }
    }
}
