/*
 * Contract for a lookup entry carrying current and pre-edit values, a mapping target and a
 * read-only status character.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types.Interfaces
{
    public interface ILookupValue
    {
        int Id { get; set; }
        int LookupId { get; set; }
        string Title { get; set; }
        string Value { get; set; }
        string ValueBeforeEdit { get; set; }
        string MapTo { get; set; }
        char ValueStatus { get; }
        string Description { get; set; }
    }
}
