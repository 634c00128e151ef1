/*
 * Link row joining one dashboard parameter to one dataset parameter. Both ids are non-nullable
 * ints, so each row needs both ends, and the row also carries its own id, Guid and audit fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;


namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DashboardsDashboardsDatasetsParameters : IMetadata
    {
        public int DashboardDashboardDatasetParameterId { get; set; }
        public Guid Guid { get; set; }
        public int DashboardParameterId { get; set; }
        public int DatasetParameterId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual DashboardsParameters DashboardParameter { get; set; }
        public virtual DashboardsDatasetsParameters DatasetParameter { get; set; }
    }
}
