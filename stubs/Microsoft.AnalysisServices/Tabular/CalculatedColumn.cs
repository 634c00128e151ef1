// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a column computed by a DAX expression. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class CalculatedColumn : Column
    {
        public CalculatedColumn() { Type = ColumnType.Calculated; }
        public string Expression { get; set; }
    }
}
