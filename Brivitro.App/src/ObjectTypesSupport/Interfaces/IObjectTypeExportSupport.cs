/*
 * Per-object-type export flags: whether export and PDF export apply, two label strings, and export
 * as a domain or area link.
 */
namespace Brivitro.App.ObjectTypesSupport.Interfaces
{
    public interface IObjectTypeExportSupport
    {
        bool SupportsExport { get; }
        bool SupportsPDFExport { get; }
        string ExportTypeLabel { get; }
        string ExportMenuType { get; }
        bool CanBeExportedAsDomainOrAreaLink { get; }
    }
}
