/*
 * Grants one action code to one role through RoleId and implements IMetadata. Role navigates back
 * to the owning Roles row.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class RoleActions : IMetadata
{
    public int RoleActionId { get; set; }

    public int RoleId { get; set; }

    public string ActionCode { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }
    
    public int? SourceId { get; set; }

    public virtual Roles Role { get; set; }
}
