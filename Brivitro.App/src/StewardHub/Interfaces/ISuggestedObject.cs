/*
 * Navigation object that is also a suggestion: a fixed id, separately settable approved and
 * rejected flags, and a settable saved object.
 */
using Brivitro.Model.Data.StewardHub.Interfaces;

namespace Brivitro.App.StewardHub.Interfaces;

public interface ISuggestedObject: IStewardHubNavigationObject
{
    public int SuggestionId { get; }
    public bool IsRejected { get; set; }
    public bool IsApproved { get; set; }
    public IObjectWithNodesForHyperlinkEdit SavedObject { get; set; }
}
