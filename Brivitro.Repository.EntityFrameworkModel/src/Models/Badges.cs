/*
 * Defines a badge with a Guid, title, description, optional sort order, icon type and color, flags
 * for system badges and for where it is shown, plus audit metadata.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class Badges : IMetadata
{
    public int BadgeId { get; set; }

    public Guid Guid { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public int? Sort { get; set; }
    public string IconType { get; set; }

    public string Color { get; set; }

    public bool IsSystem { get; set; }

    public bool IsDisplayedOnLink { get; set; }
    public bool IsDisplayedOnMenu { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    /// <summary>
    /// Starts as an empty list, so links can be added to a new badge without a null check.
    /// </summary>
    public virtual ICollection<BadgeLinks> BadgeLinks { get; set; } = new List<BadgeLinks>();
}
