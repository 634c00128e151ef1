/*
 * Pairs a document summary with a sequence of its report summaries, both assigned once in the
 * constructor.
 */
using System.Collections.Generic;
using Brivitro.SapBusinessObjectsConnector.Models.Reports;

namespace Brivitro.SapBusinessObjectsConnector.Models.Documents;

public class DocumentWithReports
{
    public DocumentSummary DocumentSummary { get; private set; }
    /// <summary>
    /// Kept as the given IEnumerable, so a lazy query passed in runs again on each enumeration.
    /// </summary>
    public IEnumerable<ReportSummary> ReportSummaries { get; private set; }

    public DocumentWithReports(DocumentSummary documentSummary, IEnumerable<ReportSummary> reportSummaries)
    {
        DocumentSummary = documentSummary;
        ReportSummaries = reportSummaries;
    }
}
