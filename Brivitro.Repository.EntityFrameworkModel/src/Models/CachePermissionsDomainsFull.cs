/*
 * Extends PermissionsObjectFullModel with an optional creation time and also implements
 * IPermissionsFullObject.
 */
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CachePermissionsDomainsFull : PermissionsObjectFullModel, IPermissionsFullObject
{
    public DateTime? CreationDate { get; set; }
}
