/*
 * Empty class that takes all its members from PermissionsObjectFullModel and declares
 * IPermissionsFullObject.
 */
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class PermissionsAreasFullV : PermissionsObjectFullModel, IPermissionsFullObject
    {

    }
}
