/*
 * Creates in-app notifications that tell other users an object was edited, imported or assigned to
 * them. Each public method opens its own unit of work from the injected factory and bundles the
 * object type, id and database class into a NotificationObjectDataObject. It then passes both to a
 * private static worker. The edited and imported workers look up every follower who wants that
 * notification text, leave out the acting user, and write one notification per remaining follower.
 * The assignment worker targets one person and stops if that person is the acting user or has
 * opted out.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.Notifications;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Notifications;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.App.Notifications
{
    internal class NotificationsSenderService
    {
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;
        /// <summary>
        /// Read from shared static state on every access, so it holds whatever license id is
        /// current when a notification is sent. It is used both as the sender and as the id left
        /// out of the recipients.
        /// </summary>
        private static int CurrentUserId => StaticData.CurrentLicenseId;

        public NotificationsSenderService(IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }

        /// <summary>
        /// Does nothing on a null or empty list. Otherwise one unit of work serves all ids, and
        /// each object is handled in list order, with each call awaited before the next starts.
        /// </summary>
        public async Task SendManyObjectsEditedNotificationToFollowersAsync(IList<int> objectIds,
            SharedObjectTypeEnum.ObjectType? objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.HasNoClass)
        {
            if (objectIds.IsNullOrEmpty())
            {
                return;
            }

            // The unit of work is disposed when the method returns, after the last object in the
            // list has been processed.
            using var unitOfWork = concurrentUnitOfWorkFactory.Create();
            foreach (var objectId in objectIds)
                await SendObjectEditedNotificationToFollowersInternalAsync(unitOfWork.Value,
                    NotificationObjectDataObject.Create(objectType, objectId, databaseClass));
        }

        /// <summary>
        /// Unlike the bulk variant, there is no guard here: a null objectId goes straight into
        /// NotificationObjectDataObject.Create.
        /// </summary>
        public async Task SendObjectEditedNotificationToFollowersAsync(int? objectId, SharedObjectTypeEnum.ObjectType? objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.HasNoClass)
        {
            using var unitOfWork = concurrentUnitOfWorkFactory.Create();
            await SendObjectEditedNotificationToFollowersInternalAsync(unitOfWork.Value,
                    NotificationObjectDataObject.Create(objectType, objectId, databaseClass));

        }

        public async Task SendAssignToCFNotificationToAssingedPersonAsync(int assingedPersonId, int? objectId,
           SharedObjectTypeEnum.ObjectType? objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.HasNoClass)
        {
            using var unitOfWork = concurrentUnitOfWorkFactory.Create();
            await SendAssignToCFNotificationToAssingedPersonInternalAsync(unitOfWork.Value,
                NotificationObjectDataObject.Create(objectType, objectId, databaseClass),
                assingedPersonId);
        }

        /// <summary>
        /// Imports are announced with the HasBeenUpdated text, as the internal worker below shows,
        /// rather than with a text of their own.
        /// </summary>
        public async Task SendObjectImportedNotificationToFollowersAsync(int? objectId, SharedObjectTypeEnum.ObjectType? objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.HasNoClass)
        {
            using var unitOfWork = concurrentUnitOfWorkFactory.Create();
            await SendObjectImportedNotificationToFollowersInternalAsync(unitOfWork.Value,
                NotificationObjectDataObject.Create(objectType, objectId, databaseClass));
        }

        // Private internals //////////////////////////////////////////////////////////////
        private static async Task SendObjectEditedNotificationToFollowersInternalAsync(IUnitOfWork unitOfWork,
            NotificationObjectDataObject notificationObjectDataObject)
        {
            // The text name is mapped to its id through
            // NotificationsHelper.NotificationTextObjects. That id is used both to filter
            // followers and to write the notification.
            NotificationEnum.NotificationTextName notificationTextName =
                NotificationEnum.NotificationTextName.HasBeenEdited;
            // Except also removes duplicates, so each follower gets at most one notification.
            // Example: followers [5, 7, 5, 3] with current user 7 become [5, 3].
            var usersFollowingObjectIdsAndCareAboutNotifications = (await unitOfWork.Notification
                .GetUserIdsFollowingObjectAndWantNotificationAsync(notificationObjectDataObject,
                    NotificationsHelper.NotificationTextObjects[
                        notificationTextName])).Except(new[] { CurrentUserId }).ToList();

            // When the acting user is the only follower, or nobody follows, nothing is written or
            // saved.
            if (usersFollowingObjectIdsAndCareAboutNotifications.Count == 0)
            {
                return;
            }

            foreach (var userFollowingObjectId in usersFollowingObjectIdsAndCareAboutNotifications)
            {
                await unitOfWork.Notification.InsertOrUpdateNotificationAsync(
                    NotificationsHelper.NotificationTextObjects[notificationTextName], CurrentUserId,
                    userFollowingObjectId,
                    notificationObjectDataObject);
                // Save runs once per recipient inside the loop, not once after it.
                unitOfWork.Save();
            }
        }

        private static async Task SendObjectImportedNotificationToFollowersInternalAsync(IUnitOfWork unitOfWork,
            NotificationObjectDataObject notificationObjectDataObject)
        {
            // Same flow as the edited worker except for the notification text.
            NotificationEnum.NotificationTextName notificationTextName =
                NotificationEnum.NotificationTextName.HasBeenUpdated;
            var usersFollowingObjectIdsAndCareAboutNotifications = (await unitOfWork.Notification
                .GetUserIdsFollowingObjectAndWantNotificationAsync(notificationObjectDataObject,
                    NotificationsHelper.NotificationTextObjects[
                        notificationTextName])).Except(new[] { CurrentUserId }).ToList();

            if (usersFollowingObjectIdsAndCareAboutNotifications.Count == 0)
            {
                return;
            }

            foreach (var userFollowingObjectId in usersFollowingObjectIdsAndCareAboutNotifications)
            {
                await unitOfWork.Notification.InsertOrUpdateNotificationAsync(
                    NotificationsHelper.NotificationTextObjects[notificationTextName], CurrentUserId,
                    userFollowingObjectId,
                    notificationObjectDataObject);
                unitOfWork.Save();
            }
        }

        private static async Task SendAssignToCFNotificationToAssingedPersonInternalAsync(IUnitOfWork unitOfWork,
            NotificationObjectDataObject notificationObjectDataObject, int assingedPersonId)
        {
            // Assigning something to yourself produces no notification.
            if (assingedPersonId == CurrentUserId)
            {
                return;
            }

            NotificationEnum.NotificationTextName notificationTextName =
                NotificationEnum.NotificationTextName.WasAssignedToYou;
            // Resolved once and reused for the opt-out check and for the insert.
            int notificationTextId =
                NotificationsHelper.NotificationTextObjects[notificationTextName];
            // Unlike the follower workers, which filter by preference in the lookup query, this
            // path asks directly whether the assigned person has turned this notification text
            // off.
            bool assignedPersonDoesNotWantNotification = await unitOfWork.Notification
                .CheckIfUserDontWantNotificationAsync(notificationTextId, assingedPersonId);
            if (assignedPersonDoesNotWantNotification)
            {
                return;
            }

            // The current user is the sender and the assigned person is the only recipient.
            await unitOfWork.Notification.InsertOrUpdateNotificationAsync(notificationTextId, CurrentUserId,
                assingedPersonId,
                notificationObjectDataObject);
        }
    }
}
