/*
 * Connects to a Reporting Services server through its ReportingService2010 SOAP endpoint and to
 * its web portal over HTTP, and builds an SSRSModel describing the catalog. The constructors
 * choose binding security from the server URL and either the process's Windows credentials or an
 * explicit username and password. The configured SOAP client is stored once and reused by every
 * call, and CreateClientHttp reads its stored username to authenticate HTTP requests the same way.
 * GetSSRSModel lists the whole catalog, then resolves shared data sources, shared data sets,
 * reports and Power BI reports in that order, because each later stage looks up items the earlier
 * ones kept. SOAP faults surface as SSRSException, while malformed definition XML is logged and
 * recorded so the build continues.
 */
using Brivitro.Log.Error;
using Brivitro.MicrosoftModel.PowerBiModel;
using Brivitro.MicrosoftModel.SSRSModel;
using Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using DataSet = Brivitro.MicrosoftModel.SSRSModel.Models.Reports.DataSet;
using Models = Brivitro.MicrosoftModel.SSRSModel.Models;
using PbixReportData = Brivitro.MicrosoftModel.PowerBiModel.Models.PbixReportData;
using Report = Brivitro.MicrosoftModel.PowerBiModel.Models.Report;
using SharedDataSetCatalogItem = Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems.SharedDataSetCatalogItem;

namespace Brivitro.SSRSConnector
{
    /// <summary>
    /// One instance holds one configured SOAP client, and every public method sends its calls
    /// through it with the same header object.
    /// </summary>
    public class WcfApiClient
    {
        /// <summary>
        /// Set only by the constructors. CreateClientHttp reads its ClientCredentials to decide how
        /// the HTTP client authenticates.
        /// </summary>
        public ReportingService2010SoapClient ReportingService2010SoapClient { get; private set; }
        /// <summary>
        /// Passed to SSRSModel and used as the base of the Power BI content URLs built in
        /// GetSSRSModel.
        /// </summary>
        private string WebPortalUrl { get; set; }
        /// <summary>
        /// One value drives all four binding timeouts and the HttpClient timeout, so a slow server
        /// gets five minutes at every stage.
        /// </summary>
        private const int TIMEOUT_MINUTES = 5;
        /// <summary>
        /// An empty header instance is passed with every SOAP call in this class.
        /// </summary>
        private readonly TrustedUserHeader trustedUserHeader = new TrustedUserHeader();

        /// <summary>
        /// Windows credential type with Impersonation level, using the network credentials of the
        /// current process identity.
        /// </summary>
        public WcfApiClient(string reportServerUrl, string webPortalUrl)
        {
            ReportingService2010SoapClient = CreateConfiguredReportingService2010SoapClient(CreateBasicHttpBinding(GetBasicHttpSecurityModeForUrl(reportServerUrl), HttpClientCredentialType.Windows), new EndpointAddress(reportServerUrl), System.Security.Principal.TokenImpersonationLevel.Impersonation);
            WebPortalUrl = webPortalUrl;
        }

        /// <summary>
        /// NTLM credential type with Identification level and an explicit account. The same
        /// username and password are also kept for the HTTP client.
        /// </summary>
        public WcfApiClient(string reportServerUrl, string webPortalUrl, string username, string password)
        {
            ReportingService2010SoapClient = CreateConfiguredReportingService2010SoapClient(CreateBasicHttpBinding(GetBasicHttpSecurityModeForUrl(reportServerUrl), HttpClientCredentialType.Ntlm), new EndpointAddress(reportServerUrl), System.Security.Principal.TokenImpersonationLevel.Identification, username, password);
            WebPortalUrl = webPortalUrl;
        }

        private static BasicHttpBinding CreateBasicHttpBinding(BasicHttpSecurityMode basicHttpSecurityMode, HttpClientCredentialType httpClientCredentialType)
        {
            // The sizes are raised to int.MaxValue so that a full recursive catalog listing or a
            // large item definition is not rejected by the binding's much smaller default message
            // limit.
            var wsAuthenticationBinding = new BasicHttpBinding
            {
                Security =
                {
                    Transport = {ClientCredentialType = httpClientCredentialType},
                    Mode = basicHttpSecurityMode
                },
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                OpenTimeout = TimeSpan.FromMinutes(TIMEOUT_MINUTES),
                SendTimeout = TimeSpan.FromMinutes(TIMEOUT_MINUTES),
                ReceiveTimeout = TimeSpan.FromMinutes(TIMEOUT_MINUTES),
                CloseTimeout = TimeSpan.FromMinutes(TIMEOUT_MINUTES)
            };
            return wsAuthenticationBinding;
        }

        private static BasicHttpSecurityMode GetBasicHttpSecurityModeForUrl(string url)
        {
            return url.Contains("https", StringComparison.InvariantCultureIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly;
        }

        private static ReportingService2010SoapClient CreateConfiguredReportingService2010SoapClient(BasicHttpBinding basicHttpBinding, EndpointAddress endpointAddress, System.Security.Principal.TokenImpersonationLevel tokenImpersonationLevel)
        {
            // Client setup faults are converted to SSRSException, the same pattern every SOAP
            // wrapper below follows.
            try
            {
                var reportingService2010SoapClient = new ReportingService2010SoapClient(basicHttpBinding, endpointAddress);
                reportingService2010SoapClient.ClientCredentials.Windows.AllowedImpersonationLevel = tokenImpersonationLevel;
                // With no explicit account, the Windows credential is the default network
                // credential of the running process.
                reportingService2010SoapClient.ClientCredentials.Windows.ClientCredential = CredentialCache.DefaultNetworkCredentials;

                return reportingService2010SoapClient;
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
        }
        private static ReportingService2010SoapClient CreateConfiguredReportingService2010SoapClient(BasicHttpBinding basicHttpBinding, EndpointAddress endpointAddress, System.Security.Principal.TokenImpersonationLevel tokenImpersonationLevel, string username, string password)
        {
            try
            {
                var reportingService2010SoapClient = new ReportingService2010SoapClient(basicHttpBinding, endpointAddress);
                reportingService2010SoapClient.ClientCredentials.Windows.AllowedImpersonationLevel = tokenImpersonationLevel;
                reportingService2010SoapClient.ClientCredentials.Windows.ClientCredential = CredentialCache.DefaultNetworkCredentials;
                reportingService2010SoapClient.ClientCredentials.Windows.ClientCredential = new NetworkCredential(username, password);
                // Copying the account into UserName as well lets CreateClientHttp detect this
                // constructor path, because its UserName check is non-null only here, and rebuild
                // a NetworkCredential for portal requests.
                reportingService2010SoapClient.ClientCredentials.UserName.UserName = username;
                reportingService2010SoapClient.ClientCredentials.UserName.Password = password;
                return reportingService2010SoapClient;
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
        }

        public async Task<CatalogItem[]> GetCatalogItemsAsync()
        {
            try
            {
                // Listing from the root "/" with recursive set to true returns the entire catalog
                // in one call, which SSRSModel then sorts into its collections.
                return (await ReportingService2010SoapClient.ListChildrenAsync(trustedUserHeader, "/", true)).CatalogItems;
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
        }

        public async Task<GetDataSourceContentsResponse> GetDatasourceContentsAsync(string dataSourcePath)
        {
            try
            {
                // GetSSRSModel hands this response to ExractConnectionString on the matching
                // shared data source.
                return await ReportingService2010SoapClient.GetDataSourceContentsAsync(trustedUserHeader, dataSourcePath);
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
        }

        public async Task<GetItemDataSourcesResponse> GetItemDataSourcesAsync(string itemPath)
        {
            try
            {
                // Used for both shared data sets and reports. Each DataSource item is either a
                // DataSourceReference naming a shared source path or an inline
                // DataSourceDefinition.
                return await ReportingService2010SoapClient.GetItemDataSourcesAsync(trustedUserHeader, itemPath);
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
        }

        /// <summary>
        /// Downloads a report definition and deserializes it into the model class matching its
        /// schema. It returns null for an unrecognised schema or malformed XML, and the caller
        /// stores that null as ReportModel.
        /// </summary>
        public async Task<Models.Reports.ReportContents> GetReportContentsAsync(string path, SSRSModel ssrsModel)
        {
            try
            {
                GetItemDefinitionResponse contents = await ReportingService2010SoapClient.GetItemDefinitionAsync(trustedUserHeader, path);

                // The definition bytes are parsed once into an XmlDocument only to read the root
                // namespace. The document is then re-serialized through OuterXml for
                // XmlSerializer.
                using (var streamReader = new StreamReader(new MemoryStream(contents.Definition)))
                using (XmlReader xmlReader = XmlReader.Create(streamReader))
                {
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(xmlReader);
                    Models.Reports.ReportContents properties = null;
                    // The root namespace selects the model. The 2010 report definition namespace
                    // maps to ReportContents2010, and the 2016 one maps to ReportContents2016. Any
                    // other namespace leaves properties null.
                    if (xmlDoc.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition", StringComparison.InvariantCultureIgnoreCase))
                    {
                        using (var reader = new StringReader(xmlDoc.OuterXml))
                        {
                            var serializer = new XmlSerializer(typeof(Models.Reports.ReportContents2010));
                            properties = serializer.Deserialize(reader) as Models.Reports.ReportContents2010;
                        }
                    }
                    else if (xmlDoc.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition", StringComparison.InvariantCultureIgnoreCase))
                    {
                        using (var reader = new StringReader(xmlDoc.OuterXml))
                        {
                            var serializer = new XmlSerializer(typeof(Models.Reports.ReportContents2016));
                            properties = serializer.Deserialize(reader) as Models.Reports.ReportContents2016;
                        }
                    }

                    return properties;
                }
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
            catch(XmlException ex)
            {
                // Logs the parser message together with the item path so the failing report can be
                // found.
                ErrorLog.WriteExecutionLog($"{Environment.NewLine}{ex.Message}{Environment.NewLine}Error in object:{Environment.NewLine}{path}{Environment.NewLine}");
                // Recording the path, instead of throwing, lets GetSSRSModel carry on with the
                // remaining reports.
                ssrsModel.NotDownloadedReportsContent.Add(path);
                return null;
            }
        }

        /// <summary>
        /// Returns rather than throws so callers write "throw ProcessException(ex)". The compiler
        /// then sees that the catch block does not fall through. Only the message is carried into
        /// SSRSException.
        /// </summary>
        private static SSRSException ProcessException(FaultException ex)
        {
            var ssrsException = new SSRSException(ex.Message);
            return ssrsException;
        }

        private static SSRSException ProcessException(InvalidDataException ex)
        {
            var ssrsException = new SSRSException(ex.Message);
            return ssrsException;
        }

        /// <summary>
        /// Same flow as GetReportContentsAsync, but for shared data set definitions. Its 2010 and
        /// 2016 namespaces select the model type, and malformed XML is recorded in
        /// NotDownloadedDataSetsContent.
        /// </summary>
        public async Task<Models.SharedDataSets.SharedDataSetContents> GetDatasetContentsAsync(string path, SSRSModel ssrsModel)
        {
            try
            {
                GetItemDefinitionResponse contents = await ReportingService2010SoapClient.GetItemDefinitionAsync(trustedUserHeader, path);

                using (var streamReader = new StreamReader(new MemoryStream(contents.Definition)))
                using (XmlReader xmlReader = XmlReader.Create(streamReader))
                {
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(xmlReader);
                    Models.SharedDataSets.SharedDataSetContents result = null;
                    if (xmlDoc.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2010/01/shareddatasetdefinition", StringComparison.InvariantCultureIgnoreCase))
                    {
                        using (var reader = new StringReader(xmlDoc.OuterXml))
                        {
                            var serializer = new XmlSerializer(typeof(Models.SharedDataSets.SharedDataSetContents2010));
                            result = serializer.Deserialize(reader) as Models.SharedDataSets.SharedDataSetContents2010;
                        }
                    }
                    else if (xmlDoc.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2016/01/shareddatasetdefinition", StringComparison.InvariantCultureIgnoreCase))
                    {
                        using (var reader = new StringReader(xmlDoc.OuterXml))
                        {
                            var serializer = new XmlSerializer(typeof(Models.SharedDataSets.SharedDataSetContents2016));
                            result = serializer.Deserialize(reader) as Models.SharedDataSets.SharedDataSetContents2016;
                        }
                    }

                    return result;
                }
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
            catch (XmlException ex)
            {
                ErrorLog.WriteExecutionLog($"{Environment.NewLine}{ex.Message}{Environment.NewLine}Error in object:{Environment.NewLine}{path}{Environment.NewLine}");
                ssrsModel.NotDownloadedDataSetsContent.Add(path);
                return null;
            }
        }

        /// <summary>
        /// GetSSRSModel uses the returned permission names to decide whether each item may be read
        /// further.
        /// </summary>
        public async Task<GetPermissionsResponse> GetPermissions(string path)
        {
            try
            {
                return await ReportingService2010SoapClient.GetPermissionsAsync(trustedUserHeader, path);
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
        }

        /// <summary>
        /// Synchronous, so it blocks on the SOAP call. Reading permissions on the root is used only
        /// to obtain the ServerInfoHeader that comes back with the response.
        /// </summary>
        public string GetVersionString()
        {
            try
            {
                var permissions = ReportingService2010SoapClient.GetPermissionsAsync(trustedUserHeader, "/").GetAwaiter().GetResult();
                if (permissions?.ServerInfoHeader?.ReportServerVersion != null)
                {
                    // Strips the product prefix, so "Microsoft SQL Server Reporting Services
                    // Version X" becomes "X".
                    return permissions?.ServerInfoHeader?.ReportServerVersion.Replace("Microsoft SQL Server Reporting Services Version ", string.Empty);
                }
                return permissions?.ServerInfoHeader?.ReportServerVersionNumber != null ? permissions?.ServerInfoHeader?.ReportServerVersionNumber : "1.1.1.1";
            }
            catch (FaultException ex)
            {
                throw ProcessException(ex);
            }
        }

        /// <summary>
        /// Builds the model in stages that depend on each other. Shared data sources must be
        /// resolved before data sets and reports look them up by path, and shared data sets before
        /// reports match them by name or path. When withColumns is false, shared data set queries
        /// and fields are not downloaded.
        /// </summary>
        public async Task<SSRSModel> GetSSRSModel(bool withColumns = false)
        {
            var catalogItems = await GetCatalogItemsAsync();
            var ssrsModel = new SSRSModel(catalogItems, WebPortalUrl);

            // Iterates over a ToList copy because the loop body removes items from
            // SharedDataSources while walking it.
            foreach (SharedDataSourceCatalogItem sharedDataSourceCatalogItem in ssrsModel.SharedDataSources.ToList())
            {
                var itemPermissions = await GetPermissions(sharedDataSourceCatalogItem.Path);
                // A source whose permissions do not include "Read Content" is recorded in
                // NotDownloadedDataSets and dropped. Later lookups by path then find nothing for
                // it, and no reference to it is made.
                if (itemPermissions?.Permissions == null || !itemPermissions.Permissions.Contains("Read Content"))
                {
                    ssrsModel.NotDownloadedDataSets.Add(sharedDataSourceCatalogItem.Path);
                    ssrsModel.SharedDataSources.Remove(sharedDataSourceCatalogItem);
                    continue;
                }
                SharedDataSourceCatalogItem catalogItem = sharedDataSourceCatalogItem;
                GetDataSourceContentsResponse datasourceContents = await GetDatasourceContentsAsync(sharedDataSourceCatalogItem.Path);
                catalogItem.ExractConnectionString(datasourceContents);
            }

            // OfType limits the loop to shared data set items. The ToList copy allows Remove
            // inside the loop.
            foreach (SharedDataSetCatalogItem dataSetCatalogItem in ssrsModel.SharedDataSets.OfType<SharedDataSetCatalogItem>().ToList())
            {
                var itemPermissions = await GetPermissions(dataSetCatalogItem.Path);
                // Shared data sets need "Read Data Sources" to be kept. The others are recorded
                // and removed, so reports cannot link to them later.
                if (itemPermissions?.Permissions == null || !itemPermissions.Permissions.Contains("Read Data Sources"))
                {
                    ssrsModel.NotDownloadedDataSets.Add(dataSetCatalogItem.Path);
                    ssrsModel.SharedDataSets.Remove(dataSetCatalogItem);
                    continue;
                }

                GetItemDataSourcesResponse dataSetDataSources = await GetItemDataSourcesAsync(dataSetCatalogItem.Path);
                if (dataSetDataSources?.DataSources != null)
                {
                    foreach (DataSource dataSource in dataSetDataSources.DataSources)
                    {
                        if (dataSource.Item is DataSourceReference dataSourceReference)
                        {
                            // Only references whose path matches a kept shared source are linked.
                            // If several references match, each one overwrites
                            // ReferencedSharedDataSource, so the last match wins.
                            SharedDataSourceCatalogItem sharedDataSource = ssrsModel.SharedDataSources.Where(x => x.Path == dataSourceReference.Reference).FirstOrDefault();
                            if (sharedDataSource != null)
                            {
                                dataSetCatalogItem.ReferencedSharedDataSource = sharedDataSource;
                            }
                        }
                    }
                }

                if (withColumns)
                {
                    var dataSetContent = await GetDatasetContentsAsync(dataSetCatalogItem.Path, ssrsModel);
                    // An empty string stands in when the definition failed to parse and returned
                    // null, or when it has no query.
                    dataSetCatalogItem.Query = dataSetContent?.DataSet?.Query?.CommandText ?? string.Empty;
                    if (dataSetContent != null)
                    {
                        if (dataSetContent.DataSet?.Fields != null)
                        {
                            foreach (Models.SharedDataSets.Field field in dataSetContent.DataSet.Fields)
                            {
                                // Fields are kept only when both TypeName and DataField are
                                // present.
                                if (field != null && field.TypeName != null && field.DataField != null)
                                {
                                    dataSetCatalogItem.Fields.Add(new Models.DataSets.DataSetField(field));
                                }
                            }
                        }
                    }
                }
            }

            // Reports need "Read Report Definition". The others are moved to NotDownloadedReports
            // and removed from the copy-safe loop.
            foreach (ReportCatalogItem reportCatalogItem in ssrsModel.Reports.ToList())
            {
                var itemPermissions = await GetPermissions(reportCatalogItem.Path);
                if (itemPermissions?.Permissions == null || !itemPermissions.Permissions.Contains("Read Report Definition"))
                {
                    ssrsModel.NotDownloadedReports.Add(reportCatalogItem.Path);
                    ssrsModel.Reports.Remove(reportCatalogItem);
                    continue;
                }

                ReportCatalogItem catalogItem = reportCatalogItem;
                // May be null after an XML error or an unknown schema. The data set steps below
                // check ReportModel?.DataSets before using it.
                Models.Reports.ReportContents contents = await GetReportContentsAsync(reportCatalogItem.Path, ssrsModel);
                catalogItem.ReportModel = contents;

                GetItemDataSourcesResponse reportDataSources = await GetItemDataSourcesAsync(reportCatalogItem.Path);
                if (reportDataSources?.DataSources != null)
                {
                    foreach (DataSource dataSource in reportDataSources.DataSources)
                    {
                        if (dataSource.Item is DataSourceDefinition dataSourceDefinition)
                        {
                            // The id joins the report id and the data source name. For example,
                            // report "r1" with source "DS1" gives "r1.DS1", which keeps embedded
                            // sources unique across reports.
                            var embeddedDataSource = new EmbeddedDataSourceCatalogItem($"{reportCatalogItem.Id}.{dataSource.Name}", dataSource.Name, String.Empty, String.Empty, reportCatalogItem)
                            {
                                ConnectionString = dataSourceDefinition.ConnectString
                            };

                            ssrsModel.EmbeddedDataSources.Add(embeddedDataSource);
                            // DataSourceReferences is keyed by the name the report itself uses.
                            // That lets embedded data sets below resolve their DataSourceName
                            // against it.
                            reportCatalogItem.DataSourceReferences.Add(dataSource.Name, embeddedDataSource);
                            continue;
                        }

                        if (dataSource.Item is DataSourceReference dataSourceReference)
                        {
                            // A shared reference is linked only if that source survived the
                            // permission check above.
                            SharedDataSourceCatalogItem sharedDataSource = ssrsModel.SharedDataSources.Where(x => x.Path == dataSourceReference.Reference).FirstOrDefault();
                            if (sharedDataSource != null)
                            {
                                reportCatalogItem.DataSourceReferences.Add(dataSource.Name, sharedDataSource);
                            }
                        }
                    }
                }

                if (reportCatalogItem.ReportModel?.DataSets != null)
                {
                    // First pass: only data sets defined inside the report, meaning SharedDataSet
                    // is null.
                    foreach (DataSet embeddedDataSet in reportCatalogItem.ReportModel?.DataSets?.Where(x => x.SharedDataSet == null))
                    {
                        // Ids follow the same "reportId.name" scheme as embedded data sources.
                        // Schema is set to the owning report's name.
                        var embeddedDataSetCatalogItem = new EmbeddedDataSetCatalogItem($"{reportCatalogItem.Id}.{embeddedDataSet.Name}", embeddedDataSet.Name, String.Empty, String.Empty)
                        {
                            Query = embeddedDataSet.Query?.CommandText?.StartsWith("<Query>") ?? false ? String.Empty : embeddedDataSet.Query?.CommandText ?? String.Empty,
                            CommandType = embeddedDataSet.Query?.CommandType ?? String.Empty,
                            Schema = reportCatalogItem.Name
                        };
                        // Resolves the data set's DataSourceName through the references collected
                        // above. A name with no match leaves the data set without a data source.
                        reportCatalogItem.DataSourceReferences.TryGetValue(embeddedDataSet.Query.DataSourceName, out var dataSourceCatalog);
                        if (dataSourceCatalog != null)
                        {
                            embeddedDataSetCatalogItem.DataSources.Add(dataSourceCatalog.Name, dataSourceCatalog);
                        }
                        reportCatalogItem.DataSetReferences.Add(embeddedDataSetCatalogItem.Name, embeddedDataSetCatalogItem);
                        ssrsModel.EmbeddedDataSets.Add(embeddedDataSetCatalogItem);

                        if (embeddedDataSet.Fields != null)
                        {
                            foreach (var field in embeddedDataSet.Fields)
                            {
                                // Embedded fields need only a Name, unlike shared data set fields.
                                if (field != null && field.Name != null)
                                {
                                    embeddedDataSetCatalogItem.Fields.Add(new Models.DataSets.DataSetField(field));
                                }
                            }
                        }
                    }
                }

                if (reportCatalogItem.ReportModel?.DataSets != null)
                {
                    // Second pass: report data sets that point at a shared data set.
                    foreach (DataSet reportDataSet in reportCatalogItem.ReportModel?.DataSets?.Where(x => x.SharedDataSet != null))
                    {
                        // The reference is matched against either Name or Path of a kept shared
                        // data set. For example, "/Sales/Orders" matches by Path and "Orders"
                        // matches by Name.
                        DataSetCatalogItemBase dataSetCatalogItemBase = ssrsModel.SharedDataSets.Where(x => string.Equals(x.Name, reportDataSet.SharedDataSet.SharedDataSetReference) || string.Equals(x.Path, reportDataSet.SharedDataSet.SharedDataSetReference)).FirstOrDefault();
                        if (dataSetCatalogItemBase != null)
                        {
                            // Keyed by the report's own data set name, not by the shared data
                            // set's name.
                            reportCatalogItem.DataSetReferences.Add(reportDataSet.Name, dataSetCatalogItemBase);
                        }
                    }
                }
            }

            // One HttpClient, with credentials mirroring the SOAP client, is used for every Power
            // BI report and disposed after the loop.
            using (var httpClient = CreateClientHttp())
            {
                List<Report> powerBiReports = ssrsModel.ReportsPowerBI.ToList();

                foreach (Report powerBiReport in powerBiReports)
                {
                    // Builds WebPortalUrl followed by "/api/v2.0/PowerBIReports(" + Guid +
                    // ")/Content/$value", the portal REST address for the report file.
                    Uri.TryCreate(WebPortalUrl + $"/api/v2.0/PowerBIReports({powerBiReport.Guid})/Content/$value", UriKind.Absolute, out var pbixReportDataUri);
                    HttpResponseMessage response = httpClient.GetAsync(pbixReportDataUri)?.Result;
                    var jsonStr = string.Empty;


                    // A failed download skips the report, leaving it in the model without pages.
                    if (!response.IsSuccessStatusCode)
                    {
                        continue;
                    }
                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    {
                        // Only an octet-stream body is treated as the report file. Any other media
                        // type leaves jsonStr empty, so the report gets no pages.
                        if (response?.Content?.Headers?.ContentType?.MediaType == "application/octet-stream")
                        {
                            try
                            {
                                // The downloaded file is read as a zip archive, and only its
                                // "Report/Layout" entry is used.
                                using (var zip = new ZipArchive(stream))
                                {
                                    ZipArchiveEntry entry = zip.GetEntry("Report/Layout");

                                    // Missing layout skips to the next Power BI report.
                                    if (entry == null)
                                        continue;

                                    // The layout entry is decoded as UTF-16 (Encoding.Unicode) to
                                    // get its JSON text.
                                    using (StreamReader reader = new StreamReader(entry.Open(), Encoding.Unicode))
                                    {
                                        jsonStr = reader.ReadToEnd();
                                    }
                                }
                            }
                            catch (InvalidDataException ex)
                            {
                                // A corrupt archive stops the whole model build with an
                                // SSRSException, unlike the XML errors above, which are only
                                // logged.
                                throw ProcessException(ex);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        var pbixReportData = new PbixReportData(jsonStr);
                        var pbixParser = new PbixParser(pbixReportData);

                        // The parser builds a fresh report from the layout. Its errors are logged
                        // with the full layout text rather than thrown.
                        Report report = pbixParser.GetBaseReport(powerBiReport.Guid);
                        foreach (var parsingError in pbixParser.PbixParsingErrors)
                        {
                            ErrorLog.WriteExecutionLog($"{Environment.NewLine}{parsingError.Error}{Environment.NewLine}Error in object:{Environment.NewLine}{parsingError.GetErrorObjectLocation()}Layout:{Environment.NewLine}{pbixReportData.LayoutString}");
                        }

                        // Only Pages are copied onto the report already held in the model, so its
                        // other properties stay as the catalog set them.
                        powerBiReport.Pages = report.Pages;
                    }
                }
            }
            return ssrsModel;
        }

        /// <summary>
        /// This method have to create new HTTP CLIENT because GetAsync is not working with changed for wcf client NTLM option
        /// everithyng from past work with NetworkCrediental and direct windows domain login name and password
        /// </summary>
        public HttpClient CreateClientHttp()
        {
            var httpClientHandler = new HttpClientHandler();

            // UserName is filled only by the username/password constructor. The Windows
            // constructor leaves it null, so the handler falls back to the process's default
            // credentials.
            if (ReportingService2010SoapClient.ClientCredentials.UserName.UserName != null)
            {
                httpClientHandler.Credentials = new NetworkCredential(ReportingService2010SoapClient.ClientCredentials.UserName.UserName, ReportingService2010SoapClient.ClientCredentials.UserName.Password);
            }
            else
            {
                httpClientHandler.UseDefaultCredentials = true;
            }

            // The HTTP timeout matches the SOAP binding timeouts.
            return new HttpClient(httpClientHandler) { Timeout = TimeSpan.FromMinutes(TIMEOUT_MINUTES) };
        }
    }
}
