/*
 * Declares three awaitable recalculation operations, one taking a permission object type string.
 */
using System.Threading.Tasks;

namespace Brivitro.PermissionsRecalculator;

public interface IPermissionRecalculationService
{
    Task RecalculateAll();
    Task Recalculate(string permissionObjectType);
    Task AreaAncestorsRecalculate();
}
