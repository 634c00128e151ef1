/*
 * Builds connector-side models for QuickSight data sources, data sets, analyses and dashboards,
 * loading each kind lazily through QuickSightClientWrapper. Each property fetches its list on
 * first read, blocking on the async calls, and keeps it for the life of this instance, so later
 * changes in QuickSight are not seen. The loaders list every item and then describe each one. A
 * describe failure of a known QuickSight type becomes an entry carrying the error message instead
 * of stopping the load, while any other exception propagates out of the property. Analyses and
 * dashboards depend on the wrapper's definition-support flags, which only TestConnection clears.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.AmazonQuickSightConnector
{
    public class QuickSightResources
    {
        private readonly QuickSightClientWrapper quickSightClientWrapper;
        private List<QuickSightDataSource> dataSources;
        private List<QuickSightDataSet> dataSets;
        private List<QuickSightAnalysis> analyses;
        private List<QuickSightDashboard> dashboards;

        /// <summary>
        /// Loaded on first read; a null field means the list has not been loaded yet, so an empty
        /// list returned from QuickSight is still cached.
        /// </summary>
        public List<QuickSightDataSource> DataSources
        {
            get
            {
                if (dataSources == null)
                {
                    dataSources = GetDataSources();
                }

                return dataSources;
            }
        }

        public List<QuickSightDataSet> DataSets
        {
            get
            {
                if (dataSets == null)
                {
                    dataSets = GetDataSets();
                }

                return dataSets;
            }
        }

        public List<QuickSightAnalysis> Analyses
        {
            get
            {
                if (analyses == null)
                {
                    analyses = GetAnalyses();
                }

                return analyses;
            }
        }
        
        public List<QuickSightDashboard> Dashboards
        {
            get
            {
                if (dashboards == null)
                {
                    dashboards = GetDashboards();
                }

                return dashboards;
            }
        }

        public QuickSightResources(QuickSightClientWrapper quickSightClientWrapper)
        {
            this.quickSightClientWrapper = quickSightClientWrapper;      
        }

        /// <summary>
        /// Wraps each non-deleted data source without any per-item describe call, so a failure of
        /// the list call surfaces from .Result as an AggregateException.
        /// </summary>
        private List<QuickSightDataSource> GetDataSources()
        {
            return quickSightClientWrapper.ListDataSourcesAsync().Result
                .Select(x => new QuickSightDataSource(x)).ToList();
        }

        /// <summary>
        /// Works in two passes. The first pass describes every data set, recording failures as
        /// error entries right away and collecting successful descriptions; the second converts
        /// those descriptions. Each conversion is given the result list, so the error entries are
        /// already in it. A description that comes back null is dropped without any entry, as is a
        /// summary with no id.
        /// </summary>
        private List<QuickSightDataSet> GetDataSets()
        {
            var quickSightDataSets = new List<QuickSightDataSet>();
            var dataSetsDefinitions = new List<DataSet>();
            var allDataSets = quickSightClientWrapper.ListDataSetsAsync().Result;
            foreach (var dataSetSummary in allDataSets)
            {
                if (!string.IsNullOrEmpty(dataSetSummary?.DataSetId))
                {
                    try
                    {
                        // GetAwaiter().GetResult() rethrows the original exception rather than an
                        // AggregateException, which lets the IsCommonQuickSightException filter
                        // match the real type.
                        var dataSet = quickSightClientWrapper.DescribeDataSetAsync(dataSetSummary.DataSetId).ConfigureAwait(false).GetAwaiter().GetResult();
                        if (dataSet == null)
                        {
                            continue;
                        }
                        dataSetsDefinitions.Add(dataSet);
                    }
                    catch (Exception exc) when (IsCommonQuickSightException(exc))
                    {
                        quickSightDataSets.Add(new QuickSightDataSet(dataSetSummary, exc.Message));
                    }
                }
            }

            quickSightDataSets.AddRange(
                dataSetsDefinitions.Select(dataSet => new QuickSightDataSet(dataSet, quickSightDataSets)));
            return quickSightDataSets;
        }

        /// <summary>
        /// Skips summaries without an id. Uses the richer definition call while
        /// IsAnalysisDefinitionSupported is true and the plain describe otherwise. If
        /// TestConnection never ran and the edition lacks definitions, every analysis ends up as an
        /// error entry carrying the UnsupportedUserEditionException message.
        /// </summary>
        private List<QuickSightAnalysis> GetAnalyses()
        {
            var result = new List<QuickSightAnalysis>();            
            var analysesSummaries = quickSightClientWrapper.ListAnalysesAsync().Result;
            foreach (var analysisSummary in analysesSummaries)
            {
                if (string.IsNullOrEmpty(analysisSummary?.AnalysisId)) { continue; }
                try
                {
                    if (quickSightClientWrapper.IsAnalysisDefinitionSupported)
                    {
                        var description = quickSightClientWrapper.DescribeAnalysisDefinitionAsync(analysisSummary.AnalysisId).ConfigureAwait(false).GetAwaiter().GetResult();
                        result.Add(new QuickSightAnalysis(description, analysisSummary));
                    }
                    else
                    {
                        var description = quickSightClientWrapper.DescribeAnalysisAsync(analysisSummary.AnalysisId).ConfigureAwait(false).GetAwaiter().GetResult();
                        result.Add(new QuickSightAnalysis(description, analysisSummary));
                    }
                }
                catch (Exception exc) when (IsCommonQuickSightException(exc))
                {
                    result.Add(new QuickSightAnalysis(analysisSummary, exc.Message));
                }
            }
            
            return result;
        }

        /// <summary>
        /// Each dashboard needs the describe call; the definition call is added only while
        /// IsDashboardsDefinitionSupported is true, and otherwise the model gets a null definition.
        /// A failure in either call replaces the whole dashboard with an error entry.
        /// </summary>
        private List<QuickSightDashboard> GetDashboards()
        {
            var result = new List<QuickSightDashboard>();
            var dashboardsSummaries = quickSightClientWrapper.ListDashboardsAsync().Result;
            foreach (var dashboardSummary in dashboardsSummaries)
            {
                if (string.IsNullOrEmpty(dashboardSummary?.DashboardId)) { continue; }
                try
                {
                    // This call is inside the try block, so a known failure describing a dashboard
                    // produces an error entry instead of stopping the whole load.
                    var dashboardDescription = quickSightClientWrapper.DescribeDashboardAsync(dashboardSummary.DashboardId).ConfigureAwait(false).GetAwaiter().GetResult();
                    if (quickSightClientWrapper.IsDashboardsDefinitionSupported)
                    {
                        var dashboardDefinition = quickSightClientWrapper.DescribeDashboardDefinitionAsync(dashboardSummary.DashboardId).ConfigureAwait(false).GetAwaiter().GetResult();
                        result.Add(new QuickSightDashboard(dashboardDescription, dashboardSummary, dashboardDefinition));
                    }
                    else
                    {
                        result.Add(new QuickSightDashboard(dashboardDescription, dashboardSummary, null));
                    }
                }
                catch (Exception exc) when (IsCommonQuickSightException(exc))
                {
                    result.Add(new QuickSightDashboard(dashboardSummary, exc.Message));
                }
            }

            return result;
        }

        /// <summary>
        /// Exceptions of these types become per-item error entries; any other type, including a
        /// QuickSight exception outside this list, escapes the loader and the property that called
        /// it.
        /// </summary>
        private static bool IsCommonQuickSightException(Exception ex) =>
            ex is InvalidOperationException
            || ex is AccessDeniedException
            || ex is InternalFailureException
            || ex is ResourceNotFoundException
            || ex is ThrottlingException
            || ex is InvalidParameterValueException
            || ex is UnsupportedUserEditionException;
    }
}
