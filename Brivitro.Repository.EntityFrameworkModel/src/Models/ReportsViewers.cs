/*
 * One row per viewer of a report, keyed by the viewer's external user id, recording when that
 * viewer last opened the report, with audit fields and a navigation back to Report.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class ReportsViewers
{
    public int ReportViewersId { get; set; }

    public int ReportId { get; set; }

    public string UserExternalId { get; set; }

    public DateTime LastReportViewedDate { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Reports Report { get; set; }
}
