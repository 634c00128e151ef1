/*
 * Binds the generic Repository base to UserNotificationsConfiguration entities, forwarding the
 * injected RepositoryDbContext and declaring nothing else of its own.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed class UserNotificationsConfigurationRepository : Repository<UserNotificationsConfiguration>, IUserNotificationsConfigurationRepository
    {
        public UserNotificationsConfigurationRepository(RepositoryDbContext context) : base(context)
        {
        }
    }
}
