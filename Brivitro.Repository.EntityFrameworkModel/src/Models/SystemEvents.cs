/*
 * Log row for one system event: the event, its status, an optional duration and error message, and
 * audit fields.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SystemEvents
{
    public int SystemEventId { get; set; }

    public string Event { get; set; }

    public string Status { get; set; }

    public int? Duration { get; set; }

    public string ErrorMessage { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }
}
