using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SchemaUpdateSteps
{
    /// <summary>
    /// One named step of a schema update (import) run, with its status, the number of objects it
    /// handled and its message.
    /// </summary>
    public int StepId { get; set; }

    public int UpdateId { get; set; }

    public string Name { get; set; }

    public string Status { get; set; }

    public int? ObjectsCount { get; set; }

    public string Message { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual SchemaUpdates Update { get; set; }
}
