/*
 * Holds Oracle connection settings. The connection string and command timeout go to the base
 * class, and the connection type is copied from Oracle-specific connection data.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Configuration;
using System;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.Oracle.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        /// <summary>
        /// Connection type.
        /// </summary>
        public string ConnectionType { get; protected set; }

        /// <summary>
        /// Constructor for <see cref="ConfigurationData"/>.
        /// </summary>
        /// <param name="connectionData">Connection data.</param>
        /// <param name="commandsTimeout">Command timeout.</param>
        public ConfigurationData(IConnectionData connectionData, int commandsTimeout) : base(connectionData.ConnectionString, commandsTimeout)
        {
            // Records the assembly that contains this class.
            Assembly = Assembly.GetExecutingAssembly();
            // Any other IConnectionData implementation is rejected only after the base constructor
            // has run. A null connectionData fails earlier, when its ConnectionString is read for
            // the base call.
            if (connectionData is ConnectionDataOracle oracleConnectionData)
            {
                ConnectionType = oracleConnectionData.ConnectionType;
            }
            else
            {
                throw new ArgumentException("Wrong type of connection data passed for Oracle");
            }
        }
    }
}
