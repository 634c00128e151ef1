/*
 * Entity for one step of an update run, carrying StepId, StepName and the parent UpdateId, plus
 * the same date, database, timing and status fields as the run itself.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDatabasesUpdatesSteps
    {
        public int StepId { get; set; }
        public string StepName { get; set; }
        /// <summary>
        /// UpdateId is a plain integer with no navigation property, so queries must do the join
        /// from a step to its run.
        /// </summary>
        public int UpdateId { get; set; }
        public int DateId { get; set; }
        public DateTime Date { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseTitle { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public int? TimeS { get; set; }
        public string Status { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
