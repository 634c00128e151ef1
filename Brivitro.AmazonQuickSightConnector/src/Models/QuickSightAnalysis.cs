/*
 * Builds a model of one QuickSight analysis from its summary plus one of three inputs: a described
 * Analysis, an AnalysisDefinition, or a failure message. Every constructor takes the Id, name and
 * timestamps from the summary. The first two constructors fill DownstreamDataSets with data set
 * GUIDs parsed from ARNs. They also fill Columns with one-based positions in order of calculated
 * fields, sheets and visuals. The failure constructor leaves both collections empty and records
 * the error.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Factories;
using Brivitro.AmazonQuickSightConnector.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class QuickSightAnalysis
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public DateTime CreatedTime { get; private set; }
        public DateTime LastUpdatedTime { get; private set; }
        public List<QuickSightColumn> Columns { get; private set; } = new List<QuickSightColumn>();
        /// <summary>
        /// The Analysis constructor uses the GUID as both key and value. The definition constructor
        /// keys by the identifier declared in the analysis. TryAdd keeps the first entry when a key
        /// repeats.
        /// </summary>
        public Dictionary<string, string> DownstreamDataSets { get; private set; }
            = new Dictionary<string, string>();
        public bool IsDescribeFailed { get; private set; }
        public string DescribeFailedErrorMessage { get; private set; } = String.Empty;

        public QuickSightAnalysis(Analysis analysis, AnalysisSummary analysisSummary)
        {
            this.Id = analysisSummary.AnalysisId;
            this.Name = analysisSummary.Name;
            this.CreatedTime = analysisSummary.CreatedTime;
            this.LastUpdatedTime = analysisSummary.LastUpdatedTime;

            if (analysis.DataSetArns != null)
            {
                foreach (var dataSetArn in analysis.DataSetArns)
                {
                    // ARNs from which no GUID can be read are skipped.
                    var dataSetGuid = ArnHelper.GetGuid(dataSetArn);
                    if (dataSetGuid != null)
                        _ = DownstreamDataSets.TryAdd(dataSetGuid, dataSetGuid);
                }
            }
            if (analysis.Sheets != null)
            {
                // Positions start at 1 and advance only for non-null sheets, so sheets [A, null,
                // B] get positions 1 and 2.
                var columnPostion = 1;
                foreach (var sheet in analysis.Sheets)
                {
                    if (sheet == null)
                        continue;
                    Columns.Add(new QuickSightColumn(sheet, columnPostion++));
                }
            }
        }
        public QuickSightAnalysis(AnalysisDefinition analysisDefinition, AnalysisSummary analysisSummary)
        {
            this.Id = analysisSummary.AnalysisId;
            this.Name = analysisSummary.Name;
            this.CreatedTime = analysisSummary.CreatedTime;
            this.LastUpdatedTime = analysisSummary.LastUpdatedTime;

            // A null definition leaves both collections empty, because every block guards with ?.
            if (analysisDefinition?.DataSetIdentifierDeclarations != null)
            {
                foreach (var dataSetIdentifierDeclaration in analysisDefinition.DataSetIdentifierDeclarations)
                {
                    if (dataSetIdentifierDeclaration == null)
                        continue;
                    var dataSetGuid = ArnHelper.GetGuid(dataSetIdentifierDeclaration.DataSetArn);
                    if (dataSetGuid != null)
                        _ = DownstreamDataSets.TryAdd(dataSetIdentifierDeclaration.Identifier, dataSetGuid);
                }
            }
            int columnPosition = 1;
            if (analysisDefinition?.CalculatedFields != null)
            {
                // This assignment replaces Columns, so it must run before the sheet loop appends.
                // The lambda advances the shared columnPosition as ToList runs, so three
                // calculated fields take 1 to 3 and the first sheet takes 4.
                this.Columns = analysisDefinition.CalculatedFields
                    .Where(x => x != null)
                    .Select(x => new QuickSightColumn(x, columnPosition++, analysisDefinition.DataSetIdentifierDeclarations))
                    .ToList();
            }
            if (analysisDefinition?.Sheets != null)
            {
                foreach (var sheet in analysisDefinition.Sheets)
                {
                    if (sheet == null)
                        continue;
                    Columns.Add(new QuickSightColumn(sheet, columnPosition++));
                    // Visual numbering restarts at 1 for each sheet under that sheet's name.
                    // qualifiedNamePosition stays at 2, and visuals do not advance columnPosition.
                    int qualifiedNameFolderPosition = 1;
                    string qualifiedNameFolder = sheet.Name;
                    int qualifiedNamePosition = 2;

                    if (sheet.Visuals != null)
                    {
                        foreach (var visual in sheet.Visuals)
                        {
                            if (visual == null)
                                continue;
                            var columnTuple = QuickSightColumnFactory.GetQuickSightColumn(visual, qualifiedNameFolderPosition++, qualifiedNamePosition,
                                qualifiedNameFolder, sheet.SheetId);
                            // The factory can return null for a visual, and such visuals add no
                            // column.
                            if (columnTuple != null)
                                Columns.Add(columnTuple);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used when describing the analysis failed. The object keeps only the summary fields and
        /// the error message.
        /// </summary>
        public QuickSightAnalysis(AnalysisSummary analysisSummary, string errorMessage)
        {
            this.Id = analysisSummary.AnalysisId;
            this.Name = analysisSummary.Name;
            this.CreatedTime = analysisSummary.CreatedTime;
            this.LastUpdatedTime = analysisSummary.LastUpdatedTime;
            IsDescribeFailed = true;
            DescribeFailedErrorMessage = errorMessage;
        }
    }
}
