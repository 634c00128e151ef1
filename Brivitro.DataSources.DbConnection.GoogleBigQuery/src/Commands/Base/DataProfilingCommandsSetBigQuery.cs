/*
 * Base class for BigQuery data-profiling command sets that load their SQL text from resources
 * embedded in an assembly. The constructor fixes the command prefix to "DataProfiling" and keeps a
 * query-builder helper for derived classes. LoadSqlCommand joins the assembly name, the SQL path,
 * that prefix and a method name into a resource name, and returns the whole resource as a string.
 */
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.GoogleBigQuery.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System;
using System.IO;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.Base
{
    public abstract class DataProfilingCommandsSetBigQuery : CommandsBaseNoConnectionType
    {
        /// <summary>
        /// The as cast gives null, rather than throwing, when the base configuration is of another
        /// type.
        /// </summary>
        protected ConfigurationData ConfigurationDataBigQuery => ConfigurationData as ConfigurationData;

        public IQueryBuilderHelpers QueryBuilderHelpers { get; }

        public DataProfilingCommandsSetBigQuery(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers) : base(configurationData, commandsPrefix: "DataProfiling")
        {
            this.QueryBuilderHelpers = queryBuilderHelpers;
        }

        protected string LoadSqlCommand(string methodName)
        {
            // Falls back to the assembly of the concrete derived type when there is no
            // configuration or it has no assembly.
            var assembly = ConfigurationData?.Assembly ?? GetType().Assembly;
            var sqlVersionPartOfName = string.Empty;
            // For a method named "GetStats" this gives "<assembly
            // name>.<SqlFilesPath>.DataProfiling.GetStats.sql".
            var commandName = $"{assembly.GetName().Name}.{SqlFilesPath}.{CommandsPrefix}.{methodName}{sqlVersionPartOfName}.sql";


            try
            {
                string fileOutput;

                // GetManifestResourceStream returns null for an unknown name, and the StreamReader
                // constructor then throws, so a missing resource ends up in the catch below.
                using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream(commandName)))
                {
                    fileOutput = sr.ReadToEnd();
                }

                return fileOutput;

            }
            catch (Exception ex)
            {
                // Every failure is rethrown with the resource name in the message and the original
                // exception kept as the inner exception.
                throw new Exception("Loading SQL command exception. Name: \"" + commandName + "\".", ex);
            }
        }

    }
}
