/*
 * Flat row pairing an area with one of its ancestor areas inside a domain.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CacheAreaAncestors
{
    public int AreaId { get; set; }

    public int AncestorId { get; set; }

    public int DomainId { get; set; }
}
