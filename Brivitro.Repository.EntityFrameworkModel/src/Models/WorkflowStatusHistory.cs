/*
 * Records a workflow status entry for any object, keyed by ObjectId and ObjectType, with a
 * notification flag and creation audit.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowStatusHistory
    {
        public int WorkflowStatusHistoryId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// Nullable, so a row may have no linked Status.
        /// </summary>
        public int? StatusId { get; set; }
        public string Name { get; set; }
        public bool UsersNotified { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }

        public virtual WorkflowStatuses Status { get; set; }
    }
}
