namespace Brivitro.Model.Data.StewardHub.Interfaces
{
    /// <summary>
    /// A repository object that a steward hub suggestion was saved as, so the suggestion row can
    /// hold it and link to it.
    /// </summary>
    public interface IObjectWithNodesForHyperlinkEdit
    {
    }
}
