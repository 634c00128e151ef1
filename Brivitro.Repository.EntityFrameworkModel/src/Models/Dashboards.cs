/*
 * Dashboard with an int key and a separate Guid, a Title, a RoleAction string and an IsSystem
 * flag. Its parameter and tab collections start as empty lists through property initializers, so a
 * new dashboard can take children without a null check.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class Dashboards
    {
        public int DashboardId { get; set; }
        public Guid Guid { get; set; }
        public string Title { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string RoleAction { get; set; }
        public bool IsSystem { get; set; }

        public virtual ICollection<DashboardsParameters> DashboardsParameters { get; set; } = new List<DashboardsParameters> ();
        public virtual ICollection<DashboardsTabs> DashboardsTabs { get; set; } = new List<DashboardsTabs> ();
    }
}
