/*
 * Collects the first and the latest value seen for each object id and type, then notifies the
 * users set as the new values. AddOrUpdate keeps the earliest InitValue and only moves NewValue
 * forward. SendNotificationsAsync reads the entries for the rows still present, turns changed,
 * non-empty new values into integer user ids grouped by object, and starts one notification per
 * object and user. Sending removes nothing; only Clear empties the history.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.App.Notifications;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Notifications
{
    public class SimpleHistoryForNotificationsManager
    {
        readonly Dictionary<(int ObjectId, string Type), (string InitValue, string NewValue)> historyDictionary;

        public SimpleHistoryForNotificationsManager()
        {
            this.historyDictionary = new Dictionary<(int ObjectId, string Type), (string InitValue, string NewValue)>();
        }

        /// <summary>
        /// For the key (5, "X"), adding ("3","7") and then ("7","9") leaves ("3","9"). A later
        /// ("9","3") gives ("3","3"), which no longer counts as a change.
        /// </summary>
        public void AddOrUpdate((int ObjectId, string Type) key, (string InitValue, string NewValue) value)
        {
            if (!historyDictionary.ContainsKey(key))
            {
                historyDictionary.Add(key, value);
            }
            else
            {
                var initValue = historyDictionary[key].InitValue;
                historyDictionary[key] = (initValue, value.NewValue);
            }
        }

        public void Clear()
        {
            this.historyDictionary.Clear();
        }

        /// <summary>
        /// Entries with an empty new value, or a new value equal to the initial one, are dropped.
        /// Type is not used for grouping, so the users of all types for one object merge into one
        /// distinct list: (5,A) with ("1","2") and (5,B) with (null,"2") give {5: [2]}. NewValue
        /// must be an integer string, or int.Parse throws FormatException.
        /// </summary>
        Dictionary<int, List<int>> GetUsersGrouppedByRowIds(List<int> keyIdsFromNotDeletedRows)
        {
            var userIdsProjectedToGroupsAndUsers = this.historyDictionary
                .Where(x => keyIdsFromNotDeletedRows.Contains(x.Key.ObjectId))
                .ToList() // It's important to materialize this list, to not get error in case when dictionary is changed during operation
                .Where(x => !string.IsNullOrEmpty(x.Value.NewValue) && x.Value.InitValue != x.Value.NewValue)
                .ToList() // It's important to materialize this list, to not get error in case when dictionary is changed during operation
                .Select(x => new
                {
                    ObjectId = x.Key.ObjectId,
                    UserId = x.Value.NewValue
                }).ToList();

            var usersGroupedByObjectIds = userIdsProjectedToGroupsAndUsers
                .GroupBy(x => x.ObjectId)
                .ToList();

            var usersGrouppedByObjectIds = new Dictionary<int, List<int>>();
            foreach (var group in usersGroupedByObjectIds)
            {
                var userIds = group.Select(x => int.Parse(x.UserId)).Distinct().ToList();
                usersGrouppedByObjectIds.Add(group.Key, userIds);
            }

            return usersGrouppedByObjectIds;
        }

        public Task SendNotificationsAsync(SharedObjectTypeEnum.ObjectType type, List<int> keyIdsFromNotDeletedRows)
        {
            var usersGrouppedByRowIds = GetUsersGrouppedByRowIds(keyIdsFromNotDeletedRows);

            foreach (var userGroup in usersGrouppedByRowIds)
            {
                foreach (var userId in userGroup.Value)
                {
                    // A new sender is created for each user, and all of them share the static
                    // concurrent unit-of-work factory.
                    var unitOfWork = StaticData.ConcurrentUnitOfWorkFactory;
                    var notificationsSender = new NotificationsSenderService(unitOfWork);
                    // Whatever this call returns is discarded, and the method returns an already
                    // completed task.
                    notificationsSender.SendAssignToCFNotificationToAssingedPersonAsync(userId, userGroup.Key, type);
                }
            }

            return Task.CompletedTask;
        }
    }
}
