using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhYears
    {
        /// <summary>
        /// One row per calendar year of the reporting date dimension.
        /// </summary>
        public int YearId { get; set; }
        public int Year { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int? YearDays { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
