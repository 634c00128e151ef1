using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class State
{
    /// <summary>
    /// One state a background job passed through; Job.StateId points at the current one.
    /// </summary>
    public long Id { get; set; }

    public long JobId { get; set; }

    public string Name { get; set; }

    public string Reason { get; set; }

    public DateTime CreatedAt { get; set; }

    public string Data { get; set; }

    public virtual Job Job { get; set; }
}
