/*
 * Read-only contract for a parameter change record, on top of ISCTChange: identifiers and name,
 * plus current and Before pairs for data length, data type, ordinal position and parameter mode.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes
{
    public interface IParametersChanges : ISCTChange
    {
        int ParameterId { get; }
        int? ProcedureId { get; }
        int? ReportId { get; }
        string Name { get; }
        string BeforeDataLength { get; }
        string DataLength { get; }
        string BeforeDatatype { get; }
        string Datatype { get; }
        int? BeforeOrdinalPosition { get; }
        int OrdinalPosition { get; }
        string BeforeParameterMode { get; }
        string ParameterMode { get; }
    }
}
