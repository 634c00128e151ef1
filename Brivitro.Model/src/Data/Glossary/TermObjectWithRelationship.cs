namespace Brivitro.Model.Data.Glossary
{
    /// <summary>
    /// Extends TermObject with the fields of one relationship; every id is nullable and stays null
    /// until it is set.
    /// </summary>
    public class TermObjectWithRelationship : TermObject
    {
        public int? RelationshipId { get; set; }
        public int? RelationshipSourceTermId { get; set; }
        public int? RelationshipDestinationTermId { get; set; }
        public int? RelationshipTypeId { get; set; }
        public string RelationshipDescription { get; set; }
    }
}
