/*
 * Entity giving login data per SessionId: the user login, the login date and time, and counts of
 * web, desktop and all sessions.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhUserSessionsV
    {
        public int SessionId { get; set; }
        public string UserLogin { get; set; }
        public DateTime? LoginDate { get; set; }
        public DateTime LoginDatetime { get; set; }
        public int? LoginDateId { get; set; }
        public int WebSessions { get; set; }
        public int DesktopSessions { get; set; }
        /// <summary>
        /// AllSessions is nullable while WebSessions and DesktopSessions are required, and nothing
        /// here ties it to their sum.
        /// </summary>
        public int? AllSessions { get; set; }
        public DateTime DwhCreationDate { get; set; }
    }
}
