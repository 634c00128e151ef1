/*
 * Wraps the QuickSight and S3 clients using one account, key pair and region read from a
 * connection string, and exposes paged list calls, single-item describe calls and manifest
 * loading. Each list method sends a request and then, unless firstPageOnly is set, reuses the same
 * request object with each returned NextToken, appending every page to the first page's list.
 * TestConnection tries each list and describe call once and gathers the permissions that were
 * denied. As a side effect it can clear the two definition-support flags, which
 * QuickSightResources reads to choose its describe calls, so those flags reflect the edition only
 * after TestConnection has run.
 */
using Amazon;
using Amazon.QuickSight;
using Amazon.QuickSight.Model;
using Newtonsoft.Json;
using Brivitro.AmazonQuickSightConnector.Exceptions;
using Brivitro.AmazonQuickSightConnector.Models;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.AmazonQuickSightConnector
{
    public class QuickSightClientWrapper
    {
        /// <summary>
        /// Each test asks for only one item per list, since TestConnection needs just one id to try
        /// the matching describe calls.
        /// </summary>
        private const int TEST_LIMIT = 1;

        private readonly AmazonQuickSightClient quickSightClient;
        private readonly QuickSightCredentials credentials;
        private readonly S3ClientWrapper s3Client;
        /// <summary>
        /// Starts true and is set false only by HandleAmazonQuickSightException, when
        /// TestConnection's DescribeAnalysisDefinition test fails with
        /// UnsupportedUserEditionException; QuickSightResources then falls back to
        /// DescribeAnalysis.
        /// </summary>
        public bool IsAnalysisDefinitionSupported { get; private set; } = true;
        /// <summary>
        /// Follows the same rule as the analysis flag, for the DescribeDashboardDefinition test;
        /// when false, QuickSightResources builds dashboards without a definition.
        /// </summary>
        public bool IsDashboardsDefinitionSupported { get; private set; } = true;

        /// <summary>
        /// Reads region, aws_account_id, access_key_id and secret_access_key from the builder; the
        /// DbConnectionStringBuilder indexer throws ArgumentException when a key is absent, so all
        /// four must be present. The same key pair and region feed both service clients and the
        /// stored credentials.
        /// </summary>
        public QuickSightClientWrapper(DbConnectionStringBuilder connectionStringBuilder)
        {
            var regionEndpoint = RegionEndpoint.GetBySystemName(connectionStringBuilder["region"].ToString());
            var awsAccountId = connectionStringBuilder["aws_account_id"].ToString();
            var accessKeyId = connectionStringBuilder["access_key_id"].ToString();
            var secretAccessKey = connectionStringBuilder["secret_access_key"].ToString();

            credentials = new QuickSightCredentials(awsAccountId, accessKeyId,
                    secretAccessKey, regionEndpoint);
            quickSightClient = new AmazonQuickSightClient(accessKeyId, secretAccessKey, regionEndpoint);
            s3Client = new S3ClientWrapper(accessKeyId, secretAccessKey, regionEndpoint);
        }

        /// <summary>
        /// Returns the combined pages without data sources whose status is DELETED; with
        /// firstPageOnly true, at most maxResults items come back from a single call.
        /// </summary>
        public async Task<List<DataSource>> ListDataSourcesAsync(int maxResults = 100, bool firstPageOnly = false)
        {
            ListDataSourcesRequest listDataSourcesRequest = new()
            {
                AwsAccountId = credentials.AwsAccountId,
                MaxResults = maxResults
            };

            var listDataSourcesResult = await quickSightClient.ListDataSourcesAsync(listDataSourcesRequest);
            var dataSources = listDataSourcesResult.DataSources;

            // An empty or null NextToken marks the last page. For example, 250 data sources with
            // maxResults 100 take three calls returning 100, 100 and 50.
            while (!firstPageOnly && !string.IsNullOrEmpty(listDataSourcesResult.NextToken))
            {
                listDataSourcesRequest.NextToken = listDataSourcesResult.NextToken;
                listDataSourcesResult = await quickSightClient.ListDataSourcesAsync(listDataSourcesRequest);
                dataSources.AddRange(listDataSourcesResult.DataSources);
            }

            return dataSources.Where(x => x.Status != ResourceStatus.DELETED).ToList();
        }

        /// <summary>
        /// Uses the same paging as ListDataSourcesAsync, but returns the pages as they are, with no
        /// status filter.
        /// </summary>
        public async Task<List<DataSetSummary>> ListDataSetsAsync(int maxResults = 100, bool firstPageOnly = false)
        {
            ListDataSetsRequest listDataSetsRequest = new()
            {
                AwsAccountId = credentials.AwsAccountId,
                MaxResults = maxResults
            };

            var listDataSetsResult = await quickSightClient.ListDataSetsAsync(listDataSetsRequest);
            var dataSets = listDataSetsResult.DataSetSummaries;

            while (!firstPageOnly && !string.IsNullOrEmpty(listDataSetsResult.NextToken))
            {
                listDataSetsRequest.NextToken = listDataSetsResult.NextToken;
                listDataSetsResult = await quickSightClient.ListDataSetsAsync(listDataSetsRequest);
                dataSets.AddRange(listDataSetsResult.DataSetSummaries);
            }

            return dataSets;
        }

        /// <summary>
        /// Uses the same paging as ListDataSourcesAsync; analyses with status DELETED are dropped
        /// from the combined pages.
        /// </summary>
        public async Task<List<AnalysisSummary>> ListAnalysesAsync(int maxResults = 100, bool firstPageOnly = false)
        {
            var listAnalysesRequest = new ListAnalysesRequest()
            {
                AwsAccountId = credentials.AwsAccountId,
                MaxResults = maxResults
            };

            var listAnalysesResult = await quickSightClient.ListAnalysesAsync(listAnalysesRequest);
            var analyses = listAnalysesResult.AnalysisSummaryList;

            while (!firstPageOnly && !string.IsNullOrEmpty(listAnalysesResult.NextToken))
            {
                listAnalysesRequest.NextToken = listAnalysesResult.NextToken;
                listAnalysesResult = await quickSightClient.ListAnalysesAsync(listAnalysesRequest);
                analyses.AddRange(listAnalysesResult.AnalysisSummaryList);
            }

            return analyses.Where(x => x.Status != ResourceStatus.DELETED).ToList();
        }

        /// <summary>
        /// Uses the same paging as ListDataSetsAsync; dashboards are returned without any status
        /// filter.
        /// </summary>
        public async Task<List<DashboardSummary>> ListDashboardsAsync(int maxResults = 100, bool firstPageOnly = false)
        {
            var listDashboardsRequest = new ListDashboardsRequest()
            {
                AwsAccountId = credentials.AwsAccountId,
                MaxResults = maxResults
            };

            var listDashboardsResult = await quickSightClient.ListDashboardsAsync(listDashboardsRequest);
            var dashboards = listDashboardsResult.DashboardSummaryList;

            while (!firstPageOnly && !string.IsNullOrEmpty(listDashboardsResult.NextToken))
            {
                listDashboardsRequest.NextToken = listDashboardsResult.NextToken;
                listDashboardsResult = await quickSightClient.ListDashboardsAsync(listDashboardsRequest);
                dashboards.AddRange(listDashboardsResult.DashboardSummaryList);
            }

            return dashboards;
        }

        public async Task<DataSet> DescribeDataSetAsync(string dataSetId)
        {
            DescribeDataSetRequest describeDataSetRequest = new()
            {
                AwsAccountId = credentials.AwsAccountId,
                DataSetId = dataSetId,
            };
            var describeDataSetResult = await quickSightClient.DescribeDataSetAsync(describeDataSetRequest);
            var dataSet = describeDataSetResult.DataSet;
            return dataSet;
        }

        public async Task<Analysis> DescribeAnalysisAsync(string analysisId)
        {
            var describeAnalysisRequest = new DescribeAnalysisRequest()
            {
                AwsAccountId = credentials.AwsAccountId,
                AnalysisId = analysisId
            };
            var describeAnalysisResult = await quickSightClient.DescribeAnalysisAsync(describeAnalysisRequest);
            var analysis = describeAnalysisResult.Analysis;
            return analysis;
        }

        /// <summary>
        /// Returns only the definition part of the response; editions without definition support
        /// reject this call with UnsupportedUserEditionException, which TestConnection turns into a
        /// cleared flag.
        /// </summary>
        public async Task<AnalysisDefinition> DescribeAnalysisDefinitionAsync(string analysisId)
        {
            var describeAnalysisDefinitionRequest = new DescribeAnalysisDefinitionRequest()
            {
                AwsAccountId = credentials.AwsAccountId,
                AnalysisId = analysisId
            };

            var describeAnalysisDefinitionResult = await quickSightClient.DescribeAnalysisDefinitionAsync(describeAnalysisDefinitionRequest);
            var analysisDefinition = describeAnalysisDefinitionResult.Definition;
            return analysisDefinition;
        }

        public async Task<Dashboard> DescribeDashboardAsync(string dashboardId)
        {
            var describeDasboardRequest = new DescribeDashboardRequest()
            {
                AwsAccountId = credentials.AwsAccountId,
                DashboardId = dashboardId
            };
            var describeDasboardResponse = await quickSightClient.DescribeDashboardAsync(describeDasboardRequest);           
            var dashboard = describeDasboardResponse.Dashboard;
            return dashboard;
        }

        /// <summary>
        /// The dashboard counterpart of DescribeAnalysisDefinitionAsync, returning the version
        /// definition; the same edition rule applies through IsDashboardsDefinitionSupported.
        /// </summary>
        public async Task<DashboardVersionDefinition> DescribeDashboardDefinitionAsync(string dashboardId)
        {
            var describeDashboardDefinitionRequest = new DescribeDashboardDefinitionRequest()
            {
                AwsAccountId = credentials.AwsAccountId,
                DashboardId = dashboardId
            };
            var describeDashboardDefinitionResponse = await quickSightClient.DescribeDashboardDefinitionAsync(describeDashboardDefinitionRequest);
            var dashboardDefinition = describeDashboardDefinitionResponse.Definition;
            return dashboardDefinition;
        }

        /// <summary>
        /// Downloads the manifest object from S3 and deserializes its JSON into Manifest. Any
        /// failure, whether a missing object, denied access or malformed JSON, is swallowed and
        /// yields null, as does an empty object, so callers must check for null.
        /// </summary>
        public async Task<Manifest> GetManifest(ManifestFileLocation manifestFileLocation)
        {
            try
            {
                var manifestString = await s3Client.GetS3ObjectAsync(manifestFileLocation.Bucket, manifestFileLocation.Key);
                if (string.IsNullOrEmpty(manifestString))
                {
                    return null;
                }

                var manifest = JsonConvert.DeserializeObject<Manifest>(manifestString);
                return manifest;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the tests in a fixed order. Each list call comes first because its first item
        /// supplies the id for the describe calls, so when a list is denied or returns nothing, the
        /// related describe permissions are not tested. Denied calls are collected and thrown
        /// together at the end. For example, if ListAnalyses and DescribeDashboardDefinition are
        /// both denied, the exception names both, and the analysis describe calls are skipped.
        /// </summary>
        public async Task TestConnection()
        {
            var missingPermissions = new List<string>();

            // The list call runs inside HandlePermission, so a denied list call is collected and
            // leaves the list empty.
            List<DataSetSummary> dataSets = new();
            await HandlePermission(async () => dataSets = await ListDataSetsAsync(TEST_LIMIT, firstPageOnly: true), "ListDataSets");

            var firstDataSet = dataSets.FirstOrDefault();
            // The null-conditional handles an empty result: with no data sets, firstDataSet is
            // null and the describe test is skipped.
            if (!string.IsNullOrWhiteSpace(firstDataSet?.DataSetId))
            {
                await HandlePermission(() => DescribeDataSetAsync(firstDataSet.DataSetId), "DescribeDataSet");
            }

            List<AnalysisSummary> analyses = new();
            await HandlePermission(async () => analyses = await ListAnalysesAsync(TEST_LIMIT, firstPageOnly: true), "ListAnalyses");

            var firstAnalysis = analyses.FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(firstAnalysis?.AnalysisId))
            {
                await HandlePermission(() => DescribeAnalysisAsync(firstAnalysis.AnalysisId), "DescribeAnalysis");
                await HandlePermission(() => DescribeAnalysisDefinitionAsync(firstAnalysis.AnalysisId), "DescribeAnalysisDefinition");
            }

            List<DashboardSummary> dashboards = new();
            await HandlePermission(async () => dashboards = await ListDashboardsAsync(TEST_LIMIT, true), "ListDashboards");

            var firstDashboard = dashboards.FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(firstDashboard?.DashboardId))
            {
                await HandlePermission(() => DescribeDashboardAsync(firstDashboard.DashboardId), "DescribeDashboard");
                await HandlePermission(() => DescribeDashboardDefinitionAsync(firstDashboard.DashboardId), "DescribeDashboardDefinition");
            }

            // Thrown only after every test has run, so a single call reports all missing
            // permissions at once.
            if (missingPermissions.Any())
            {
                throw new MissingPermissionsAmazonQuickSightException(missingPermissions);
            }

            // A local function that closes over missingPermissions. AccessDeniedException is a
            // subtype of AmazonQuickSightException, so it must be caught first. Other QuickSight
            // errors go to HandleAmazonQuickSightException, and any non-QuickSight exception
            // leaves TestConnection.
            async Task HandlePermission(Func<Task> action, string permission)
            {
                try
                {
                    await action();
                }
                catch (AccessDeniedException)
                {
                    missingPermissions.Add(permission);
                }
                catch (AmazonQuickSightException exc)
                {
                    HandleAmazonQuickSightException(exc, permission);
                }
            }
        }

        /// <summary>
        /// Absorbs UnsupportedUserEditionException only for the two definition tests, clearing the
        /// matching flag so later loads use the non-definition calls. For any other error code or
        /// permission name, the exception is rethrown and ends TestConnection.
        /// </summary>
        private void HandleAmazonQuickSightException(AmazonQuickSightException ex, string permission)
        {
            if (ex.ErrorCode == "UnsupportedUserEditionException")
            {
                if (permission == "DescribeAnalysisDefinition")
                {
                    IsAnalysisDefinitionSupported = false;
                    return;
                }
                else if (permission == "DescribeDashboardDefinition")
                {
                    IsDashboardsDefinitionSupported = false;
                    return;
                }
            }

            throw ex;
        }
    }
}
