namespace Brivitro.Model.Data.Glossary
{
    /// <summary>
    /// Plain holder of a related term's title, ids and optional icon id; it has no reader
    /// initialization of its own.
    /// </summary>
    public class TermRelationshipObjectSimple
    {
        public string RelationshipTitle { get; set; }
        public int RelatedTermDatabaseId { get; set; }
        public int RelatedTermId { get; set; }
        public string RelatedTermTitle { get; set; }
        public int? RelatedTermTypeIconId { get; set; }
    }
}
