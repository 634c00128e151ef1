namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipObjectExtended : TermRelationshipObject
    {
        public bool IsDeleted { get; set; }
        public bool IsModified { get; set; }
        public int RelatedTermTypeSort { get; set; }
    }
}
