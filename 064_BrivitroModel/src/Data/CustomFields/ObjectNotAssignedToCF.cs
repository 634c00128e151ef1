namespace Brivitro.Model.Data.CustomFields
{
    public class ObjectNotAssignedToCF
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectDocumentationClass { get; set; }
        public string ObjectDocumentationType { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public int ObjectDocumentationId { get; set; }
    }
}
