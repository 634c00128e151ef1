/*
 * Repository contract for Notifications with three async members. One returns a bool for a
 * notification text id and a person id. One returns user ids for a notification object and a text
 * id. The third inserts or updates a notification.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Notifications;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface INotificationsRepository : IRepository<Notifications>
    {
        Task<bool> CheckIfUserDontWantNotificationAsync(int notificationTextId, int assingedPersonId);
        Task<List<int>> GetUserIdsFollowingObjectAndWantNotificationAsync(NotificationObjectDataObject notificationObjectDataObject, int notificationTextId);
        /// <summary>
        /// userIdsToBeNotified is a single int, so a caller holding several user ids makes one call
        /// per id.
        /// </summary>
        Task InsertOrUpdateNotificationAsync(int notificationTextId, int currentUserId, int userIdsToBeNotified, NotificationObjectDataObject notificationObjectDataObject);
    }
}
