/*
 * Bundles a document summary with its variables and reports, each held in a string-keyed
 * dictionary and set once through the constructor.
 */
using System.Collections.Generic;
using Brivitro.SapBusinessObjectsConnector.Models.Reports;
using Brivitro.SapBusinessObjectsConnector.Models.Variables;

namespace Brivitro.SapBusinessObjectsConnector.Models.Documents;

public class DocumentWithDetails
{
    public DocumentSummary DocumentSummary { get; private set; }
    public Dictionary<string, VariableWithDetails> VariablesWithDetails { get; private set; }
    public Dictionary<string, ReportWithDetails> ReportsWithDetails { get; private set; }

    /// <summary>
    /// The given references are stored as they are, with no null checks, so callers own and share
    /// these dictionaries.
    /// </summary>
    public DocumentWithDetails(DocumentSummary documentSummary, Dictionary<string, VariableWithDetails> variablesWithDetails, Dictionary<string, ReportWithDetails> reportsWithDetails)
    {
        DocumentSummary = documentSummary;
        VariablesWithDetails = variablesWithDetails;
        ReportsWithDetails = reportsWithDetails;
    }
}
