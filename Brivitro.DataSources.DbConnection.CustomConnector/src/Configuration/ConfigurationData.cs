/*
 * Holds the connection string, command timeout and the connector's SQL command dictionary, whose
 * keys take the form "prefix.method".
 */
using System.Collections.Generic;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.CustomConnector.Configuration
{
	public class ConfigurationData : ConfigurationDataBase
	{
		public Dictionary<string, string> Commands { get; protected set; }
		public ConfigurationData(IConnectionData connectionData, int commandsTimeout)
			: base(connectionData.ConnectionString, commandsTimeout)
		{
			Assembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The base constructor has already read ConnectionString, so a null argument fails
			// there before this type check.
			if (connectionData is not ConnectionDataCustomConnector customConnectorConnectionData)
			{
				throw new System.ArgumentException("Wrong type of connection data passed to Custom Connector");
			}
			// Stores the connection data's own dictionary reference rather than a copy.
			Commands = customConnectorConnectionData.Commands;
		}
	}
}
