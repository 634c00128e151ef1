/*
 * Parameter declared on a dataset, with Name, Label, Type, Values and DefaultValue as strings;
 * DashboardsParameters has the same set of fields, and DashboardsDashboardsDatasetsParameters rows
 * connect the two kinds.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DashboardsDatasetsParameters
    {
        public int DashboardDatasetParameterId { get; set; }
        public Guid Guid { get; set; }
        /// <summary>
        /// DatasetId is a required int, so every parameter belongs to exactly one dataset.
        /// </summary>
        public int DatasetId { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
        public string Values { get; set; }
        public string DefaultValue { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual DashboardsDatasets Dataset { get; set; }
        public virtual ICollection<DashboardsDashboardsDatasetsParameters> DashboardsDashboardsDatasetsParameters { get; set; } = new List<DashboardsDashboardsDatasetsParameters>();
    }
}
