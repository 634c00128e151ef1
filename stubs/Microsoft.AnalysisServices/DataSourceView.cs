// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a data source view: the tables of a data source as the database sees them.
namespace Microsoft.AnalysisServices
{
    public class DataSourceView : MajorObject
    {
        public Database Parent { get; set; }
        public System.Data.DataSet Schema { get; set; }
        public string DataSourceID { get; set; }
        public DataSource DataSource { get; set; }
    }
}
