namespace Brivitro.App.ImportDescriptions.Tools
{
    /// <summary>
    /// One named value of an import row: the value the catalog holds now and the imported value
    /// that would overwrite it. The grid binds to "Name.OverwriteValue" and "Name.IsSelected".
    /// </summary>
    public class OverwriteNamedDataModel<T>
    {
        public OverwriteNamedDataModel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Value of the matched catalog object; default until the row is matched.
        /// </summary>
        public T CurrentValue { get; set; }

        public T OverwriteValue { get; set; }

        /// <summary>
        /// Whether the user chose to save the imported value.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Selected for saving and given a value by the import.
        /// </summary>
        public bool IsSelectedAndImported => IsSelected && OverwriteValue != null;

        public void ClearCurrentValue()
        {
            CurrentValue = default;
        }
    }
}
