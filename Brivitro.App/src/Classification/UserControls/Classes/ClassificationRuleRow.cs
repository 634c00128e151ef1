using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Enums;

namespace Brivitro.App.Classification.UserControls.Classes
{
    /// <summary>
    /// One rule of a classificator (a mask and the values it gives the custom fields) as the
    /// classificator editor edits it. A new rule has id 0.
    /// </summary>
    public class ClassificationRuleRow : IClassificationRule
    {
        public ManagingRowsEnum.ManagingRows RowState { get; set; } = ManagingRowsEnum.ManagingRows.Unchanged;

        public int Id { get; set; }
        public int ClassificatorId { get; set; }
        public string MaskName { get; set; }
        public string CustomField_1_Value { get; set; }
        public string CustomField_2_Value { get; set; }
        public string CustomField_3_Value { get; set; }
        public string CustomField_4_Value { get; set; }
        public string CustomField_5_Value { get; set; }

        int? IClassificationRule.Id { get => Id; set => Id = value ?? 0; }

        /// <summary>
        /// The value the rule gives field 1 to 5; null for another number.
        /// </summary>
        public string GetCustomFieldValue(int fieldNumber)
        {
            switch (fieldNumber)
            {
                case 1: return CustomField_1_Value;
                case 2: return CustomField_2_Value;
                case 3: return CustomField_3_Value;
                case 4: return CustomField_4_Value;
                case 5: return CustomField_5_Value;
                default: return null;
            }
        }
    }
}
