/*
 * Exposes documentation custom field rows as arrays: one holding all fields, and one for each
 * object kind, namely tables, program objects, reports, columns, parameters, relations, keys,
 * triggers and lineage.
 */
namespace Brivitro.Import.Interfaces;

public interface IObjectsCustomFields
{
    IDocumentationCustomFieldRow[] AllCustomFields { get; }
    IDocumentationCustomFieldRow[] TableObjectsCustomFields { get; }
    IDocumentationCustomFieldRow[] ProgramObjectsCustomFields { get; }
    IDocumentationCustomFieldRow[] ReportsCustomFields { get; }
    IDocumentationCustomFieldRow[] ColumnsCustomFields { get; }
    IDocumentationCustomFieldRow[] ParametersCustomFields { get; }
    IDocumentationCustomFieldRow[] RelationsCustomFields { get; }
    IDocumentationCustomFieldRow[] KeysCustomFields { get; }
    IDocumentationCustomFieldRow[] TriggersCustomFields { get; }
    IDocumentationCustomFieldRow[] LineageCustomFields { get; }
}
