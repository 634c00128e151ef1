/*
 * Attaches a badge to an object, given by type string and id, under a license, with an optional
 * comment and audit metadata.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class BadgeLinks : IMetadata
{
    public int BadgeLinkId { get; set; }

    public int BadgeId { get; set; }

    public int LicenseId { get; set; }

    /// <summary>
    /// Paired with ObjectId as an untyped reference; no navigation leads to the tagged object.
    /// </summary>
    public string ObjectType { get; set; }

    public int ObjectId { get; set; }

    public string Comment { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    public virtual Badges Badge { get; set; }

    public virtual Licenses License { get; set; }
}
