/*
 * Repository for UserConnections rows that returns the personal settings for one license and
 * database pair.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.PersonalSettings;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class UserConnectionsRepository : Repository<UserConnections>, IUserConnectionsRepository
    {
        private IMapper mapper;

        public UserConnectionsRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        public PersonalSettingsObject GetPersonalSettings(int licenseId, int databaseId)
        {
            // The filter runs on the projected PersonalSettingsObject, so its DatabaseId and
            // LicenseId must be mapped; the result is null when no connection matches, and with
            // several matches and no ordering any one of them may be returned.
            return table.Include(userConnection => userConnection.Database)
                .ProjectTo<PersonalSettingsObject>(mapper.ConfigurationProvider)
                .FirstOrDefault(userConnection => userConnection.DatabaseId == databaseId
                    && userConnection.LicenseId == licenseId);
        }
    }
}
