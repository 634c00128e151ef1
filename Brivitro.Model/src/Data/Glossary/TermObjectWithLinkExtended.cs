namespace Brivitro.Model.Data.Glossary
{
    /// <summary>
    /// A term with its link to an object as the linking grid edits it: whether the link exists
    /// (IsCurrentlyAdded), whether it is ticked now (IsSelected) and whether the row was changed.
    /// </summary>
    public class TermObjectWithLinkExtended : TermObjectWithLink
    {
        public bool IsModified { get; set; }
        public bool IsCurrentlyAdded { get; set; }
        public bool IsSelected { get; set; }
    }
}
