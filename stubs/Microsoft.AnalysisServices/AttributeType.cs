// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): what an attribute of a dimension stands for.
namespace Microsoft.AnalysisServices
{
    public enum AttributeType
    {
        Regular,
        Account,
        Date,
        Days,
        Months,
        Years
    }
}
