/*
 * Report entity built on BaseDatabaseObject, with its URLs, location, language and four child
 * collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class Reports : BaseDatabaseObject
{
    /// <summary>
    /// NotMapped stops Entity Framework from mapping Id as a second column. Reads and writes pass
    /// straight through to ReportId, so setting Id to 5 sets ReportId to 5, and code that only
    /// knows the base class still reaches the report's key.
    /// </summary>
    [NotMapped]
    public override int Id
    {
        get => ReportId;
        set => ReportId = value;
    }

    public int ReportId { get; set; }

    public string FolderExternalId { get; set; }

    public string Url { get; set; }

    public string EmbedUrl { get; set; }

    public string Location { get; set; }

    public string Language { get; set; }

    public virtual ICollection<Columns> Columns { get; set; }

    public virtual ICollection<Parameters> Parameters { get; set; }

    public virtual ICollection<ReportsUsageMetrics> ReportsUsageMetrics { get; set; }

    public virtual ICollection<ReportsViewers> ReportsViewers { get; set; }

    /// <summary>
    /// Every collection starts as an empty list, so children can be added to or enumerated on a new
    /// report without null checks.
    /// </summary>
    public Reports()
    {
        Columns = new List<Columns>();
        Parameters = new List<Parameters>();
        ReportsUsageMetrics = new List<ReportsUsageMetrics>();
        ReportsViewers = new List<ReportsViewers>();
    }
}
