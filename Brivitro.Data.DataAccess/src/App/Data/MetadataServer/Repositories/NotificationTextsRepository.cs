/*
 * Binds the generic Repository base to NotificationTexts entities, passing the injected
 * RepositoryDbContext through and adding no members of its own.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed class NotificationTextsRepository : Repository<NotificationTexts>, INotificationTextsRepository
    {
        public NotificationTextsRepository(RepositoryDbContext context) : base(context)
        {
        }
    }
}
