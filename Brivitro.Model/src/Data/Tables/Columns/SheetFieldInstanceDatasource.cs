namespace Brivitro.Model.Data.Tables.Columns
{
    /// <summary>
    /// The data source a report sheet field (Tableau) is read from, as the metadata API names it.
    /// </summary>
    public class SheetFieldInstanceDatasource
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
