/*
 * Write operations for custom connectors stored as a byte-array document with a name and a type.
 * They create a connector and return a nullable id, update one by id, delete several by ids, and
 * remove local usages keyed by a file path.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.CustomConnectors
{
    public interface ICustomConnectorsCommands
    {
        int? CreateCustomConnector(byte[] document, string name, string type, DbTransaction transaction = null);
        void DeleteCustomConnectors(IEnumerable<int> customConnectorsIds, DbTransaction transaction = null);
        void DeleteLocalCustomConnectorsUsages(string customConnectorFilePath, DbTransaction transaction = null);
        void UpdateCustomConnector(int customConnectorId, byte[] document, string name, string type, DbTransaction transaction = null);
    }
}
