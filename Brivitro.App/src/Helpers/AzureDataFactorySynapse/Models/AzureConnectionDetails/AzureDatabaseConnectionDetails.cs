/*
 * Captures the host and database name of a database linked service, plus an optional SQL dialect,
 * as lineage connection details. One constructor takes the values directly and normalizes the host
 * through ExpressionsHelper.GetHostname. The other reads a "typeProperties" JSON object from a
 * linked service's additional properties and tries three layouts in turn: a connection string, a
 * Salesforce environment URL, then plain database and server or host fields. Fields that no layout
 * supplies stay null.
 */
using Azure;
using Azure.Analytics.Synapse.Artifacts.Models;
using Brivitro.Model.Data.DataLineage;
using Newtonsoft.Json.Linq;
using Parsers.Domain;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    public class AzureDatabaseConnectionDetails : IAzureConnectionDetails
    {
        public string Hostname { get; private set; }
        public string DatabaseName { get; private set; }
        public SqlLanguage? SqlLanguage { get; private set; }
        public bool ContainsExpressions => ExpressionsHelper.ContainsExpression(Hostname) || ExpressionsHelper.ContainsExpression(DatabaseName);

        public Model.Data.DataLineage.ConnectionDetails ConnectionDetails => new(Hostname, DatabaseName, null, null);

        public AzureDatabaseConnectionDetails(string hostname, string databaseName, SqlLanguage? sqlLanguage = null)
        {
            Hostname = ExpressionsHelper.GetHostname(hostname);
            DatabaseName = databaseName;
            SqlLanguage = sqlLanguage;
        }

        public AzureDatabaseConnectionDetails(IDictionary<string, object> additionalProperties, SqlLanguage? sqlLanguage = null)
        {
            this.SqlLanguage = sqlLanguage;

            // A missing dictionary, a missing key or a non-object value leaves Hostname and
            // DatabaseName null, keeping only the dialect.
            if (additionalProperties == null || !additionalProperties.TryGetValue("typeProperties", out object typeProperties) || !(typeProperties is JObject typePropertiesJObject))
            {
                return;
            }

            if (TryParseVerticaConnection(typePropertiesJObject))
                return;

            if (TryParseSalesforceConnection(typePropertiesJObject))
                return;

            TryParseOtherDatabases(typePropertiesJObject);
        }

        /// <summary>
        /// Any connection string that parses counts as success, even without server or database
        /// keys, so the later layouts are not tried. A string that DbConnectionStringBuilder
        /// rejects returns false and falls through. Keys match case-insensitively, so
        /// "Server=h;Database=d" fills both fields.
        /// </summary>
        private bool TryParseVerticaConnection(JObject typeProperties)
        {
            if (!typeProperties.TryGetValue("connectionString", out JToken connectionStringToken) || connectionStringToken == null)
                return false;

            try
            {
                var connectionBuilder = new DbConnectionStringBuilder() { ConnectionString = connectionStringToken.ToString() };

                if (connectionBuilder.TryGetValue("server", out object server))
                    this.Hostname = server as string;


                if (connectionBuilder.TryGetValue("database", out object database))
                    this.DatabaseName = database as string;


                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool TryParseSalesforceConnection(JObject typeProperties)
        {
            // A present key wins even if its token is JSON null, whose text is empty.
            if (typeProperties.TryGetValue("environmentUrl", out JToken environmentUrlToken))
            {
                //Considered as database name
                this.DatabaseName = environmentUrlToken.ToString();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Database is read on its own; server takes precedence over host when both appear.
        /// </summary>
        private void TryParseOtherDatabases(JObject typeProperties)
        {
            if (typeProperties.TryGetValue("database", out JToken database))
            {
                this.DatabaseName = database.ToString();
            }

            if (typeProperties.TryGetValue("server", out JToken server))
            {
                this.Hostname = server.ToString();
                return;
            }

            if (typeProperties.TryGetValue("host", out JToken host))
            {
                this.Hostname = host.ToString();
                return;
            }
        }
    }
}
