// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a binding to a column of a data source view table.
namespace Microsoft.AnalysisServices
{
    public class ColumnBinding : Binding
    {
        public ColumnBinding()
        {
        }

        public ColumnBinding(string tableID, string columnID)
        {
            TableID = tableID;
            ColumnID = columnID;
        }

        public string TableID { get; set; }
        public string ColumnID { get; set; }
    }
}
