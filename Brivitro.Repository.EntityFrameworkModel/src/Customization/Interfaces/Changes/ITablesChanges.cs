/*
 * Read-only contract for a table change record, on top of ISCTChange: a non-nullable TableId plus
 * current and Before pairs for schema, name, object type, subtype and definition.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes
{
    public interface ITablesChanges : ISCTChange
    {
        int TableId { get; }
        string BeforeSchema { get; }
        string Schema { get; }
        string BeforeName { get; }
        string Name { get; }
        string BeforeObjectType { get; }
        string ObjectType { get; }
        string BeforeSubtype { get; }
        string Subtype { get; }
        string BeforeDefinition { get; }
        string Definition { get; }
    }
}
