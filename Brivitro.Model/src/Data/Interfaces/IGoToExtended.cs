namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object to open in the navigation tree together with one of its elements (a column, a
    /// parameter ...), whose tab is shown.
    /// </summary>
    public interface IGoToExtended : IGoTo
    {
        int? ElementId { get; }
        string ElementObjectType { get; }
    }
}
