/*
 * Builds configuration for an Azure SQL Data Warehouse connection. The base receives the
 * connection string and timeout, then the constructor requires warehouse-specific connection data
 * and copies its serverless pool flag.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Configuration;
using System;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Configuration;

public class ConfigurationData : ConfigurationDataBase
{
	public bool IsServerlessPoolType { get; protected set; }

	public ConfigurationData(IConnectionData connectionData, int commandsTimeout)
		: base(connectionData.ConnectionString, commandsTimeout)
	{
		Assembly = Assembly.GetExecutingAssembly();
		// Any other connection data type is rejected, but only after the base constructor has
		// already read its connection string.
		if (connectionData is not ConnectionDataAzureSqlDataWarehouse connectionDataSqlServer)
        {
            throw new ArgumentException(GetErrorMessage());
        }
		IsServerlessPoolType = connectionDataSqlServer.IsServerlessPoolType;
	}

	/// <summary>
	/// Virtual, so subclasses can replace the rejection message.
	/// </summary>
	protected virtual string GetErrorMessage()
    {
	    return "Wrong type of connection data passed Azure Sql Data Warehouse";
    }
}
