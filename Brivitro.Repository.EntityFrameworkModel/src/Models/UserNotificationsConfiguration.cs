/*
 * Stores one disabled notification group name for a user. The User navigation points to Licenses
 * and is keyed by UserId.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UserNotificationsConfiguration
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string DisabledNotificationGroup { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }

        public virtual Licenses User { get; set; }
    }
}
