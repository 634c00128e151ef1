/*
 * Stores manually defined databases as containers. InsertContainer accepts only
 * ManualDatabaseData, inserts its title, type and class with the current user as creator and
 * modifier, and returns the new identity. UpdateContainerName sends one database id together with
 * the modifying user.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.ManualDatabases;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.ManualDatabases
{
    public class ManualDatabasesCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, IManualDatabasesCommands, IContainersCommands
        where ConnectionType : DbConnection, new()
    {
        public ManualDatabasesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.ManualDatabases") { }

        public void DuplicatePermissions(int copiedId, int newId, DbTransaction transaction = null) { }

        public int? InsertContainer(IContainerData containerData, DbTransaction transaction = null)
        {
            // Any other IContainerData implementation, or null, yields null with no database call.
            var data = containerData as ManualDatabaseData;
            if (data == null)
            {
                return null;
            }

            MethodBase method = MethodBase.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("title", data.Title)
                    .AddParameter("type", data.Type)
                    .AddParameter("class", data.Class)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
                // The identity is read on the same internal transaction as the insert it follows.
                return GetIdentity(internalTransaction);
            }, transaction, false, -1);
        }

        public void UpdateContainerName(int? databaseId, DbTransaction transaction = null)
        {
            {
                // Runs on the caller's transaction as given, outside RunTransactionally; the
                // nullable id is passed in its string form.
                var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
                command.AddParameter("database_id", databaseId.ToString())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }
        }

    }
}
