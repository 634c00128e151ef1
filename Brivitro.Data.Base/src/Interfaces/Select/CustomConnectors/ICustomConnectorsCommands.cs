/*
 * Declares read queries for custom connectors. They return either the full list or one connector,
 * chosen by int id or by name. Each member accepts an optional DbTransaction.
 */
using Brivitro.Model.Data.CustomConnectors;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.CustomConnectors
{
    public interface ICustomConnectorsCommands
    {
        List<CustomConnectorObject> GetCustomConnectors(DbTransaction transaction = null);
        CustomConnectorObject GetCustomConnector(int customConnectorId, DbTransaction transaction = null);
        CustomConnectorObject GetCustomConnectorByName(string name, DbTransaction transaction = null);
    }
}
