using Microsoft.AnalysisServices;

namespace Brivitro.App.Data.SsasMultidimensional.Model
{
    /// <summary>
    /// An attribute of a dimension together with the expression of the data source view column it
    /// is bound to, when that column is computed.
    /// </summary>
    public class AttributeColumn
    {
        public AttributeColumn(DimensionAttribute dimensionAttribute, string computedColumnExpression)
        {
            DimensionAttribute = dimensionAttribute;
            ComputedColumnExpression = computedColumnExpression;
        }

        public DimensionAttribute DimensionAttribute { get; }

        public string ComputedColumnExpression { get; }
    }
}
