/*
 * Plain entity with an integer DatabaseId, type strings and a title, nullable object counts paired
 * with StartCount counterparts, and a required CreatedOn next to a nullable CreationDate.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDatabases
    {
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseTypeName { get; set; }
        public string DatabaseTitle { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// The counts are nullable, so null stays distinct from zero, and any code that sums them
        /// must handle null.
        /// </summary>
        public int? Tables { get; set; }
        public int? Procedures { get; set; }
        public int? Triggers { get; set; }
        public int? Reports { get; set; }
        public int? StartCountTables { get; set; }
        public int? StartCountProcedures { get; set; }
        public int? StartCountTriggers { get; set; }
        public int? StartCountReports { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
