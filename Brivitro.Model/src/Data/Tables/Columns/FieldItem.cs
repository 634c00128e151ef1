namespace Brivitro.Model.Data.Tables.Columns
{
    /// <summary>
    /// A dimension or measure used by a visual object (Qlik Sense); Type is "dimension" or
    /// "measure" and SourceName the expression or field it reads.
    /// </summary>
    public class FieldItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string SourceName { get; set; }
    }
}
