/*
 * Repository contract for Configuration that reads a portal URL, a connected flag and a
 * configuration row by key.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IConfigurationRepository : IRepository<Configuration>
    {
        string GetPortalUrl();
        bool IsPortalConnected();
        Configuration GetConfigurationByKey(string key);
    }
}
