/*
 * Runs two title lookups for containers against SQL commands resolved by the shared base, which is
 * constructed with the "Select.ManualDatabases" prefix. Each method gets its command from
 * GetCommand using its own MethodInfo and the optional transaction, binds the base name as
 * "new_container_base_name", and executes it.
 */
using System.Collections.Generic;
using Brivitro.Data.Base.Interfaces.Select.Containers;
using Brivitro.Data.Base.Interfaces.Select.ManualDatabases;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Select.ManualDatabases
{
    public class ManualDatabasesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IManualDatabasesCommands, IContainersCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public ManualDatabasesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.ManualDatabases")
        { }

        public bool CheckIfTitleExists(string newContainerBaseName, System.Data.Common.DbTransaction transaction = null)
        {
            // The answer comes from ExecuteForIfExistsManaged, so only a boolean reaches the
            // caller and no row data.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("new_container_base_name", newContainerBaseName)
                .ExecuteForIfExistsManaged();
        }

        public List<string> GetTitleExistingNumbers(string newContainerBaseName, int? containerId = null, System.Data.Common.DbTransaction transaction = null)
        {
            // Each row's "number" column is returned as a string, one list entry per row.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("new_container_base_name", newContainerBaseName)
                .ExecuteForValues<string>("number");
        }
    }
}
