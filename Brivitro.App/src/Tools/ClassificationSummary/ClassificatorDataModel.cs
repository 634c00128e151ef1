using System;

namespace Brivitro.App.Tools.ClassificationSummary
{
    /// <summary>
    /// One column found by a classification run, with what the run found for each of the
    /// classificator's field slots (numbered 1 to 5): the repository column of the slot's custom
    /// field, the column's current value there and the value to write.
    /// </summary>
    public class ClassificatorDataModel
    {
        /// <summary>
        /// A classificator has custom fields numbered 1 to 5.
        /// </summary>
        public const int FieldsCount = 5;

        private readonly string[] fieldsDBNames = new string[FieldsCount];
        private readonly string[] fieldsCurrentValues = new string[FieldsCount];
        private readonly string[] fieldsUpdateValues = new string[FieldsCount];

        public int ColumnId { get; set; }
        public int DatabaseId { get; set; }

        /// <summary>
        /// Whether the user ticked the row for saving.
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Set once the row's values are written to the repository.
        /// </summary>
        public bool IsSaved { get; private set; }

        /// <summary>
        /// Sets what the run found for the slot: the custom field's repository column (e.g.
        /// "field3"), the column's current value and the value to write (null when none was found).
        /// </summary>
        public void SetField(int fieldNumber, string fieldDBName, string currentValue, string updateValue)
        {
            int index = GetIndex(fieldNumber);
            fieldsDBNames[index] = fieldDBName;
            fieldsCurrentValues[index] = currentValue;
            fieldsUpdateValues[index] = updateValue;
        }

        public string GetFieldDBName(int fieldNumber) => fieldsDBNames[GetIndex(fieldNumber)];

        public string GetFieldCurrentValue(int fieldNumber) => fieldsCurrentValues[GetIndex(fieldNumber)];

        public string GetFieldUpdateValue(int fieldNumber) => fieldsUpdateValues[GetIndex(fieldNumber)];

        /// <summary>
        /// A slot is saved when it has a custom field and a found value that differs from the
        /// column's current one.
        /// </summary>
        public bool IsFieldForSaving(int fieldNumber)
        {
            return !string.IsNullOrEmpty(GetFieldDBName(fieldNumber))
                && GetFieldUpdateValue(fieldNumber) != null
                && !string.Equals(GetFieldUpdateValue(fieldNumber), GetFieldCurrentValue(fieldNumber), StringComparison.Ordinal);
        }

        /// <summary>
        /// Called once the row is written: the written values become the current ones and the row
        /// is no longer ticked.
        /// </summary>
        public void SavingCompleted()
        {
            for (int i = 0; i < FieldsCount; i++)
            {
                if (IsFieldForSaving(i + 1))
                {
                    fieldsCurrentValues[i] = fieldsUpdateValues[i];
                }
            }
            IsChecked = false;
            IsSaved = true;
        }

        private static int GetIndex(int fieldNumber) => fieldNumber - 1;
    }
}
