namespace Brivitro.Model.Data.Tables.Columns
{
    /// <summary>
    /// A field as used on a report sheet (Tableau); Formula, when not empty, marks it as calculated.
    /// </summary>
    public class SheetFieldInstance
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Typename { get; set; }
        public string Formula { get; set; }
        public int Position { get; set; }
        public int Level { get; set; }
        public string Path { get; set; }
        public string ParentId { get; set; }
        public string TableId { get; set; }

        /// <summary>
        /// The data source the field is read from.
        /// </summary>
        public SheetFieldInstanceDatasource Datasource { get; set; }
    }
}
