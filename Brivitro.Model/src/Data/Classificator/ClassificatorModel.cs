using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Data.Classificator
{
    /// <summary>
    /// A classificator with its custom fields, each addressed by its number (1 to 5).
    /// </summary>
    public class ClassificatorModel : IClassificatorModel
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public List<ClassificatorCustomField> Fields { get; } = new List<ClassificatorCustomField>();

        /// <summary>
        /// The custom fields the classificator uses: all its fields.
        /// </summary>
        public virtual IEnumerable<ClassificatorCustomField> UsedFields => Fields;

        /// <summary>
        /// Null when the classificator has no field with the number.
        /// </summary>
        public int? GetFieldClassId(int fieldNumber)
        {
            return GetField(fieldNumber)?.CustomFieldClassId;
        }

        public string GetFieldName(int fieldNumber)
        {
            return GetField(fieldNumber)?.Title;
        }

        public string GetFieldDefinition(int fieldNumber)
        {
            return GetField(fieldNumber)?.Definition;
        }

        /// <summary>
        /// The field's comma-separated values for which that kind of profiling is disabled; null
        /// when the classificator has no field with the number.
        /// </summary>
        public string GetFieldProfilingDisabled(int fieldNumber, ProfilingDisabledType profilingDisabledType)
        {
            ClassificatorCustomField field = GetField(fieldNumber);
            if (field == null)
            {
                return null;
            }
            return profilingDisabledType == ProfilingDisabledType.Distribution ? field.ProfilingDistributionDisabled : field.ProfilingValuesDisabled;
        }

        private ClassificatorCustomField GetField(int fieldNumber)
        {
            return Fields.FirstOrDefault(x => x.Number == fieldNumber);
        }
    }
}
