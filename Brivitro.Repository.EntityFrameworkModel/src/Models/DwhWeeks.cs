/*
 * Week entity with WeekId, number, label, WeekYear, and start and end dates; only CreationDate is
 * optional.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhWeeks
    {
        public int WeekId { get; set; }
        public int WeekNo { get; set; }
        public int WeekNum { get; set; }
        public string WeekLabel { get; set; }
        public int WeekYear { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
