/*
 * Entity for one update run, identified by UpdateId and tied to a date and a database, with that
 * database's type and title plus optional start, end, TimeS, step count and status.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDatabasesUpdates
    {
        public int UpdateId { get; set; }
        public int DateId { get; set; }
        public DateTime Date { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseTitle { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// TimeS is stored apart from StartTime and EndTime, so this class does not keep them
        /// consistent.
        /// </summary>
        public int? TimeS { get; set; }
        public int? Steps { get; set; }
        public string Status { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
