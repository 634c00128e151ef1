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
        public bool ProfilingDistributionDisabled { get; set; }
        public bool ProfilingValuesDisabled { get; set; }
        /// <summary>
        /// Column of the classification rules that holds this field's value, e.g. "custom_field_1_value".
        /// </summary>
        public string ValueFieldName { get; set; }
        public int? CustomFieldClassId { get; set; }
        public string CustomFieldFieldName { get; set; }
    }
}
