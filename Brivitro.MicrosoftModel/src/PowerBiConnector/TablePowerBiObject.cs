namespace Brivitro.PowerBiConnector
{
    /// <summary>
    /// A table of a Power BI dataset or dataflow that is not read from the dataset's own metadata
    /// (a table of an Analysis Services source, an XMLA table, a dataflow entity); the name is
    /// qualified with its dataset or dataflow ("dataset.table").
    /// </summary>
    public class TablePowerBiObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ExternalId { get; set; }
    }
}
