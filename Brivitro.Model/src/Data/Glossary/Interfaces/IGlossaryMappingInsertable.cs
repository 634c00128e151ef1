namespace Brivitro.Model.Data.Glossary.Interfaces
{
    /// <summary>
    /// Contract for mapping values: a term id that may be null, the target object's id and type,
    /// and an optional element.
    /// </summary>
    public interface IGlossaryMappingInsertable
    {
        int? TermId { get; set; }
        int ObjectId { get; set; }
        string ObjectType { get; set; }
        int? ElementId { get; set; }
        string ElementType { get; set; }
    }
}
