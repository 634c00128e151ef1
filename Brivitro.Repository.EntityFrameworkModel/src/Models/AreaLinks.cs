/*
 * Links one area to an object identified by a type string and an id, carrying audit metadata and
 * an importance flag.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class AreaLinks : IMetadata, ILinkImportant
{
    public int AreaLinkId { get; set; }

    public int AreaId { get; set; }

    /// <summary>
    /// Together with ObjectId this names the linked target as a loose pair; no navigation property
    /// leads to that object.
    /// </summary>
    public string ObjectType { get; set; }

    public int ObjectId { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    public bool IsImportant { get; set; }

    public virtual Areas Area { get; set; }
}
