namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Combines an element with its XML specification details.
    /// </summary>
    public class ElementWithDetails
    {
        /// <summary>
        /// The JSON element representing the report column.
        /// </summary>
        public Element Element { get; private set; }

        /// <summary>
        /// The corresponding XML specification for the element.
        /// </summary>
        public ElementSpecification ElementSpecification { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementWithDetails"/> class.
        /// </summary>
        /// <param name="element">The report column element.</param>
        /// <param name="elementSpecification">The XML wire element.</param>
        public ElementWithDetails(Element element, ElementSpecification elementSpecification)
        {
            // Both values are stored exactly as passed with no null check, so either may be null
            // and readers must handle a missing element or specification.
            Element = element;
            ElementSpecification = elementSpecification;
        }
    }
}
