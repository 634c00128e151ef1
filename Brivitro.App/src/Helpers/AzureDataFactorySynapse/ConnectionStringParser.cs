/*
 * Turns a linked-service connection string into an AzureDatabaseConnectionDetails holding a host
 * and a database. There is one method per engine, and each uses that engine's client builder,
 * except Snowflake, which goes through ExpressionsHelper's JDBC parser. Every method catches all
 * exceptions and returns null, so callers must treat null as input that could not be parsed. The
 * MongoDB result and the composite SQL Server result are built without a SqlLanguage.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails;
using Brivitro.Model.Data.DataLineage;
using Microsoft.Data.SqlClient;
using MongoDB.Driver;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse
{
    public static class ConnectionStringParser
    {
        public static AzureDatabaseConnectionDetails ExtractSqlServerConnectionDetails(string connectionString, IDictionary<string, object> additionalProperties)
        {
            try
            {
                // check if is composite connection string
                if (String.IsNullOrEmpty(connectionString) 
                    && additionalProperties.TryGetValue("typeProperties", out var typeProperties))
                {
                    var jObj = typeProperties as JObject;

                    if (jObj != null
                        && jObj.TryGetValue("server", out JToken serverObject) 
                        && serverObject != null 
                        && jObj.TryGetValue("database", out JToken databaseObject) 
                        && databaseObject != null)
                    {
                        return new AzureDatabaseConnectionDetails(serverObject.ToString(), databaseObject.ToString());
                    }
                }

                // This is reached for a non-empty string, or when the composite lookup finds no
                // server and database. A string with a keyword the builder does not accept throws
                // and yields null.
                var builder = new SqlConnectionStringBuilder(connectionString);
                return new AzureDatabaseConnectionDetails(builder.DataSource, builder.InitialCatalog, Parsers.Domain.SqlLanguage.Mssql);
            }
            catch
            {
                return null;
            }
        }

        public static AzureDatabaseConnectionDetails ExtractPostgreSqlConnectionDetails(string connectionString)
        {
            try
            {
                var builder = new NpgsqlConnectionStringBuilder(connectionString);
                return new AzureDatabaseConnectionDetails(builder.Host, builder.Database, Parsers.Domain.SqlLanguage.Postgre);
            }
            catch
            {
                return null;
            }
        }

        public static AzureDatabaseConnectionDetails ExtractMySqlConnectionDetails(string connectionString)
        {
            try
            {
                var builder = new MySqlConnectionStringBuilder(connectionString);
                return new AzureDatabaseConnectionDetails(builder.Server, builder.Database, Parsers.Domain.SqlLanguage.Mysql);
            }
            catch
            {
                return null;
            }
        }

        public static AzureDatabaseConnectionDetails ExtractMongoDbConnectionDetails(string connectionString)
        {
            try
            {
                var builder = new MongoUrlBuilder(connectionString);
                var host = builder.Servers?.FirstOrDefault()?.Host;
                return new AzureDatabaseConnectionDetails(host, builder.DatabaseName);
            }
            catch
            {
                return null;
            }
        }

        public static AzureDatabaseConnectionDetails ExtractSnowflakeConnectionDetails(string connectionString)
        {
            try
            {
                var details = ExpressionsHelper.ExtractSnowflakeConnectionDetails(connectionString);
                return details != null ? new AzureDatabaseConnectionDetails(details.Host, details.DatabaseName, Parsers.Domain.SqlLanguage.Snowflake) : null;
            }
            catch
            {
                return null;
            }
        }
    }
}
