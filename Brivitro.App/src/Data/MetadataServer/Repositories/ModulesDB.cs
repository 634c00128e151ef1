/*
 * Exposes module queries for a database id by forwarding each call to static query helpers under
 * Commands.Select.Modules. The injected context only reaches the base repository, and none of
 * these methods touches it.
 */
using System.Collections.Generic;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Modules;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    [System.Obsolete("DEV-9910 Export")]
    public sealed class ModulesDB : Repository<Modules>, IModulesDB
    {
        public ModulesDB(RepositoryDbContext context)
            : base(context)
        {
        }

        [System.Obsolete("DEV-9910 Export")]
        public List<ModuleObject> GetDataByDatabase(int databaseId)
        {
            // The second argument is always null, so only the database id varies between calls.
            return Commands.Select.Modules.GetModules(databaseId, null);
        }

        [System.Obsolete("DEV-9910 Export")]
        public int? CountModulesScalarQuery(int databaseId)
        {
            return Commands.Select.Modules.GetCountOfModulesInDatabase(databaseId);
        }

        [System.Obsolete("DEV-9910 Export")]
        public List<ModuleWithoutDescriptionObject> GetDataByDatabaseWithoutDescription(int? databaseId)
        {
            // The nullable id is passed through unchanged, so a null reaches the helper as-is.
            return Commands.Select.Modules.GetModulesWithoutDescription(databaseId);
        }

        /// <summary>
        /// This parameterless overload calls its own helper instead of routing a null id through
        /// the overload above.
        /// </summary>
        [System.Obsolete("DEV-9910 Export")]
        public List<ModuleWithoutDescriptionObject> GetDataByDatabaseWithoutDescription()
        {
            return Commands.Select.Modules.GetAllModulesWithoutDescription();
        }
    }
}
