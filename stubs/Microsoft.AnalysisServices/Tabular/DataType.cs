// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): the data types of columns. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public enum DataType { Automatic = 1, String = 2, Int64 = 6, Double = 8, DateTime = 9, Decimal = 10, Boolean = 11, Binary = 17, Unknown = 19, Variant = 20 }
}
