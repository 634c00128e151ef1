/*
 * Declares module queries. The interface and each of its five members carry the Obsolete
 * attribute, so any code that references them compiles with an obsolete warning.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Modules;

namespace Brivitro.Data.Base.Interfaces.Select.Modules
{
    [Obsolete("DEV-9910 Export")]
    public interface IModulesCommands
    {
        [Obsolete("DEV-9910 Export")]
        int? GetCountOfModulesInDatabase(int databaseId, DbTransaction transaction = null);
        [Obsolete("DEV-9910 Export")]
        List<ModuleObject> GetModules(int? databaseId, int? moduleId, DbTransaction transaction = null);
        [Obsolete("DEV-9910 Export")]
        List<int?> GetModulesIds(int databaseId, DbTransaction transaction = null);
        [Obsolete("DEV-9910 Export")]
        List<ModuleWithoutDescriptionObject> GetModulesWithoutDescription(int? databaseId, DbTransaction transaction = null);
        [Obsolete("DEV-9910 Export")]
        List<ModuleWithoutDescriptionObject> GetAllModulesWithoutDescription(DbTransaction transaction = null);
    }
}
