/*
 * Wraps read queries for modules under the "Select.Modules" prefix passed to the base. Each query
 * is tied to its calling method through GetCommand and
 * System.Reflection.MethodInfo.GetCurrentMethod. Nullable ids are bound as they are. The queries
 * that return objects call SetCustomFieldsForSelect before rows are mapped into model objects. An
 * optional transaction is forwarded to GetCommand on each call.
 */
using System;
using System.Collections.Generic;
using Brivitro.Data.Base.Interfaces.Select.Modules;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Modules;

namespace Brivitro.Data.Sql.Base.Commands.Select.Modules
{
    /// <summary>
    /// Marking the whole class obsolete makes the compiler warn wherever it is referenced, on top
    /// of the attributes on each method.
    /// </summary>
    [Obsolete("DEV-9910 Export")]
    public class ModulesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IModulesCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public ModulesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Modules")
        { }

        [Obsolete("DEV-9910 Export, delete SQL when deleting method")]
        public int? GetCountOfModulesInDatabase(int databaseId, System.Data.Common.DbTransaction transaction = null)
        {
            // The count is read as a scalar through ExecuteScalarManaged<int> and handed back as a
            // nullable int.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteScalarManaged<int>();
        }

        [Obsolete("DEV-9910 Export, delete SQL when deleting method")]
        public List<ModuleObject> GetModules(int? databaseId, int? moduleId, System.Data.Common.DbTransaction transaction = null)
        {
            // Both databaseId and moduleId may be null and are still bound, so the SQL decides how
            // a null filter behaves.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("module_id", moduleId)
                .SetCustomFieldsForSelect()
                .ExecuteForObjects<ModuleObject>();
        }

        [Obsolete("DEV-9910 Export, delete SQL when deleting method")]
        public List<int?> GetModulesIds(int databaseId, System.Data.Common.DbTransaction transaction = null)
        {
            // Only the "module_id" column is read from each row.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<int?>("module_id");
        }

        [Obsolete("DEV-9910 Export, delete SQL when deleting method")]
        public List<ModuleWithoutDescriptionObject> GetModulesWithoutDescription(int? databaseId, System.Data.Common.DbTransaction transaction = null)
        {
            // Unlike GetModules, custom fields are set with the "m" argument, matching the same
            // call in GetAllModulesWithoutDescription.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .SetCustomFieldsForSelect("m")
                .ExecuteForObjects<ModuleWithoutDescriptionObject>();
        }

        [Obsolete("DEV-9910 Export, delete SQL when deleting method")]
        public List<ModuleWithoutDescriptionObject> GetAllModulesWithoutDescription(System.Data.Common.DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .SetCustomFieldsForSelect("m")
                .ExecuteForObjects<ModuleWithoutDescriptionObject>();
        }
    }
}
