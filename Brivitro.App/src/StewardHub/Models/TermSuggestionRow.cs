/*
 * Turns a TermSuggestion into a navigable, reviewable row by copying its fields into this
 * subclass. It exposes them through ISuggestedObject and IStewardHubNavigationObject and shows the
 * term icon.
 */
using System.Drawing;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Resources;
using Brivitro.App.StewardHub.Interfaces;

namespace Brivitro.App.StewardHub.Models
{
    public class TermSuggestionRow: TermSuggestion, ISuggestedObject, IStewardHubNavigationObject
    {
        public Image ObjectImage => Resources.Resources.term_16;

        public IObjectWithNodesForHyperlinkEdit SavedObject { get; set; }

        /// <summary>
        /// Copies each listed field from the given suggestion. SavedObject is not set here and
        /// stays null until it is assigned.
        /// </summary>
        public TermSuggestionRow(TermSuggestion lookupSuggestion)
        {
            Name = lookupSuggestion.Name;
            Completed = lookupSuggestion.Completed;
            IsApproved = lookupSuggestion.IsApproved;
            IsRejected = lookupSuggestion.IsRejected;
            Counter = lookupSuggestion.Counter;
            SuggestionId = lookupSuggestion.SuggestionId;
        }

        /// <summary>
        /// The explicit interface members forward to the inherited properties, so reading or
        /// writing through either interface changes the same values.
        /// </summary>
        int ISuggestedObject.SuggestionId => SuggestionId;
        bool ISuggestedObject.IsRejected
        {
            get => IsRejected;
            set => IsRejected = value;
        }
        bool ISuggestedObject.IsApproved
        {
            get => IsApproved;
            set => IsApproved = value;
        }
        bool IStewardHubNavigationObject.Completed
        {
            get => Completed;
            set => Completed = value;
        }
        string IStewardHubNavigationObject.Name
        {
            get => Name;
            set => Name = value;
        }
        int IStewardHubNavigationObject.Counter
        {
            get => Counter;
            set => Counter = value;
        }
    }
}
