namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// One custom field an import fills: FieldName is both the repository field ("field3") and the
    /// column of the import query that carries its value; ColumnIndex is its one-based position.
    /// </summary>
    public class SynchronizeCustomFieldData
    {
        public SynchronizeCustomFieldData(string title, string fieldName, int columnIndex, bool? isOverridingNormalField)
        {
            Title = title;
            FieldName = fieldName;
            ColumnIndex = columnIndex;
            IsOverridingNormalField = isOverridingNormalField == true;
        }

        public string Title { get; }

        public string FieldName { get; }

        public int ColumnIndex { get; }

        /// <summary>
        /// The field takes the place of a standard field (for example the description) in the import.
        /// </summary>
        public bool IsOverridingNormalField { get; }
    }
}
