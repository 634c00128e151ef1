/*
 * Describes one documentation custom field: its name, two extended property strings, ID, ordinal
 * position and extended custom field row.
 */
using Brivitro.DataProcessing.CustomFields;
namespace Brivitro.Import.Interfaces;

public interface IDocumentationCustomFieldRow
{
    string FieldName { get; }
    string ExtendedPropertyForQueries { get; }
    int CustomFieldId { get; }
    int OrdinalPosition { get; }
    string ExtendedProperty { get; }
    CustomFieldRowExtended CustomField { get; }
}
