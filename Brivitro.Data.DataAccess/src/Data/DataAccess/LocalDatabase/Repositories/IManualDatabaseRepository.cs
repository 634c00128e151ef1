/*
 * Declares a repository over Databases with a title lookup and a query for the numbers already
 * used with a title, returned as strings.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IManualDatabaseRepository : IRepository<Databases>
    {
        Databases GetByTitle(string title);
        List<string> GetTItleExistingNumbers(string title);

    }
}
