namespace Brivitro.App.ImportDescriptions.Tools
{
    /// <summary>
    /// Custom field value of an import row, named by its database field name ("field12").
    /// </summary>
    public class FieldData : OverwriteNamedDataModel<string>
    {
        public FieldData(string fieldName) : base(fieldName) { }
    }
}
