namespace Brivitro.Model.Data.Glossary
{
    /// <summary>
    /// Adds three editing-state flags to ObjectWithDataLink, each of them false until set.
    /// </summary>
    public class ObjectWithDataLinkExtended : ObjectWithDataLink
    {
        public bool IsModified { get; set; }
        public bool IsCurrentlyAdded { get; set; }
        public bool IsSelected { get; set; }
    }
}
