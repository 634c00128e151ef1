namespace Brivitro.Model.Data.StewardHub.Interfaces
{
    /// <summary>
    /// An object suggested for linking in the steward hub: its id, the id of the suggestion, and
    /// the state the user gave it.
    /// </summary>
    public interface IObjectForLinkingSuggestion
    {
        int Id { get; }
        int SuggestionId { get; }
        bool IsSelected { get; set; }
        bool IsApproved { get; set; }
        bool IsRejected { get; set; }
        /// <summary>False once the suggestion was approved or rejected.</summary>
        bool CanBeSelected { get; }
    }
}
