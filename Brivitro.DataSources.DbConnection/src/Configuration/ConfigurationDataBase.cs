/*
 * Holds database settings: a connection string, a command timeout, an SQL file folder, a
 * connection type and a file-name suffix tied to that type. The first two constructors set
 * SqlFilesPath to "SqlFiles". The type-and-suffix constructor does not chain to them, so it leaves
 * SqlFilesPath null.
 */
using System;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.Configuration
{
    public class ConfigurationDataBase
    {
        public ConfigurationDataBase()
        {
            SqlFilesPath = "SqlFiles";
        }

        public ConfigurationDataBase(string connectionString, int commandsTimeout)
            : this()
        {
            ConnectionString = connectionString;
            CommandsTimeout = commandsTimeout;
        }

        public ConfigurationDataBase(Type connectionType, string filenameSuffixByConnectionType)
        {
            ConnectionType = connectionType;
            FilenameSuffixByConnectionType = filenameSuffixByConnectionType;
        }

        public string ConnectionString { get; protected set; }
        public string SqlFilesPath { get; protected set; }
        public Assembly Assembly { get; protected set; }
        public Type ConnectionType { get; protected set; }
        public int CommandsTimeout { get; set; }
        public string FilenameSuffixByConnectionType { get; protected set; }
        public string CommandsSeparator { get; protected set; }

        /// <summary>
        /// Only an exact type match counts. If ConnectionType is A, GetSuffix(A) returns the
        /// suffix, and any other type, including a subclass of A, gets an empty string.
        /// </summary>
        public string GetSuffix(Type suffixConnectionType)
        {
            if (ConnectionType != suffixConnectionType)
                return string.Empty;
            return FilenameSuffixByConnectionType;
        }
    }
}
