using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Names of the notification texts sent to users; stored as the member name.
    /// </summary>
    public static class NotificationEnum
    {
        public enum NotificationTextName
        {
            HasBeenEdited,
            HasBeenUpdated,
            WasAssignedToYou
        }

        /// <summary>
        /// Reads a stored name (member name or upper-case code), ignoring case.
        /// </summary>
        public static bool TryStringToType(string notificationTextName, out NotificationTextName name)
        {
            NotificationTextName? found = EnumCodes.FromCode<NotificationTextName>(notificationTextName);
            name = found.GetValueOrDefault();
            return found.HasValue;
        }
    }
}
