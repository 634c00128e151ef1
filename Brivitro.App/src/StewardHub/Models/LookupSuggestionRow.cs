/*
 * Turns a LookupSuggestion record into a grid row that suggestion and navigation code can handle
 * through their interfaces, with a fixed lookup icon. The explicit interface members map to the
 * inherited properties, so approval, rejection and completion changes made through either
 * interface land on the same fields.
 */
using System.Drawing;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Resources;

namespace Brivitro.App.StewardHub.Models;

public class LookupSuggestionRow : LookupSuggestion, ISuggestedObject, IStewardHubNavigationObject
{
    public Image ObjectImage => Resources.Resources.lookup_16;
    public IObjectWithNodesForHyperlinkEdit SavedObject { get; set; }

    /// <summary>
    /// Copies the listed fields only; SavedObject stays null until set from outside.
    /// </summary>
    public LookupSuggestionRow(LookupSuggestion lookupSuggestion)
    {
        this.Name = lookupSuggestion.Name;
        this.Completed = lookupSuggestion.Completed;
        this.IsApproved = lookupSuggestion.IsApproved;
        this.IsRejected = lookupSuggestion.IsRejected;
        this.Counter = lookupSuggestion.Counter;
        this.SuggestionId = lookupSuggestion.SuggestionId;
    }

    /// <summary>
    /// Read-only through the interface, so suggestion code cannot change the id.
    /// </summary>
    int ISuggestedObject.SuggestionId => SuggestionId;

    bool ISuggestedObject.IsRejected { get => IsRejected; set => IsRejected = value; }

    bool ISuggestedObject.IsApproved { get => IsApproved; set => IsApproved = value; }

    bool IStewardHubNavigationObject.Completed { get => Completed; set => Completed = value; }

    string IStewardHubNavigationObject.Name { get => Name; set => Name = value; }

    int IStewardHubNavigationObject.Counter { get => Counter; set => Counter = value; }
}
