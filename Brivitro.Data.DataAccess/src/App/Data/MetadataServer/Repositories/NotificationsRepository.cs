/*
 * Reads and writes per-user notification data. Both read methods share one opt-out test: a join
 * that matches a configuration's DisabledNotificationGroup to a text's NotificationGroup. Because
 * of that join, a user who disables a group silences every text in that group. Reads are LINQ
 * queries on the shared context, while the write runs a raw SQL script directly against the
 * database.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Model.Data.Notifications;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed class NotificationsRepository : Repository<Notifications>, INotificationsRepository
    {
        /// <summary>
        /// Name of the script that SqlFileReader loads for InsertOrUpdateNotificationAsync.
        /// </summary>
        private const string SQLFILE_INSERT_OR_UPDATE_NOTIFICATION = "Manipulation.Notifications.InsertOrUpdateNotification.sql";
        public NotificationsRepository(RepositoryDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns true if any joined row pairs assignedPersonId with notificationTextId. For
        /// example, if user 7 disabled group 3 and text 12 belongs to group 3, the result is true.
        /// Only existence matters, so the first row is compared with null.
        /// </summary>
        public async Task<bool> CheckIfUserDontWantNotificationAsync(int notificationTextId, int assignedPersonId)
        {
            return await context.UserNotificationsConfigurations
                .Join(
                    context.NotificationTexts,
                    configuration => configuration.DisabledNotificationGroup,
                    text => text.NotificationGroup,
                    (configuration, text) => new { configuration.UserId, text.NotificationTextId })
                .Where(result => result.NotificationTextId == notificationTextId && result.UserId == assignedPersonId)
                .FirstOrDefaultAsync() != null;
        }

        public async Task InsertOrUpdateNotificationAsync(int notificationTextId, int currentUserId, int userIdToBeNotified, NotificationObjectDataObject notificationObjectDataObject)
        {
            ArgumentNullException.ThrowIfNull(notificationObjectDataObject, nameof(notificationObjectDataObject));
            // ObjectId is read through .Value below, so a missing id is reported here as an
            // ArgumentNullException that names ObjectId.
            ArgumentNullException.ThrowIfNull(notificationObjectDataObject.ObjectId, nameof(notificationObjectDataObject.ObjectId));

            var reader = new SqlFileReader();
            string sql = reader.ReadSqlFile(SQLFILE_INSERT_OR_UPDATE_NOTIFICATION).GetQuery();

            // These parameter names must match the ones the loaded script uses.
            var parameters = new SqlParameter[]
            {
                new SqlParameter("@userIdToBeNotified", userIdToBeNotified),
                new SqlParameter("@currentUserId", currentUserId),
                new SqlParameter("@notificationTextId", notificationTextId),
                new SqlParameter("@objectId", notificationObjectDataObject.ObjectId.Value),
                new SqlParameter("@objectType", notificationObjectDataObject.ObjectType),
            };

            // Executes at once rather than waiting for SaveChanges; the affected-row count is
            // discarded.
            await context.Database.ExecuteSqlRawAsync(sql, parameters);
        }

        public async Task<List<int>> GetUserIdsFollowingObjectAndWantNotificationAsync(NotificationObjectDataObject notificationObjectDataObject, int notificationTextId)
        {
            ArgumentNullException.ThrowIfNull(notificationObjectDataObject, nameof(notificationObjectDataObject));

            // Followers must match both ObjectId and ObjectType, and the opt-out join is checked
            // per follower inside the same query. For example, if followers are 4, 5 and 9 and
            // user 5 disabled this text's group, the result is [4, 9]. There is no Distinct, so
            // duplicate Following rows give duplicate ids.
            var userIds = await context.Following.
                Where(following => following.ObjectId == notificationObjectDataObject.ObjectId
                    && following.ObjectType == notificationObjectDataObject.ObjectType
                    && !context.UserNotificationsConfigurations
                    .Join(
                        context.NotificationTexts,
                        configuration => configuration.DisabledNotificationGroup,
                        text => text.NotificationGroup,
                        (configuration, text) => new { text.NotificationTextId, configuration.UserId })
                    .Any(x => x.NotificationTextId == notificationTextId && x.UserId == following.UserId))
                .Select(following => following.UserId).ToListAsync();

            return userIds;
        }
    }
}
