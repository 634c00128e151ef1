using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    /// <summary>
    /// Holds one relationship between two terms together with the titles used for display.
    /// Initialize maps columns such as source_term_id and related_term_title; only
    /// RelationshipTypeId stays null on NULL, and the other ids become 0.
    /// </summary>
    public class TermRelationshipObject : IInitializable
    {
        public int RelationshipId { get; set; }
        public int? RelationshipTypeId { get; set; }
        public int SourceTermId { get; set; }
        public int DestinationTermId { get; set; }
        public string Description { get; set; }
        public string RelationshipTitle { get; set; }
        public int RelatedTermId { get; set; }
        public string RelatedTermTitle { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
