using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class ReportsUsageMetrics
{
    /// <summary>
    /// Usage of one report over one period (StartDate to EndDate, calendar days). Null counts mean
    /// no value was reported for the period.
    /// </summary>
    public int ReportsUsageMetricsId { get; set; }

    public int ReportId { get; set; }

    public DateOnly StartDate { get; set; }

    public DateOnly EndDate { get; set; }

    public int? NumViews { get; set; }

    public int? NumViewers { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Reports Report { get; set; }
}
