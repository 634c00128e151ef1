using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Represents a container for one or more formulas in an expression.
    /// </summary>
    public class Expressions
    {
        /// <summary>
        /// Gets or sets a single formula or a list of formulas contained in the expression.
        /// Use as a list if there are multiple formulas.
        /// </summary>
        [JsonPropertyName("formula")]
        public List<Formula> Formula { get; set; } = new List<Formula>();
    }
}
