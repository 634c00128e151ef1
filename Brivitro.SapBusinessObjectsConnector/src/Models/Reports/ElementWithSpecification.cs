namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Pairs a report element with its specification.
    /// </summary>
    public class ElementWithSpecification
    {
        /// <summary>
        /// Gets or sets the generic element (for example ElementExpression, ElementAxe, ElementMeasure)
        /// that corresponds to a column, formula, or other element even parameter in the report.
        /// </summary>
        public Element Element { get; set; }

        /// <summary>
        /// Gets or sets the detailed specification of the element, which defines how the element is constructed;
        /// for example, the expression composed of variables, operators, and formulas with details.
        /// </summary>
        public ElementSpecification Specification { get; set; }
    }
}
