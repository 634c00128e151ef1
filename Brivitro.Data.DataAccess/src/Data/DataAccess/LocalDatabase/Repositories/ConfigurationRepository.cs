/*
 * Reads settings from the local database's Configuration rows, matching each row by its string
 * Key; the portal keys come from ConfigurationKey.TypeToString on an enum value.
 */
using System.Linq;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class ConfigurationRepository : Repository<Configuration>, IConfigurationRepository
    {
        #region Constructors
        public ConfigurationRepository(RepositoryDbContext repositoryDbContext)
            : base(repositoryDbContext)
        { }
        #endregion

        #region Repository methods
        public string GetPortalUrl()
        {
            // Null when no row has the portal URL key, via FirstOrDefault and the null-conditional
            // Value; with duplicate keys, the first row returned wins.
            return table.Where(configuration =>
                            configuration.Key == ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.PORTAL_URL))
                            .FirstOrDefault()
                            ?.Value;
        }

        public bool IsPortalConnected()
        {
            // Only the key's presence is checked, so a row counts as connected whatever its Value
            // holds.
            return table.Any(configuration =>
                            configuration.Key == ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.PORTAL_CONNECTED));
        }

        public Configuration GetConfigurationByKey(string key)
        {
            // AsTracking lets a caller edit the returned row and save it through this context;
            // null when no key matches.
            return table.AsTracking().FirstOrDefault(configuration => configuration.Key == key);
        }
        #endregion
    }
}
