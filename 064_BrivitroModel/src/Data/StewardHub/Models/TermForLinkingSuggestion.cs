namespace Brivitro.Model.Data.StewardHub.Models
{
    public class TermForLinkingSuggestion
    {
        public int Id { get; set; }
        public int? ObjectDocumentationId { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string TypeTitle { get; set; }
    }
}
