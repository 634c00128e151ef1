/*
 * Exposes one shared notification text lookup, built once from every row the unit of work's
 * notification text query returns.
 */
using System.Linq;

namespace Brivitro.App.Helpers.Notifications
{
    public static class NotificationsHelper
    {
        public static NotificationTextsDictionary NotificationTextObjects
        {
            get; private set;
        }

        /// <summary>
        /// Runs once, on first use of the class; ToList loads all rows before the dictionary is
        /// built.
        /// </summary>
        static NotificationsHelper()
        {
            //initialize dictionaries
            NotificationTextObjects = new(StaticData.UnitOfWork.NotificationText.Query().ToList());
        }
    }
}
