/*
 * Role entity implementing IMetadata, holding a name, a description, a Default flag and three
 * child collections: permissions, granted action codes and workflow rules.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class Roles : IMetadata
{
    public int RoleId { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    public bool Default { get; set; }

    public virtual ICollection<Permissions> Permissions { get; set; }

    public virtual ICollection<RoleActions> RoleActions { get; set; }

    public virtual ICollection<WorkflowRules> WorkflowRules { get; set; }

    /// <summary>
    /// Each collection starts as an empty list, so a new role can be filled or enumerated before it
    /// is saved or loaded.
    /// </summary>
    public Roles()
    {
        Permissions = new List<Permissions>();
        RoleActions = new List<RoleActions>();
        WorkflowRules = new List<WorkflowRules>();
    }
}
