/*
 * Contract for a classificator whose custom field settings are read by field number rather than by
 * named property, plus UsedFields listing the fields in use.
 */
namespace Brivitro.Model.Data.Classificator
{
    public interface IClassificatorModel
    {
        int? Id { get; set; }
        string Title { get; set; }
        string DisplayName { get; set; }
        string Description { get; set; }
        string DescriptionPlain { get; set; }
        string DescriptionSearch { get; set; }
        int? GetFieldClassId(int fieldNumber);
        string GetFieldName(int fieldNumber);
        /// <summary>
        /// The custom fields the classificator uses.
        /// </summary>
        System.Collections.Generic.IEnumerable<ClassificatorCustomField> UsedFields { get; }
        string GetFieldDefinition(int fieldNumber);
        /// <summary>
        /// The ProfilingDisabledType argument chooses which of the field's profiling-disabled
        /// settings is returned.
        /// </summary>
        string GetFieldProfilingDisabled(int fieldNumber, ProfilingDisabledType profilingDisabledType);
    }
}
