/*
 * Runs insert, update and delete commands for custom connector records, passing the calling method
 * and an optional caller transaction to GetCommand for each. Only creation goes through
 * RunTransactionally, so that its insert and the identity read share one transaction; the other
 * methods run a single command directly. Audit user names come from LoginStrategy.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Manipulation.CustomConnectors;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Repository.Definitions;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.CustomConnectors
{
    public class CustomConnectorsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ICustomConnectorsCommands
        where ConnectionType : DbConnection, new()
    {
        public CustomConnectorsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.CustomConnectors")
        {
        }

        public int? CreateCustomConnector(byte[] document, string name, string type, DbTransaction transaction = null)
        {
            // Captured outside the lambda because, called inside it, GetCurrentMethod would return
            // the lambda rather than CreateCustomConnector.
            MethodBase method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                // A new record gets the current user as both creator and last modifier.
                GetCommand(method, internalTransaction)
                    .AddParameter("document", document)
                    .AddParameter("name", name)
                    .AddParameter("type", type)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
                
                // Reading the identity on the same transaction as the insert ties the returned id
                // to this insert.
                return GetIdentity(internalTransaction, TablesDefinitions.CustomConnectors.TableName);
            },transaction);
        }

        public void DeleteCustomConnectors(IEnumerable<int> customConnectorsIds, DbTransaction transaction = null)
        {
            // A null or empty list returns without running any command.
            if (customConnectorsIds == null || !customConnectorsIds.Any())
                return;
            
            // The ids are passed as one comma-joined text value, so {3, 7} becomes "3,7".
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", customConnectorsIds))
                .ExecuteNonQueryManaged();
        }
        
        public void DeleteLocalCustomConnectorsUsages(string customConnectorFilePath, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("custom_connector_file_path", customConnectorFilePath)
                .ExecuteNonQueryManaged();
        }

        public void UpdateCustomConnector(int customConnectorId, byte[] document, string name, string type, DbTransaction transaction = null)
        {
            // Only modified_by is set here, so the stored creator is not changed by an update.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("custom_connector_id", customConnectorId)
                .AddParameter("document", document)
                .AddParameter("name", name)
                .AddParameter("type", type)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
