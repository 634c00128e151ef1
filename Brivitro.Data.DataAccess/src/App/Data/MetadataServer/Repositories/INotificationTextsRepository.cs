using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Repository for notification texts; it has only the generic repository operations.
    /// </summary>
    public interface INotificationTextsRepository : IRepository<NotificationTexts>
    {
    }
}
