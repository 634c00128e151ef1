/*
 * A column offered in a Steward Hub linking suggestion, with fields for its owning object and
 * documentation, the selection flags, and a derived CanBeSelected.
 */
namespace Brivitro.Model.Data.StewardHub.Models
{
    public class ColumnForLinkingSuggestion : Interfaces.IObjectForLinkingSuggestion
    {
        public int Id { get; set; }
        public string ObjectDocumentationClass { get; set; }
        public int? ObjectDocumentationId { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectDocumentationType { get; set; }
        /// <summary>
        /// ObjectId is a required int, while ObjectDocumentationId may be null.
        /// </summary>
        public int ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        /// <summary>Name of the suggested column.</summary>
        public string Name { get; set; }
        public string Title { get; set; }
        /// <summary>Kind of the suggested element (column and its kin), as stored.</summary>
        public string Type { get; set; }
        public int SuggestionId { get; set; }
        /// <summary>
        /// IsSelected is a plain flag: CanBeSelected does not read it, and setting approval or
        /// rejection does not clear it.
        /// </summary>
        public bool IsSelected { get; set; }
        public bool IsApproved { get; set; }
        public bool IsRejected { get; set; }
        /// <summary>False once the suggestion was approved or rejected.</summary>
        public bool CanBeSelected => !IsApproved && !IsRejected;
    }
}
