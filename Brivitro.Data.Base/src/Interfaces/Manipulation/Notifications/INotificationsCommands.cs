/*
 * Declares a single command that inserts or updates a notification, given a text id, the current
 * user, the users to notify and the followed object.
 */
using Brivitro.Model.Data.Notifications;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Notifications
{
    public interface INotificationsCommands
    {
        void InsertOrUpdateNotification(int notificationTextId, int currentUserId,
            IEnumerable<int> userIdsToBeNotified, NotificationObjectDataObject followingObjectDataObject,
            DbTransaction transaction = null);
    }
}
