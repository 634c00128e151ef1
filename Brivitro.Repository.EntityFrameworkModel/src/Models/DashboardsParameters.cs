/*
 * Parameter declared on one dashboard through the required DashboardId, holding Name, Label, Type,
 * Values and DefaultValue as strings. Links to dataset parameters go through
 * DashboardsDashboardsDatasetsParameters rows, whose collection starts empty.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DashboardsParameters : IMetadata
    {
        public int DashboardParameterId { get; set; }
        public Guid Guid { get; set; }
        public int DashboardId { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
        public string Values { get; set; }
        public string DefaultValue { get; set; }
        public virtual Dashboards Dashboard { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// EnableForObject is a plain bool, false unless set; the class has no other switch that
        /// controls the parameter.
        /// </summary>
        public bool EnableForObject { get; set; }

        public virtual ICollection<DashboardsDashboardsDatasetsParameters> DashboardsDashboardsDatasetsParameters { get; set; } = new List<DashboardsDashboardsDatasetsParameters>();
    }
}
