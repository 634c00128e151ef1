/*
 * Reads custom connector records: all connectors as a list, or a single one by id or by name. Each
 * method passes its own method and the optional transaction to the base class to get a command,
 * binds any key as a parameter and maps the result to CustomConnectorObject.
 */
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.CustomConnectors;
using Brivitro.Data.Base.Interfaces.Select.CustomConnectors;
using Brivitro.Data.Sql.Base.Commands.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.LinkedSources
{
    public class CustomConnectorsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ICustomConnectorsCommands
        where ConnectionType : DbConnection, new()
    {
        public CustomConnectorsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.CustomConnectors")
        {
        }

        public List<CustomConnectorObject> GetCustomConnectors(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForObjects<CustomConnectorObject>();
        }

        public CustomConnectorObject GetCustomConnector(int customConnectorId,
            DbTransaction transaction = null)
        {
            // The result is mapped to one object rather than a list.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("custom_connector_id", customConnectorId)
                .ExecuteForObject<CustomConnectorObject>();
        }

        public CustomConnectorObject GetCustomConnectorByName(string name, 
            DbTransaction transaction = null)
        {
            // Same lookup as by id, with the name bound as the key.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .ExecuteForObject<CustomConnectorObject>();
        }
    }
}
