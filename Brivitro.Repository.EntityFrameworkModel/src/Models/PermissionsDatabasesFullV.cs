using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class PermissionsDatabasesFullV : PermissionsObjectFullModel, IPermissionsFullObject
    {

    }
}
