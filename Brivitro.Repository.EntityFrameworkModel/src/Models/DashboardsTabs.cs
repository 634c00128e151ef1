/*
 * Describes one tab of a dashboard: its title, its position among the dashboard's tabs, its column
 * count and audit fields. DashboardId and Dashboard link it to its owning dashboard, and the
 * widgets placed on it are kept in a collection.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsTabs
    {

        public DashboardsTabs()
        {
            // The widget collection starts empty so widgets can be added without a null check,
            // though the setter can still replace it.
            DashboardsWidgets = new List<DashboardsWidgets>();
        }

        public int DashboardTabId { get; set; }
        public Guid Guid { get; set; }
        public string Title { get; set; }
        public int DashboardId { get; set; }
        public int OrdinalPosition { get; set; }
        public int ColumnCount { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual Dashboards Dashboard { get; set; }
        public virtual ICollection<DashboardsWidgets> DashboardsWidgets { get; set; }
    }
}
