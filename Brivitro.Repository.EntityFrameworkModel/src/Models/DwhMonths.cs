/*
 * Month entity carrying the month's ids, numbers and label, the quarter it falls in, its Year,
 * StartDate and EndDate, and MonthDays.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhMonths
    {
        public int MonthId { get; set; }
        public int MonthNo { get; set; }
        public int MonthNum { get; set; }
        public string MonthLabel { get; set; }
        public int QuarterId { get; set; }
        public int QuarterNo { get; set; }
        public int QuarterNum { get; set; }
        public string QuarterLabelShort { get; set; }
        public string QuarterLabel { get; set; }
        public int Year { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// MonthDays is stored, so nothing here keeps it equal to the span between StartDate and
        /// EndDate.
        /// </summary>
        public int MonthDays { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
