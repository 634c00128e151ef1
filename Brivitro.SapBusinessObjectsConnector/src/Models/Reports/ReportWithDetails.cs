using System.Collections.Generic;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Combines a report summary with the details of its elements.
    /// </summary>
    public class ReportWithDetails
    {
        /// <summary>
        /// Gets the report summary.
        /// </summary>
        public ReportSummary ReportSummary { get; private set; }

        /// <summary>
        /// Gets the details of each report elements
        /// </summary>
        public List<ElementWithDetails> ElementsWithDetails { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportWithDetails"/> class.
        /// </summary>
        /// <param name="reportSummary"></param>
        /// <param name="elementsWithDetails"></param>
        public ReportWithDetails(ReportSummary reportSummary, List<ElementWithDetails> elementsWithDetails)
        {
            // The list is kept by reference, not copied, so later changes made by the caller to it
            // are seen through ElementsWithDetails.
            ReportSummary = reportSummary;
            ElementsWithDetails = elementsWithDetails;
        }
    }
}
