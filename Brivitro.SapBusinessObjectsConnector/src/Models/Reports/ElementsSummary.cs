using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Represents the top-level summary container for all report elements/components in an SAP Business Objects document.
    /// This class serves as the polymorphic container that can hold various types of report elements (formulas, axes, measures, etc.).
    /// Maps directly to the XML structure where an element can contain different types of report components.
    /// </summary>
    public class ElementsSummary
    {
        /// <summary>
        /// The collection of report elements contained in this summary.
        /// JSON property name "element" maps to XML structure where elements are contained in an "element" wrapper.
        /// This is a polymorphic collection that can hold formulas, axes, measures, variables, and other report components.
        /// </summary>
        [JsonPropertyName("element")]
        public IEnumerable<Element> Element { get; set; }
    }
}
