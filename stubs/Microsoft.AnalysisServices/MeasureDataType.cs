// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): the data type of a measure.
namespace Microsoft.AnalysisServices
{
    public enum MeasureDataType
    {
        Inherited,
        SmallInt,
        Integer,
        BigInt,
        Single,
        Double,
        Currency,
        Boolean,
        Date,
        WChar
    }
}
