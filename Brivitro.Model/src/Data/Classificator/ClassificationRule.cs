/*
 * Holds one classification rule: a mask name tied to a classificator, with up to five custom field
 * values, filled from a DbDataReader through DbDataReaderInitializer. GetCustomFieldValue maps a
 * field number to its property, so callers can loop over fields 1 to 5 instead of naming each one.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificationRule : IInitializable, IClassificationRule
    {
        public int? Id { get; set; }
        public int ClassificatorId { get; set; }
        public string MaskName { get; set; }
        public string CustomField_1_Value { get; set; }
        public string CustomField_2_Value { get; set; }
        public string CustomField_3_Value { get; set; }
        public string CustomField_4_Value { get; set; }
        public string CustomField_5_Value { get; set; }

        /// <summary>
        /// Value of custom field 1 to 5; null for any other number.
        /// </summary>
        public string GetCustomFieldValue(int fieldNumber)
        {
            // Example: fieldNumber 3 returns CustomField_3_Value, while 0 or 6 fall to default and
            // give null, the same result as an unset field.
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

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
