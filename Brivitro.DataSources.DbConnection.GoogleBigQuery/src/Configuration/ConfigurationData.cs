/*
 * Builds BigQuery connection configuration from generic connection data, accepting only
 * ConnectionDataBigQuery and copying its host and configuration file path.
 */
using Brivitro.DataSources.Base.Models;
using System;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Configuration
{
    public class ConfigurationData : Brivitro.DataSources.DbConnection.Configuration.ConfigurationDataBase
    {
        public String Host { get; protected set; }

        /// <summary>
        /// The base call reads connectionData.ConnectionString before the body runs, so a null
        /// argument fails there rather than at the type check.
        /// </summary>
        public ConfigurationData(IConnectionData connectionData, int commandsTimeout) : base(connectionData.ConnectionString, commandsTimeout)
        {
            // Records the assembly that contains this class.
            Assembly = Assembly.GetExecutingAssembly();
            var data = connectionData as ConnectionDataBigQuery;
            if (data == null)
            {
                throw new ArgumentException("Wrong type of connection data passed for Google Big Query");
            }

            Host = data.Host;
            ConfigurationFilePath = data.ConfigurationFilePath;
        }

        public string ConfigurationFilePath { get; set; }
    }
}
