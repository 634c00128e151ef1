/*
 * Exposes a read-only nullable id and a settable nullable database class for the closest parent.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Containers
{
    public interface IContainerWithParent
    {
        int? ClosestParentId { get; }
        SharedDatabaseClassEnum.DatabaseClass? ClosestParentClass { get; set; }
    }
}
