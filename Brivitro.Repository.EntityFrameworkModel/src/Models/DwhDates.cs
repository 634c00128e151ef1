/*
 * Calendar entity in which one row describes a Date by its numeric ids, numbers and position
 * within its month, quarter, week and year. Each period also gets labels and start and end dates,
 * so reports can group or filter by period without computing it.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDates
    {
        public DateTime Date { get; set; }
        public int DateId { get; set; }
        public int DayNum { get; set; }
        public int MonthId { get; set; }
        public int MonthNo { get; set; }
        public int MonthNum { get; set; }
        public string MonthLabel { get; set; }
        public DateTime MonthStartDate { get; set; }
        public DateTime MonthEndDate { get; set; }
        /// <summary>
        /// MonthDay, QuarterDay and WeekDay are stored as given, so nothing here checks them
        /// against the matching start dates.
        /// </summary>
        public int MonthDay { get; set; }
        public int QuarterId { get; set; }
        public int QuarterNo { get; set; }
        public int QuarterNum { get; set; }
        public string QuarterLabelShort { get; set; }
        public string QuarterLabel { get; set; }
        public DateTime QuarterStartDate { get; set; }
        public DateTime QuarterEndDate { get; set; }
        public int QuarterDay { get; set; }
        public int WeekId { get; set; }
        public int WeekNo { get; set; }
        /// <summary>
        /// WeekNum is the only nullable period number here; every other number and date is
        /// required, so an unset one holds the type default of zero or DateTime.MinValue.
        /// </summary>
        public int? WeekNum { get; set; }
        public string WeekLabel { get; set; }
        public DateTime WeekStartDate { get; set; }
        public DateTime WeekEndDate { get; set; }
        public int WeekDay { get; set; }
        public int WeekYear { get; set; }
        public int Year { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
