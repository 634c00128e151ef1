namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object (or an element of it, e.g. a column) that can be picked for linking to a lookup.
    /// </summary>
    public interface ISelectableObjectLinkedToLookup : IObjectLinkedToLookup
    {
        int ObjectId { get; }
        /// <summary>The element of the object (a column); null for the object itself.</summary>
        int? ElementId { get; }
        int ObjectDocumentationId { get; }
        bool IsSelected { get; set; }
    }
}
