/*
 * Quarter entity with ids, numbers, short and long labels, Year, start and end dates, and an
 * optional day count.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhQuarters
    {
        public int QuarterId { get; set; }
        public int QuarterNo { get; set; }
        public int QuarterNum { get; set; }
        public string QuarterLabelShort { get; set; }
        public string QuarterLabel { get; set; }
        public int Year { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Unlike MonthDays on DwhMonths, QuarterDays may be null.
        /// </summary>
        public int? QuarterDays { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
