namespace Brivitro.Model.Data.StewardHub.Models
{
    public class ColumnForLinkingSuggestion
    {
        public int Id { get; set; }
        public string ObjectDocumentationClass { get; set; }
        public int? ObjectDocumentationId { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectDocumentationType { get; set; }
        public int? ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
    }
}
