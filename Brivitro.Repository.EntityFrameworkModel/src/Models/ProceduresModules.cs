/*
 * Join row linking one procedure to one module by their ids, with audit fields and a navigation to
 * each side. The Obsolete attribute makes the compiler warn wherever the type is used.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

[Obsolete("Do not use - replaced by domains and areas")]
public partial class ProceduresModules
{
    public int ProcedureModuleId { get; set; }

    public int ProcedureId { get; set; }

    public int ModuleId { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    public virtual Modules Module { get; set; }

    public virtual Procedures Procedure { get; set; }
}
