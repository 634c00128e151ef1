/*
 * Read-only contract for a procedure change record, on top of ISCTChange. Schema and Name are
 * exposed only as current values, while definition, function type, object type and subtype each
 * come with a Before counterpart.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes
{
    public interface IProceduresChanges : ISCTChange
    {
        int ProcedureId { get; }
        string Schema { get; }
        string Name { get; }

        string BeforeDefinition { get; }
        string Definition { get; }
        string BeforeFunctionType { get; }
        string FunctionType { get; }
        string BeforeObjectType { get; }
        string ObjectType { get; }
        string BeforeSubtype { get; }
        string Subtype { get; }
    }
}
