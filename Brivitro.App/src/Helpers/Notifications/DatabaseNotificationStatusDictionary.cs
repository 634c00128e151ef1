/*
 * Builds a lookup from notification text enum names to their database ids, using only entity rows
 * whose name strings parse to the enum.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Notifications;

public class NotificationTextsDictionary
{
    private readonly Dictionary<NotificationEnum.NotificationTextName, int> internalList;

    public NotificationTextsDictionary(IEnumerable<NotificationTexts> initialList)
    {
        this.internalList = new();

        foreach (NotificationTexts notificationText in initialList)
        {
            if (NotificationEnum.TryStringToType(notificationText.NotificationTextName, out NotificationEnum.NotificationTextName name))
            {
                // TryAdd keeps the first id for a repeated name; rows whose names fail to parse
                // were skipped above.
                this.internalList.TryAdd(name, notificationText.NotificationTextId);
            }
        }
    }

    public int this[NotificationEnum.NotificationTextName name]
    {
        get
        {
            // A name with no loaded row throws KeyNotFoundException.
            return this.internalList[name];
        }
    }
}
