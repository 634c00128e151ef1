/*
 * A term offered in a linking suggestion, with its documentation, selection flags and a derived
 * CanBeSelected.
 */
namespace Brivitro.Model.Data.StewardHub.Models
{
    public class TermForLinkingSuggestion : Interfaces.IObjectForLinkingSuggestion
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a term may have no documentation id.
        /// </summary>
        public int? ObjectDocumentationId { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string TypeTitle { get; set; }
        /// <summary>Title of the suggested term.</summary>
        public string Title { get; set; }
        public int SuggestionId { get; set; }
        /// <summary>
        /// CanBeSelected does not read IsSelected, which keeps whatever value was last set.
        /// </summary>
        public bool IsSelected { get; set; }
        public bool IsApproved { get; set; }
        public bool IsRejected { get; set; }
        /// <summary>False once the suggestion was approved or rejected.</summary>
        public bool CanBeSelected => !IsApproved && !IsRejected;
    }
}
