using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Data.Classificator
{
    /// <summary>
    /// One of a classificator's custom fields.
    /// </summary>
    public class ClassificatorCustomField
    {
        public int Number { get; set; }
        public int? Id { get; set; }
        public string Title { get; set; }
        public string Definition { get; set; }
        /// <summary>
        /// Comma-separated values of the field for which distribution profiling is disabled.
        /// </summary>
        public string ProfilingDistributionDisabled { get; set; }
        /// <summary>
        /// Comma-separated values of the field for which values profiling is disabled.
        /// </summary>
        public string ProfilingValuesDisabled { get; set; }
        /// <summary>
        /// ProfilingDistributionDisabled as its trimmed, non-empty values.
        /// </summary>
        public IEnumerable<string> ProfilingDistributionDisabledSplitted => Split(ProfilingDistributionDisabled);
        /// <summary>
        /// ProfilingValuesDisabled as its trimmed, non-empty values.
        /// </summary>
        public IEnumerable<string> ProfilingValuesDisabledSplitted => Split(ProfilingValuesDisabled);
        /// <summary>
        /// Column of the classification rules that holds this field's value, e.g. "custom_field_1_value".
        /// </summary>
        public string ValueFieldName { get; set; }
        public int? CustomFieldClassId { get; set; }
        public string CustomFieldFieldName { get; set; }
        /// <summary>
        /// Code of the field's custom field class ("CLASSIFICATION", "DOMAIN").
        /// </summary>
        public string CustomFieldClassCode { get; set; }
        /// <summary>
        /// Whether the field holds the classification itself (its class is CLASSIFICATION); a
        /// classificator has exactly one such field.
        /// </summary>
        public bool IsClassificatorCustomFieldClass => string.Equals(CustomFieldClassCode, "CLASSIFICATION", System.StringComparison.OrdinalIgnoreCase);

        private static IEnumerable<string> Split(string values)
        {
            return (values ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
        }
    }
}
