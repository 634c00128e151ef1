/*
 * Describes what a Data Factory or Synapse dataset points at: a table with an optional schema, a
 * file location, and the connection used to reach it. Separate constructors take a schema and
 * table, a table alone, a Synapse or Data Factory DatasetLocation, or the dataset's raw additional
 * properties. Each constructor fills only the parts its input provides and leaves the rest null.
 * ContainsExpressions reports whether any filled part still holds an expression.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    public class AzureSourceObjectDetails
    {
        public AzureTableDetails TableDetails { get; private set; }
        public AzureFileDetails FileDetails { get; private set; }
        public IAzureConnectionDetails ConnectionDetails { get; private set; }
        /// <summary>
        /// A null part counts as having no expressions.
        /// </summary>
        public bool ContainsExpressions => (TableDetails?.ContainsExpressions ?? false) || (FileDetails?.ContainsExpressions ?? false) || (ConnectionDetails?.ContainsExpressions ?? false);

        public AzureSourceObjectDetails(string schema, string tableName, IAzureConnectionDetails azureConnectionDetails)
        {
            TableDetails = new AzureTableDetails(schema, tableName);
            ConnectionDetails = azureConnectionDetails;
        }

        public AzureSourceObjectDetails(string tableName, IAzureConnectionDetails azureConnectionDetails)
        {
            TableDetails = new AzureTableDetails(tableName);
            ConnectionDetails = azureConnectionDetails;
        }

        public AzureSourceObjectDetails(Azure.Analytics.Synapse.Artifacts.Models.DatasetLocation location, IAzureConnectionDetails connectionDetails = null)
        {
            // Blob Storage and BlobFS locations keep the connection that was passed in. An S3
            // location builds its own connection details from the location and ignores the
            // argument. Any other location type leaves all three properties null.
            if (location is Azure.Analytics.Synapse.Artifacts.Models.AzureBlobStorageLocation abs)
            {
                ConnectionDetails = connectionDetails;
                FileDetails = new(abs);
            }
            else if (location is Azure.Analytics.Synapse.Artifacts.Models.AzureBlobFSLocation absfs)
            {
                ConnectionDetails = connectionDetails;
                FileDetails = new(absfs);
            }
            else if (location is Azure.Analytics.Synapse.Artifacts.Models.AmazonS3Location s3)
            {
                ConnectionDetails = new AzureFileStorageConnectionDetails(s3);
                FileDetails = new(s3);
            }
        }

        /// <summary>
        /// Same mapping as the Synapse constructor above, but for the Data Factory management model
        /// types.
        /// </summary>
        public AzureSourceObjectDetails(Microsoft.Azure.Management.DataFactory.Models.DatasetLocation location, IAzureConnectionDetails connectionDetails = null)
        {
            if (location is Microsoft.Azure.Management.DataFactory.Models.AzureBlobStorageLocation abs)
            {
                ConnectionDetails = connectionDetails;
                FileDetails = new(abs);
            }
            else if (location is Microsoft.Azure.Management.DataFactory.Models.AzureBlobFSLocation absfs)
            {
                ConnectionDetails = connectionDetails;
                FileDetails = new(absfs);
            }
            else if (location is Microsoft.Azure.Management.DataFactory.Models.AmazonS3Location s3)
            {
                ConnectionDetails = new AzureFileStorageConnectionDetails(s3);
                FileDetails = new(s3);
            }
        }

        public AzureSourceObjectDetails(IDictionary<string, object> additionalProperties, IAzureConnectionDetails azureConnectionDetails)
        {
            // Only a "typeProperties" entry that is a JObject is read; any other shape leaves
            // every property null, including ConnectionDetails.
            if (additionalProperties != null && additionalProperties.TryGetValue("typeProperties", out object obj))
            {
                if (obj is JObject jobj)
                {
                    jobj.TryGetValue("schema", out JToken schema);
                    jobj.TryGetValue("table", out JToken table);
                    ConnectionDetails = azureConnectionDetails;

                    // Keys are tried in order: schema with table, table alone, objectApiName, then
                    // relativeUrl. For example, {"table":"Orders"} gives TableName "Orders" with
                    // SupportsSchema false. A schema with no table falls through to the later
                    // keys.
                    if (schema != null && table != null)
                    {
                        TableDetails = new AzureTableDetails(schema.ToString(), table.ToString());
                    }
                    else if (table != null)
                    {
                        TableDetails = new AzureTableDetails(table.ToString());
                    }
                    else if (jobj.TryGetValue("objectApiName", out JToken objectApiName) && objectApiName != null)
                    {
                        // The objectApiName token is turned into a table name by
                        // ExpressionsHelper.
                        string currentTable = ExpressionsHelper.GetPropertyValueFromDatasetProperties(objectApiName);

                        TableDetails = new AzureTableDetails(currentTable);
                    }
                    else if (jobj.TryGetValue("relativeUrl", out JToken relativeUrl) && relativeUrl != null)
                    {
                        string customCommand = ExpressionsHelper.GetPropertyValueFromDatasetProperties(relativeUrl);
                        // A blank relativeUrl value leaves TableDetails null.
                        if (!string.IsNullOrWhiteSpace(customCommand))
                            TableDetails = new AzureTableDetails(customCommand);
                    }
                }
            }
        }
    }
}
