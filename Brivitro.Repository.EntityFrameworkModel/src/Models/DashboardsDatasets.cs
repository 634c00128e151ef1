/*
 * Dataset used by dashboard visualizations, holding a Source string, Cacheable and Published flags
 * and an optional license. Both child collections start as empty lists through property
 * initializers.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DashboardsDatasets
    {
        public int DashboardDatasetId { get; set; }
        public Guid Guid { get; set; }
        public string Title { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// Cacheable and Published are bool?, so each can be null as well as true or false.
        /// </summary>
        public bool? Cacheable { get; set; }
        public bool? Published { get; set; }
        /// <summary>
        /// LicenseId is nullable; License is null when it is.
        /// </summary>
        public int? LicenseId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string RoleAction { get; set; }

        public virtual Licenses License { get; set; }
        public virtual ICollection<DashboardsDatasetsVisualizations> DashboardsDatasetsVisualizations { get; set; } = new List<DashboardsDatasetsVisualizations> ();
        public virtual ICollection<DashboardsDatasetsParameters> DashboardsDatasetsParameters { get; set; } = new List<DashboardsDatasetsParameters> ();
    }
}
