namespace Brivitro.Model.Data.StewardHub.Models
{
    /// <summary>
    /// A column suggested as the primary key of its table-like object, with the object and its documentation.
    /// </summary>
    public class SuggestionsColumns : StewardHubObjectWithLink
    {
        public int SuggestionId { get; set; }
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string ColumnDataType { get; set; }
        public bool? ColumnIsNullable { get; set; }
        public bool? ColumnIsIdentity { get; set; }
        /// <summary>Name suggested for the key; null when none was suggested.</summary>
        public string PkName { get; set; }
    }
}
