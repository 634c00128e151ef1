namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipObjectExtended : TermRelationshipObject
    {
        public bool IsDeleted { get; set; }
        public bool IsModified { get; set; }
        public int RelatedTermTypeSort { get; set; }
        /// <summary>
        /// Title of the term whose relationships are shown.
        /// </summary>
        public string CurrentTermTitle { get; set; }
        /// <summary>
        /// Type title of the term whose relationships are shown (e.g. Business term).
        /// </summary>
        public string CurrentTermType { get; set; }
        /// <summary>
        /// Type title of the related term.
        /// </summary>
        public string RelatedTermType { get; set; }
    }
}
